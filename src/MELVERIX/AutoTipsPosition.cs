/*
 * One int constant, MIDDLE, equal to 1; changing it requires rebuilding every caller.
 */
namespace MELVERIX
{
	public static class AutoTipsPosition
	{
		public const int MIDDLE = 1;
	}
}
