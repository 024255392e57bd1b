/*
 * Two distinct int constants: JoinTeam is 1 and AskForJoin is 2.
 */
namespace MELVERIX
{
	public static class ChatLinkTeamOperationType
	{
		public const int JoinTeam = 1;
		public const int AskForJoin = 2;
	}
}
