namespace MELVERIX
{
	/// <summary>
	/// Ids of MiscCfg rows. No config rows ship with the code, so each id is a number of its own
	/// in the 99xxxx block, which no literal id in the code uses.
	/// </summary>
	public static class GlobalID
	{
		public const int MAP_GUARDIAN_NORMAL_CHALLENGE_MISC_ID = 990014;
		public const int MAP_GUARDIAN_HARD_CHALLENGE_MISC_ID = 990015;
		public const int MAP_GUARDIAN_DAEMON_CHALLENGE_MISC_ID = 990016;
	}
}
