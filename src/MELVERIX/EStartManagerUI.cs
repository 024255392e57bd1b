namespace MELVERIX
{
	/// <summary>
	/// Each value is the member's own name, the name the view or text is loaded by.
	/// </summary>
	public static class EStartManagerUI
	{
		public const string UI_Mail = "UI_Mail";
	}
}
