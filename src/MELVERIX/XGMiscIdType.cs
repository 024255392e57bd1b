namespace MELVERIX
{
	/// <summary>
	/// Ids of MiscCfg rows. No config rows ship with the code, so each id is a number of its own
	/// in the 99xxxx block, which no literal id in the code uses.
	/// </summary>
	public static class XGMiscIdType
	{
		public const int XG_IsOpenReward = 990043;
		public const int XG_IsOpenSDKOnPurchase = 990044;
	}
}
