namespace MELVERIX
{
	public static class NetworkServerIndex
	{
		public const int NSI_LOGIN_SERVER = 1;
		public const int NSI_CHAT_SERVER = 2;
		public const int NSI_GAME_SERVER = 3;
	}
}
