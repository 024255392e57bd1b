/*
 * Holds one integer constant, REFINE_2, whose value is 1.
 */
namespace MELVERIX
{
	public static class SDKPROPS
	{
		public const int REFINE_2 = 1;
	}
}
