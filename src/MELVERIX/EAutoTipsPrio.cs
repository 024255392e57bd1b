/*
 * One int constant, IMPORTANT, equal to 1 and fixed at compile time.
 */
namespace MELVERIX
{
	public static class EAutoTipsPrio
	{
		public const int IMPORTANT = 1;
	}
}
