/*
 * Holds one direction constant, Left, with the value 1.
 */
namespace MELVERIX
{
	public static class QDirection
	{
		public const int Left = 1;
	}
}
