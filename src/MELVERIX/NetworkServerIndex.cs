namespace MELVERIX
{
	/// <summary>
	/// QMessageService's connections: QLoginData connects the login server as 0 and the game
	/// server as 1; the chat server is the third.
	/// </summary>
	public static class NetworkServerIndex
	{
		public const int NSI_LOGIN_SERVER = 0;
		public const int NSI_GAME_SERVER = 1;
		public const int NSI_CHAT_SERVER = 2;
	}
}
