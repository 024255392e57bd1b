namespace MELVERIX
{
	public static class EEquipmentOperation
	{
		public const int eStrength = 1;
	}
}
