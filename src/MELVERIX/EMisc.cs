namespace MELVERIX
{
	/// <summary>
	/// Ids of MiscCfg rows. No config rows ship with the code, so each id is a number of its own
	/// in the 99xxxx block, which no literal id in the code uses.
	/// </summary>
	public static class EMisc
	{
		public const int WORLD_LIMIT_LV = 990002;
		public const int AUTOVOICE_CH = 990003;
	}
}
