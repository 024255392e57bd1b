/*
 * Tip colour codes as integers, with Normal as the only value.
 */
namespace MELVERIX
{
	public static class QTipsColor
	{
		public const int Normal = 1;
	}
}
