/*
 * Holds one integer constant, HeadFxType, whose value is 1.
 */
namespace MELVERIX
{
	public static class SpecialEffectType
	{
		public const int HeadFxType = 1;
	}
}
