/*
 * Tooltip type codes as integers, with SystemNormal as the only value.
 */
namespace MELVERIX
{
	public static class QToolTipsType
	{
		public const int SystemNormal = 1;
	}
}
