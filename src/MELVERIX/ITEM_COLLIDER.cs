/*
 * Holds one collider constant, NO_COLLIDER, with the int value 1.
 */
namespace MELVERIX
{
	public static class ITEM_COLLIDER
	{
		public const int NO_COLLIDER = 1;
	}
}
