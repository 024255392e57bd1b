/*
 * Holds one tip position, AUTOTIP_POS_MESSAGEBOX, with the int value 1.
 */
namespace MELVERIX
{
	public static class QAutoTipPos
	{
		public const int AUTOTIP_POS_MESSAGEBOX = 1;
	}
}
