namespace MELVERIX
{
	public static class SkillMenu
	{
		public const int Passive = 1;
	}
}
