namespace MELVERIX
{
	public static class EQUIPMENT_OPERATION
	{
		public const int Refine = 1;
	}
}
