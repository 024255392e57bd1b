namespace MELVERIX
{
	public enum TeamChangeType
	{
		TEAM_CHANGE_TYPE_ENTER_SCENE = 1
	}
}
