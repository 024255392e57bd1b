/*
 * One int constant, REWARDTIPS, equal to 1 and compiled into each caller.
 */
namespace MELVERIX
{
	public static class AUTOTIPS_STYLE
	{
		public const int REWARDTIPS = 1;
	}
}
