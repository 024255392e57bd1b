/*
 * One int constant, GoodsQuality_None, equal to 1 rather than 0.
 */
namespace MELVERIX
{
	public static class EGoodsQuality
	{
		public const int GoodsQuality_None = 1;
	}
}
