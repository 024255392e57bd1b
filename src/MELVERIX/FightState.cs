/*
 * Two fight states as ints: SuperFight is 1 and Fight is 2.
 */
namespace MELVERIX
{
	public static class FightState
	{
		public const int SuperFight = 1;
		public const int Fight = 2;
	}
}
