/*
 * One int constant, PRIVATE_TEAM_GUILD, equal to 0, the same as an unset int.
 */
namespace MELVERIX
{
	public static class ChatUIFilterType
	{
		public const int PRIVATE_TEAM_GUILD = 0;
	}
}
