/*
 * Shared constants for other code to use; Sunday is day zero here.
 */
namespace MELVERIX
{
	public static class QCommonDefine
	{
		public const int SUNDAY = 0;
	}
}
