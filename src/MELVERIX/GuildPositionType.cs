namespace MELVERIX
{
	public static class GuildPositionType
	{
		public const int MEMBER = 1;
		public const int TRAINEE = 2;
		public const int PRESIDENT = 3;
		public const int VICE_PRESIDENT = 4;
		public const int ELITE = 5;
	}
}
