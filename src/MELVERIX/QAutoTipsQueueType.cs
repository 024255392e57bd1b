/*
 * Holds one queue type, IMMEDIATELY, with the int value 1.
 */
namespace MELVERIX
{
	public static class QAutoTipsQueueType
	{
		public const int IMMEDIATELY = 1;
	}
}
