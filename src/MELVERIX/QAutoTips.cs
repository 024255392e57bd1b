/*
 * Two nested holders; QNormal takes its number from QCommon.TipsType.COMMON, and QImportant is 1.
 */
namespace MELVERIX
{
	public static class QAutoTips
	{
		public static class QMessageType
		{
			public const int QNormal = (int)QCommon.TipsType.COMMON;
		}

		public static class QMessageLevel
		{
			public const int QImportant = 1;
		}
	}
}
