/*
 * One int constant, HERO_OWN_HERO, equal to 1 and inlined into each caller.
 */
namespace MELVERIX
{
	public static class DIALOG_CONFIG_ID
	{
		public const int HERO_OWN_HERO = 1;
	}
}
