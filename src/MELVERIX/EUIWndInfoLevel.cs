/*
 * Holds one window info level, LEVEL_GENERAL, with the value 1.
 */
namespace MELVERIX
{
	public static class EUIWndInfoLevel
	{
		public const int LEVEL_GENERAL = 1;
	}
}
