/*
 * Holds one guild member status, Visitor, with the value 1.
 */
namespace MELVERIX
{
	public static class GuildMemberStatus
	{
		public const int Visitor = 1;
	}
}
