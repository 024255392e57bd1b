/*
 * Holds three sound id constants, numbered 1, 2 and 3.
 */
namespace MELVERIX
{
	public static class SoundID
	{
		public const int SOUND_ID_ADVANCEDPVP_UP = 1;
		public const int SOUND_ID_ADVANCEDPVP_UPUI = 2;
		public const int SOUND_ID_ADVANCEDPVP_TASK = 3;
	}
}
