/*
 * Holds one tips type constant, the value 1, in a static class.
 */
namespace MELVERIX
{
	public static class QTIPS_TYPE
	{
		public const int TT_HINT_TIPS = 1;
	}
}
