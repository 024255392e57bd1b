/*
 * One int constant, Item, equal to 1 and fixed at compile time.
 */
namespace MELVERIX
{
	public static class CurrencyType
	{
		public const int Item = 1;
	}
}
