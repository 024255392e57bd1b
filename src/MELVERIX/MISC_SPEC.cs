namespace MELVERIX
{
	/// <summary>
	/// Ids of MiscCfg rows. No config rows ship with the code, so each id is a number of its own
	/// in the 99xxxx block, which no literal id in the code uses.
	/// </summary>
	public static class MISC_SPEC
	{
		public const int MSC_Wedding_uniform = 990017;
		public const int MSC_Wedding_Weapon = 990018;
		public const int MSC_Wedding_Title = 990019;
		public const int MSC_Wedding_Title2 = 990020;
	}
}
