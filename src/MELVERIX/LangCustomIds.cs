namespace MELVERIX
{
	/// <summary>
	/// Each value is the member's own name, the name the view or text is loaded by.
	/// </summary>
	public static class LangCustomIds
	{
		public const string Common_SlightPause = "Common_SlightPause";
		public const string Marry_Date_Time = "Marry_Date_Time";
		public const string Recieve_Flower_Info = "Recieve_Flower_Info";
		public const string Friend_Relation_Add_Score = "Friend_Relation_Add_Score";
		public const string Friend_Relation_Total_Limit = "Friend_Relation_Total_Limit";
	}
}
