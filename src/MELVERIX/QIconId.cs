/*
 * Two icon id boundaries for skills and materials, both 100000.
 */
namespace MELVERIX
{
	public static class QIconId
	{
		public const int SKILL_ICN_RES1_BOUNDARY = 100000;
		public const int MATERIAL_ICN_RES1_BOUNDARY = 100000;
	}
}
