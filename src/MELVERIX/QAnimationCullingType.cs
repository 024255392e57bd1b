/*
 * Holds one culling constant, N02, with the int value 1.
 */
namespace MELVERIX
{
	public static class QAnimationCullingType
	{
		public const int N02 = 1;
	}
}
