/*
 * Holds two integer constants for shop types, numbered 1 and 2.
 */
namespace MELVERIX
{
	public static class RMBShopTYPE
	{
		public const int TYPE_SPENT_CHANGE_COMBO = 1;
		public const int TYPE_SPENT_CHANGE = 2;
	}
}
