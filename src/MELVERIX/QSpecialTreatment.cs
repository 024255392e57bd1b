/*
 * Six distinct integer codes, 1 to 6; five share the ON_GUARDIAN_10 prefix, ON_DYING does not.
 */
namespace MELVERIX
{
	public static class QSpecialTreatment
	{
		public const int ON_GUARDIAN_10_SUMMON_MONSTER = 1;
		public const int ON_GUARDIAN_10_CREATE = 2;
		public const int ON_GUARDIAN_10_CREATE_EFFECT0 = 3;
		public const int ON_GUARDIAN_10_CREATE_EFFECT1 = 4;
		public const int ON_GUARDIAN_10_CREATE_EFFECT2 = 5;
		public const int ON_DYING = 6;
	}
}
