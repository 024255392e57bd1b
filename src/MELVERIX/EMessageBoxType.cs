/*
 * One int constant, Ok, equal to 1 and compiled into each caller.
 */
namespace MELVERIX
{
	public static class EMessageBoxType
	{
		public const int Ok = 1;
	}
}
