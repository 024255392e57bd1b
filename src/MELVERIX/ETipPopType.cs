/*
 * Holds one int constant, Independent_Promot, with the value 1.
 */
namespace MELVERIX
{
	public static class ETipPopType
	{
		public const int Independent_Promot = 1;
	}
}
