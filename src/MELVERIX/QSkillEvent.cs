/*
 * Two distinct integer skill event codes, 1 and 2, as constants.
 */
namespace MELVERIX
{
	public static class QSkillEvent
	{
		public const int BUFF_SHOW_CONTINUE_EFFFCT = 1;
		public const int SKILL_SHOW_EFFECT = 2;
	}
}
