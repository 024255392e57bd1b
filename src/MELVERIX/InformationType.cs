/*
 * Holds one information kind, T_INFO_TIPS, with the int value 1.
 */
namespace MELVERIX
{
	public static class InformationType
	{
		public const int T_INFO_TIPS = 1;
	}
}
