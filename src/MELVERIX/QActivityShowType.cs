/*
 * Three activity show modes as ints, numbered 1 to 3.
 */
namespace MELVERIX
{
	public static class QActivityShowType
	{
		public const int WithExpList = 1;
		public const int BothList = 2;
		public const int Activity2ExpList = 3;
	}
}
