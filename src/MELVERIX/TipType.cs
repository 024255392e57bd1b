/*
 * Holds one integer constant, TIP_EQUIPMENT_REFINE, whose value is 1.
 */
namespace MELVERIX
{
	public static class TipType
	{
		public const int TIP_EQUIPMENT_REFINE = 1;
	}
}
