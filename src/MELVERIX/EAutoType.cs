/*
 * One int constant, Normal, equal to 1 and inlined into each caller.
 */
namespace MELVERIX
{
	public static class EAutoType
	{
		public const int Normal = 1;
	}
}
