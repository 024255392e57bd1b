namespace MELVERIX
{
	/// <summary>
	/// Ids of MiscCfg rows. No config rows ship with the code, so each id is a number of its own
	/// in the 99xxxx block, which no literal id in the code uses.
	/// </summary>
	public static class FuncCfgType
	{
		public const int PartyPackage = 990005;
		public const int ChaoZhiLiBao = 990006;
		public const int MonthCard_switch = 990007;
	}
}
