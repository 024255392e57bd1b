namespace MELVERIX
{
	/// <summary>
	/// MiscCfg row ids QTaskFunctionData reads. The function rows are the FunctionId numbers from
	/// 210001 on; the map's own buttons (player info, more) follow from 211001, as the More menu's
	/// rows take 212000 on (QMoreUIController). The single rows it reads have no
	/// shipped data, so they take numbers of their own in the 99xxxx block no literal id uses.
	/// HELPID_TYPE_ADVANCE is a help page id for QUIManager.CreateHelpUi.
	/// </summary>
	public static class GlobalConfigEnum
	{
		public const int CAMPFIRE_PATH_MAP = 990008;
		public const int FunctionMapScheme_Start = (int)FunctionId.PLAYER_INFO;
		public const int FunctionNative_Start = (int)FunctionId.EQUIPMENT_Enhance;
		public const int ID_ID_LEVEL_FUNCTION = 990011;
		public const int HELPID_TYPE_ADVANCE = 1;
		public const int FID_CID_VIRTUAL_BATTLE = (int)FunctionId.VIRTUAL_BATTLE;
	}
}
