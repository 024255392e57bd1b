/*
 * Eleven buff kind ids as int constants, numbered 1 to 11 in the order they are declared, with no
 * gaps or repeats.
 */
namespace MELVERIX
{
	public static class QBufType
	{
		public const int CREATE_SUB_WHEN_END = 1;
		public const int ADD_ATK_ENERGY = 2;
		public const int SPEED_OPERATION = 3;
		public const int BOOM_SPEED_SKILL = 4;
		public const int BOOM_SPEED = 5;
		public const int FLUP_VALUE = 6;
		public const int BLOOD = 7;
		public const int DOT = 8;
		public const int BLOOD_OPERATION = 9;
		public const int ADD_EMEPRY_BY_SUMMON = 10;
		public const int PHYSICAL_DAMAGE_UP_PERCENT_WITH_CONDITION = 11;
	}
}
