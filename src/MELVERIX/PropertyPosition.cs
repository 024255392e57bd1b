namespace MELVERIX
{
	public static class PropertyPosition
	{
		public const int Physical_Power = 1;
	}
}
