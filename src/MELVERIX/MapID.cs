/*
 * Two map ids: MapID_GuildFightFreeTime is 601 and MapID_GuildBattle is 400.
 */
namespace MELVERIX
{
	public static class MapID
	{
		public const int MapID_GuildFightFreeTime = 601;
		public const int MapID_GuildBattle = 400;
	}
}
