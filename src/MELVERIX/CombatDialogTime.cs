/*
 * One int constant, ROUND_BEGIN, equal to 1 and inlined where it is read.
 */
namespace MELVERIX
{
	public static class CombatDialogTime
	{
		public const int ROUND_BEGIN = 1;
	}
}
