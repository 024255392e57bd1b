namespace MELVERIX
{
	public static class Property
	{
		public const int ExRefine1 = 1;
	}
}
