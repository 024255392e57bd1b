/*
 * One int constant, AUTOTIPS_TOP, equal to 1 and inlined wherever it is read.
 */
namespace MELVERIX
{
	public static class AUTOTIPS_TYPE
	{
		public const int AUTOTIPS_TOP = 1;
	}
}
