/*
 * One int constant, WARNING, equal to 1 and inlined where it is read.
 */
namespace MELVERIX
{
	public static class EAutoTipsColor
	{
		public const int WARNING = 1;
	}
}
