/*
 * Holds one action source, BEAST, with the int value 1.
 */
namespace MELVERIX
{
	public static class QActionSourceType
	{
		public const int BEAST = 1;
	}
}
