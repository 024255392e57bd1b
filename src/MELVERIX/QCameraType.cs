/*
 * Holds one camera type, MIDDLE, with the int value 1.
 */
namespace MELVERIX
{
	public static class QCameraType
	{
		public const int MIDDLE = 1;
	}
}
