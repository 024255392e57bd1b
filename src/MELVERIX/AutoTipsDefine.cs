/*
 * One int constant, DEFAULT_CENTER_TIME_LENGTH, equal to 1 and fixed at compile time.
 */
namespace MELVERIX
{
	public static class AutoTipsDefine
	{
		public const int DEFAULT_CENTER_TIME_LENGTH = 1;
	}
}
