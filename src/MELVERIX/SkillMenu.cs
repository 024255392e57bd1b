namespace MELVERIX
{
	public static class SkillMenu
	{
		/// <summary>The passive skills' list of a talent in QSkillData.skillListInfo (its Type 2).</summary>
		public const int Passive = QSkillData.PASSIVE_SKILL_INDEX;
	}
}
