/*
 * Holds one error tip mode, Warning, with the int value 1.
 */
namespace MELVERIX
{
	public static class ErrTipsMode
	{
		public const int Warning = 1;
	}
}
