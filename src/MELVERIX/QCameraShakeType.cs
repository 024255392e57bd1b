/*
 * Camera shake kinds as ints: TRANSITION is 1 and ROTATION is 2.
 */
namespace MELVERIX
{
	public static class QCameraShakeType
	{
		public const int TRANSITION = 1;
		public const int ROTATION = 2;
	}
}
