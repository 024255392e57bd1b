/*
 * Four help ids numbered 1 to 4, one per feature name.
 */
namespace MELVERIX
{
	public static class QHelpEnum
	{
		public const int EQUIPMENT_STRENGTH = 1;
		public const int GEM_OPERATION = 2;
		public const int EQUIPMENT_CUILIAN = 3;
		public const int EQUIP_RISING_STAR = 4;
	}
}
