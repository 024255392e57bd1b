namespace MELVERIX
{
	public static class QQualityType
	{
		public const int QUALITY_ORANGE = 1;
		public const int QUALITY_PURPLE = 2;
	}
}
