/*
 * One int constant, AutoTipsNormal, equal to 1 and compiled into each caller.
 */
namespace MELVERIX
{
	public static class EAutoTipsType
	{
		public const int AutoTipsNormal = 1;
	}
}
