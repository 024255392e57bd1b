namespace MELVERIX
{
	/// <summary>
	/// Values for the type and fly-type arguments of QCommon.CreateAutoTips.
	/// </summary>
	public static class AutoTipsType
	{
		public const int ChatAuto = (int)QCommon.TipsType.COMMON;
		public const int MSGBOXT = (int)QCommon.TipsType.COMMON;
		public const int TRADITIONAL = (int)QCommon.TipsType.COMMON;
		public const int TEXT = (int)QCommon.TipsType.SINGAL_LINE;
		public const int ERROR_FLOAT = (int)QCommon.TipsType.FLY;
		public const int ATUOTIPS_COMMON = 1;
		public const int AUTO_TIPS_COMMON_ERROR_CODE = 1;
	}
}
