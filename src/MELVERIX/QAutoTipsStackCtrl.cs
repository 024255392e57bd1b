/*
 * Its one position constant takes its number from QCommon.TipsType.COMMON.
 */
namespace MELVERIX
{
	public static class QAutoTipsStackCtrl
	{
		public static class AUTOTIPS_POSITION
		{
			public const int P_CENTER_SCALING = (int)QCommon.TipsType.COMMON;
		}
	}
}
