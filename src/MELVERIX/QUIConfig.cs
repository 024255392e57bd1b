namespace MELVERIX
{
	/// <summary>
	/// Each value is the member's own name, the name the view or text is loaded by.
	/// </summary>
	public static class QUIConfig
	{
		public const string UI_GuildTask = "UI_GuildTask";
		public const string UI_GuildTaskStarUp = "UI_GuildTaskStarUp";
		public const string UI_GuildTaskAdvanceHelp = "UI_GuildTaskAdvanceHelp";
	}
}
