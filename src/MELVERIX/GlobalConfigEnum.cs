namespace MELVERIX
{
	/// <summary>
	/// MiscCfg row ids QTaskFunctionData reads. The function rows are the FunctionId numbers from
	/// 210001 on; map-scheme function rows follow from 212001. The single rows it reads have no
	/// shipped data, so they take numbers of their own in the 99xxxx block no literal id uses.
	/// HELPID_TYPE_ADVANCE is a help page id for QUIManager.CreateHelpUi.
	/// </summary>
	public static class GlobalConfigEnum
	{
		public const int CAMPFIRE_PATH_MAP = 990008;
		public const int FunctionMapScheme_Start = 212001;
		public const int FunctionNative_Start = (int)FunctionId.EQUIPMENT_Enhance;
		public const int ID_ID_LEVEL_FUNCTION = 990011;
		public const int HELPID_TYPE_ADVANCE = 1;
		public const int FID_CID_VIRTUAL_BATTLE = (int)FunctionId.VIRTUAL_BATTLE;
	}
}
