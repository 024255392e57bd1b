namespace MELVERIX
{
	/// <summary>
	/// Ids of MiscCfg rows. No config rows ship with the code, so each id is a number of its own
	/// in the 99xxxx block, which no literal id in the code uses.
	/// </summary>
	public static class MiscCfgType
	{
		public const int Advanced_Pvp_Combat_1 = 990030;
		public const int Advanced_Pvp_Combat_2 = 990031;
		public const int Advanced_Pvp_Combat_3 = 990032;
	}
}
