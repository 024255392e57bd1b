namespace MELVERIX
{
	/// <summary>
	/// Ids of MiscCfg rows. No config rows ship with the code, so each id is a number of its own
	/// in the 99xxxx block, which no literal id in the code uses.
	/// </summary>
	public static class Misc
	{
		public const int EM_TOP_UP_SECURE_GOLD = 990021;
		public const int EM_RECHARGE_BONUS_LOWEST_RMB = 990022;
		public const int EM_RECHARGE_BONUS_RANK_BEFORE = 990023;
		public const int EM_RECHARGE_BONUS_ANNOUNCE_CHANGE_TIME = 990024;
		public const int Para1 = 990025;
		public const int Para2 = 990026;
		public const int Id = 990027;
		public const int Para3 = 990028;
	}
}
