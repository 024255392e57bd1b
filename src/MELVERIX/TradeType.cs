/*
 * Holds one integer constant, Market, whose value is 1.
 */
namespace MELVERIX
{
	public static class TradeType
	{
		public const int Market = 1;
	}
}
