/*
 * Holds one handbook constant, Huntanimal, with the int value 1.
 */
namespace MELVERIX
{
	public static class HelpHandBook
	{
		public const int Huntanimal = 1;
	}
}
