namespace MELVERIX
{
	public static class MiscCfgDefine
	{
		/// <summary>
		/// Ids of MiscCfg rows, in the 99xxxx block the other misc id holders use.
		/// </summary>
		public static class MiscCfg
		{
			public const int SevenGoalSpeConfigId = 990100;
			public const int CARVE_IS_OPEN = 990101;
			public const int COMPOSE_IS_OPEN = 990102;
		}
	}
}
