namespace MELVERIX
{
	public static class QAutoTipsData
	{
		public static class AutoTipsType
		{
			public const int AUTO_TIPS_TYPE_MIDDLE = (int)QCommon.TipsType.COMMON;
		}

		/// <summary>
		/// Passed as the fly type of QCommon.CreateAutoTips.
		/// </summary>
		public const int AUTOTIPS_DURATION = 1;
	}
}
