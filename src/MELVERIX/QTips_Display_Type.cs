namespace MELVERIX
{
	/// <summary>
	/// The tip type and place QPlayerInfoData passes to QCommon.CreateAutoTips. QTips_Type lives
	/// here because its file name would clash with QTIPS_TYPE.cs on a case-insensitive file system.
	/// </summary>
	public static class QTips_Display_Type
	{
		public const int Display_Middle = 1;
	}

	public static class QTips_Type
	{
		public const int Tips_Warn = 1;
	}
}
