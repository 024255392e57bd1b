/*
 * Auto tip kinds as ints: AUTOTIP_WARNING is 1 and ERROR is 2.
 */
namespace MELVERIX
{
	public static class QAutoTipType
	{
		public const int AUTOTIP_WARNING = 1;
		public const int ERROR = 2;
	}
}
