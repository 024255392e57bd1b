/*
 * Tip type codes as integers, with Custom as the only value.
 */
namespace MELVERIX
{
	public static class QTipsType
	{
		public const int Custom = 1;
	}
}
