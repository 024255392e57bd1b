namespace MELVERIX
{
	/// <summary>
	/// Ids of MiscCfg rows. No config rows ship with the code, so each id is a number of its own
	/// in the 99xxxx block, which no literal id in the code uses.
	/// </summary>
	public static class WorldBossMiscType
	{
		public const int Espace = 990038;
		public const int PrimaryInspireId = 990039;
		public const int SuperiorInspireId = 990040;
		public const int BuffBonusParams = 990041;
		public const int RankGoldTempRate = 990042;
	}
}
