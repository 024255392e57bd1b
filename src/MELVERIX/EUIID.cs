/*
 * Thirty-two view names as string constants, each used where a view is opened or found by name.
 * Because they are const, each string is copied into the calling code when it compiles, so
 * changing a value means rebuilding those callers. A value that no longer matches its view's own
 * name stops naming that view.
 */
namespace MELVERIX
{
	/// <summary>
	/// Each value is the member's own name, the name the view or text is loaded by.
	/// </summary>
	public static class EUIID
	{
		public const string UI_SkillTips = "UI_SkillTips";
		public const string UI_SkillNodeTips = "UI_SkillNodeTips";
		public const string UI_AdvancedPVPSelectMode = "UI_AdvancedPVPSelectMode";
		public const string UI_AdvancedPVPShop = "UI_AdvancedPVPShop";
		public const string UI_AdvancedPVPRank = "UI_AdvancedPVPRank";
		public const string UI_Formation = "UI_Formation";
		public const string UI_AdvancedPVP = "UI_AdvancedPVP";
		public const string UI_PrivateChat = "UI_PrivateChat";
		public const string UI_CommonSkillTips = "UI_CommonSkillTips";
		public const string UI_WorldBossDead = "UI_WorldBossDead";
		public const string UI_QuickMatchTeam = "UI_QuickMatchTeam";
		public const string UI_Guardian = "UI_Guardian";
		public const string UI_GuardianKey = "UI_GuardianKey";
		public const string UI_GuardianList = "UI_GuardianList";
		public const string UI_GuildMainNew = "UI_GuildMainNew";
		public const string UI_WorldBossEnter = "UI_WorldBossEnter";
		public const string UI_Activity = "UI_Activity";
		public const string UI_ActivitySummary = "UI_ActivitySummary";
		public const string UI_PVPLadderArena = "UI_PVPLadderArena";
		public const string UI_RealPVP = "UI_RealPVP";
		public const string UI_MapExplore = "UI_MapExplore";
		public const string UI_RandomBattles = "UI_RandomBattles";
		public const string UI_Team = "UI_Team";
		public const string UI_DailyChallenge = "UI_DailyChallenge";
		public const string UI_VirtualBattle = "UI_VirtualBattle";
		public const string UI_CityRuinsEnter = "UI_CityRuinsEnter";
		public const string UI_Welfare = "UI_Welfare";
		public const string UI_GuildFightEnter = "UI_GuildFightEnter";
		public const string UI_Bag = "UI_Bag";
		/// <summary>
		/// This is a separate name from UI_ActivitySummary; the two strings differ only in the
		/// trailing 2.
		/// </summary>
		public const string UI_ActivitySummary2 = "UI_ActivitySummary2";
		public const string UI_PetImprove = "UI_PetImprove";
		public const string UI_EternalTower = "UI_EternalTower";
	}
}
