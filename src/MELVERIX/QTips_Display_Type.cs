namespace MELVERIX
{
	public static class QTips_Display_Type
	{
		public const int Display_Middle = 1;
	}
}
