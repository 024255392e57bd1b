namespace MELVERIX
{
	public static class MapID
	{
		public const int MapID_GuildFightFreeTime = 1;
		public const int MapID_GuildBattle = 2;
	}
}
