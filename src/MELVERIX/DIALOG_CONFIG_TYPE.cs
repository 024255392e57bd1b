/*
 * Four distinct int constants, 1 through 4, one for each BELONGER kind.
 */
namespace MELVERIX
{
	public static class DIALOG_CONFIG_TYPE
	{
		public const int BELONGER_OWN_HERO = 1;
		public const int BELONGER_HERO = 2;
		public const int BELONGER_MONSTER = 3;
		public const int BELONGER_BOSS = 4;
	}
}
