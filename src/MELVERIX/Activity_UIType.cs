/*
 * One int constant, COMMON, equal to 1 and inlined into each caller.
 */
namespace MELVERIX
{
	public static class Activity_UIType
	{
		public const int COMMON = 1;
	}
}
