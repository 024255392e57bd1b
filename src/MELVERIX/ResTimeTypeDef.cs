namespace MELVERIX
{
	/// <summary>
	/// A fashion's time types (FashionPriceCfg.TimeType): 0 never runs out, as QBagFashionItem counts it.
	/// </summary>
	public static class ResTimeTypeDef
	{
		public const int eInfinite = 0;
		public const int eSeconds = 2;
		public const int eTimeStamp = 3;
	}
}
