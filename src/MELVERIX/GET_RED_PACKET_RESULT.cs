namespace MELVERIX
{
	public static class GET_RED_PACKET_RESULT
	{
		public const int SUCCESS = 1;
		public const int EXPIRED = 2;
		public const int ALREADY = 3;
		public const int NO_GUILD = 4;
	}
}
