/*
 * Holds one auto tips type, MessageTip, with the int value 1.
 */
namespace MELVERIX
{
	public static class QAutoTipsType
	{
		public const int MessageTip = 1;
	}
}
