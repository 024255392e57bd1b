/*
 * One notice tip type, NORMAL_TIPS, with the value 1.
 */
namespace MELVERIX
{
	public static class QNoticeTipsType
	{
		public const int NORMAL_TIPS = 1;
	}
}
