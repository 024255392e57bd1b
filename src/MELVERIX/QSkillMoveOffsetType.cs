/*
 * Three distinct integer codes, 1 to 3, kept as constants.
 */
namespace MELVERIX
{
	public static class QSkillMoveOffsetType
	{
		public const int FIXED_POSITION = 1;
		public const int FIXED_INTERVAL = 2;
		public const int FLEXIBLE = 3;
	}
}
