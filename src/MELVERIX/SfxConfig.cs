/*
 * Holds one integer constant, SFX_YS_B9, whose value is 1.
 */
namespace MELVERIX
{
	public static class SfxConfig
	{
		public const int SFX_YS_B9 = 1;
	}
}
