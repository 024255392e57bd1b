/*
 * One int constant, eCloseButton, equal to 1 and inlined where it is read.
 */
namespace MELVERIX
{
	public static class ECommonPopupType
	{
		public const int eCloseButton = 1;
	}
}
