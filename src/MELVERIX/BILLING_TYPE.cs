/*
 * One int constant, BT_GOLD, equal to 1 and inlined into each caller.
 */
namespace MELVERIX
{
	public static class BILLING_TYPE
	{
		public const int BT_GOLD = 1;
	}
}
