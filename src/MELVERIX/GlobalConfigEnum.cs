namespace MELVERIX
{
	/// <summary>
	/// Ids of MiscCfg rows. No config rows ship with the code, so each id is a number of its own
	/// in the 99xxxx block, which no literal id in the code uses.
	/// </summary>
	public static class GlobalConfigEnum
	{
		public const int CAMPFIRE_PATH_MAP = 990008;
		public const int FunctionMapScheme_Start = 212001;
		public const int FunctionNative_Start = 210001;
		public const int ID_ID_LEVEL_FUNCTION = 990011;
		public const int HELPID_TYPE_ADVANCE = 1;
		public const int FID_CID_VIRTUAL_BATTLE = (int)FunctionId.VIRTUAL_BATTLE;
	}
}
