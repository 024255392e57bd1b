/*
 * Holds one tips priority constant, the value 1, in a static class.
 */
namespace MELVERIX
{
	public static class QTIPS_PRIORITY
	{
		public const int TIPS_PRIORITY_1 = 1;
	}
}
