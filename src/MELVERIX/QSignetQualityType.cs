namespace MELVERIX
{
	public static class QSignetQualityType
	{
		public const int SIGNET_QUALITY_WHITE = 1;
		public const int SIGNET_QUALITY_ORANGE = 2;
		public const int SIGNET_QUALITY_PURPLE = 3;
		public const int SIGNET_QUALITY_BLUE = 4;
	}
}
