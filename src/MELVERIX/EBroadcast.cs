/*
 * One int constant, Horizontal, equal to 1 and baked in at compile time.
 */
namespace MELVERIX
{
	public static class EBroadcast
	{
		public const int Horizontal = 1;
	}
}
