namespace MELVERIX
{
	public static class ResTimeTypeDef
	{
		public const int eInfinite = 1;
		public const int eSeconds = 2;
		public const int eTimeStamp = 3;
	}
}
