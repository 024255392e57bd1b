namespace MELVERIX
{
	public static class E_CHAT_CHANNEL
	{
		public const int ECC_WORLD = 1;
		public const int ECC_MAP = 2;
		public const int ECC_TEAM = 3;
		public const int ECC_PROFESSION = 4;
		public const int ECC_SYSTEM = 5;
		public const int ECC_GUILD = 6;
		public const int ECC_WHISPER = 7;
	}
}
