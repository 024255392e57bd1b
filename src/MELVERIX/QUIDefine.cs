namespace MELVERIX
{
	/// <summary>
	/// Each value is the member's own name, the name the view or text is loaded by.
	/// </summary>
	public static class QUIDefine
	{
		public const string UI_MapExploreResult = "UI_MapExploreResult";
		public const string UI_Stronger = "UI_Stronger";
	}
}
