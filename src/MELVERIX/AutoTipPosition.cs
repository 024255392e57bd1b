/*
 * One int constant, GWE_TOP, equal to 1 and baked into each caller.
 */
namespace MELVERIX
{
	public static class AutoTipPosition
	{
		public const int GWE_TOP = 1;
	}
}
