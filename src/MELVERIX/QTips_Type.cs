namespace MELVERIX
{
	public static class QTips_Type
	{
		public const int Tips_Warn = 1;
	}
}
