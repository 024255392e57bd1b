namespace MELVERIX
{
	/// <summary>
	/// Each value is the member's own name, the name the view or text is loaded by.
	/// </summary>
	public static class EUIType
	{
		public const string UI_PlayerInfo = "UI_PlayerInfo";
	}
}
