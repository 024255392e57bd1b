/*
 * Loads every game configuration table listed in ConfigFiles from JSON, then serves them to C# and
 * Lua callers by type and Id. Init sorts the tables into two groups, starts one worker thread per
 * group, and each thread deserializes its tables into SortedLists keyed by Id and stores them in
 * dicAllConfig. When both workers have posted CORE_CONFIG_THREAD_DONE, the handler releases the
 * loading buffers, sets allConfigDone and sends CORE_GAME_INIT_DONE. The getters then read
 * dicAllConfig without locking. Each record is passed through ParseCfgBase before it is handed
 * out, so a record's ParseSelfClass runs at most once, on first access.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Threading;
using System.Text;
namespace MELVERIX
{

    [ExportToLua]
    public class CfgManager
    {
        /// <summary>
        /// Tells the loader which JSON file backs a config type and which array type the whole file
        /// is deserialized into.
        /// </summary>
        class ConfigStruct
        {
            /// <summary>
            /// Bare file name. Init adds the "Config/" folder prefix and the ".json" extension.
            /// </summary>
            public string configFile;
            /// <summary>
            /// Passed to JsonUtil.JsonToClasses so each file is read as one array of records, which
            /// is then cast to CfgBase[].
            /// </summary>
            public Type arrayType;
        }
#region 线程加载
        /// <summary>
        /// Sets how the tables are split: the first 20 entries enumerated from ConfigFiles go to
        /// worker 0 and every later one goes to worker 1.
        /// </summary>
        const int countThread1 = 20;
        /// <summary>
        /// Size of contentDictList, and the number of worker threads Init starts.
        /// ConfigFile_InitDone_Handler waits for bits 0 and 1, which matches this value of 2.
        /// </summary>
        const int threadCount = 2;
        /// <summary>
        /// Registry of every loadable table, keyed by the record type that callers pass to
        /// GetConfig and GetConfigById. A type missing from this registry is never loaded, and
        /// lookups for it return null or an empty result.
        /// </summary>
        static readonly Dictionary<Type, ConfigStruct> ConfigFiles = new Dictionary<Type, ConfigStruct>()
        {
            #region ConfigFiles
            {typeof(SoundCfg), new ConfigStruct(){ configFile = "Sound", arrayType = typeof(SoundCfg[])} },
            {typeof(BackgroundMusicCfg), new ConfigStruct(){ configFile = "BackgroundMusic", arrayType = typeof(BackgroundMusicCfg[])} },
            {typeof(EffectDisplayCfg), new ConfigStruct(){ configFile = "EffectDisplay", arrayType = typeof(EffectDisplayCfg[])} },
            {typeof(AttackedDisplayCfg), new ConfigStruct(){ configFile = "AttackedDisplay", arrayType = typeof(AttackedDisplayCfg[])} },
            {typeof(SkillDisplayCfg), new ConfigStruct(){ configFile = "SkillDisplay", arrayType = typeof(SkillDisplayCfg[])} },
            {typeof(QualityCfg), new ConfigStruct(){ configFile = "Quality", arrayType = typeof(QualityCfg[])} },
            {typeof(MiscCfg), new ConfigStruct(){ configFile = "Misc", arrayType = typeof(MiscCfg[])} },
            {typeof(FaceCfg), new ConfigStruct(){ configFile = "Face", arrayType = typeof(FaceCfg[])} },
            {typeof(WingCfg), new ConfigStruct(){ configFile = "Wing", arrayType = typeof(WingCfg[])} },
            {typeof(EquipmentCfg), new ConfigStruct(){ configFile = "Equipment", arrayType = typeof(EquipmentCfg[])} },
            {typeof(AnimationCfg), new ConfigStruct(){ configFile = "Animation", arrayType = typeof(AnimationCfg[])} },
            {typeof(AuxiliaryPetCfg), new ConfigStruct(){ configFile = "AuxiliaryPet", arrayType = typeof(AuxiliaryPetCfg[])} },
            {typeof(ActivityCfg), new ConfigStruct(){ configFile = "Activity", arrayType = typeof(ActivityCfg[])} },
            {typeof(ProfessionCfg), new ConfigStruct(){ configFile = "Profession", arrayType = typeof(ProfessionCfg[])} },
            {typeof(PatrolNpcCfg), new ConfigStruct(){ configFile = "PatrolNpc", arrayType = typeof(PatrolNpcCfg[])} },
            {typeof(MapCfg), new ConfigStruct(){ configFile = "Map", arrayType = typeof(MapCfg[])} },
            {typeof(ChatChannelCfg), new ConfigStruct(){ configFile = "ChatChannel", arrayType = typeof(ChatChannelCfg[])} },
            {typeof(ChatChannelMaskCfg), new ConfigStruct(){ configFile = "ChatChannelMask", arrayType = typeof(ChatChannelMaskCfg[])} },
            {typeof(ProfessionRoleInfoCfg), new ConfigStruct(){ configFile = "ProfessionRoleInfo", arrayType = typeof(ProfessionRoleInfoCfg[])} },
            {typeof(FashionCfg), new ConfigStruct(){ configFile = "Fashion", arrayType = typeof(FashionCfg[])} },
            {typeof(NpcLocationCfg), new ConfigStruct(){ configFile = "NpcLocation", arrayType = typeof(NpcLocationCfg[])} },
            {typeof(FashionPriceCfg), new ConfigStruct(){ configFile = "FashionPrice", arrayType = typeof(FashionPriceCfg[])} },
            {typeof(AchievementCfg), new ConfigStruct(){ configFile = "Achievement", arrayType = typeof(AchievementCfg[])} },
            {typeof(RareMonsterTimeCfg), new ConfigStruct(){ configFile = "RareMonsterTime", arrayType = typeof(RareMonsterTimeCfg[])} },
            {typeof(GuildTaskComboRewardCfg), new ConfigStruct(){ configFile = "GuildTaskComboReward", arrayType = typeof(GuildTaskComboRewardCfg[])} },
            {typeof(ShakeEffectCfg), new ConfigStruct(){ configFile = "ShakeEffect", arrayType = typeof(ShakeEffectCfg[])} },
            {typeof(BattleEffectCfg), new ConfigStruct(){ configFile = "BattleEffect", arrayType = typeof(BattleEffectCfg[])} },
            {typeof(GuildActivityCfg), new ConfigStruct(){ configFile = "GuildActivity", arrayType = typeof(GuildActivityCfg[])} },
            {typeof(GuildDonationCfg), new ConfigStruct(){ configFile = "GuildDonation", arrayType = typeof(GuildDonationCfg[])} },
            {typeof(PetQualificationLevelCfg), new ConfigStruct(){ configFile = "PetQualificationLevel", arrayType = typeof(PetQualificationLevelCfg[])} },
            {typeof(PetQualificationLibCfg), new ConfigStruct(){ configFile = "PetQualificationLib", arrayType = typeof(PetQualificationLibCfg[])} },
            {typeof(GuildTaskStarCfg), new ConfigStruct(){ configFile = "GuildTaskStar", arrayType = typeof(GuildTaskStarCfg[])} },
            {typeof(GuildBlessingCfg), new ConfigStruct(){ configFile = "GuildBlessing", arrayType = typeof(GuildBlessingCfg[])} },
            {typeof(AbilityEnhanceCfg), new ConfigStruct(){ configFile = "AbilityEnhance", arrayType = typeof(AbilityEnhanceCfg[])} },
            {typeof(BeastMoodCfg), new ConfigStruct(){ configFile = "BeastMood", arrayType = typeof(BeastMoodCfg[])} },
            {typeof(SignInCfg), new ConfigStruct(){ configFile = "SignIn", arrayType = typeof(SignInCfg[])} },
            {typeof(AdvancePvpTaskCfg), new ConfigStruct(){ configFile = "AdvancePvpTask", arrayType = typeof(AdvancePvpTaskCfg[])} },
            {typeof(GuildPermissionCfg), new ConfigStruct(){ configFile = "GuildPermission", arrayType = typeof(GuildPermissionCfg[])} },
            {typeof(WorldBossLevelCfg), new ConfigStruct(){ configFile = "WorldBossLevel", arrayType = typeof(WorldBossLevelCfg[])} },
            {typeof(EquipmentRefinePropertyCfg), new ConfigStruct(){ configFile = "EquipmentRefineProperty", arrayType = typeof(EquipmentRefinePropertyCfg[])} },
            {typeof(MaterialCfg), new ConfigStruct(){ configFile = "Material", arrayType = typeof(MaterialCfg[])} },
            {typeof(SkillNodeCfg), new ConfigStruct(){ configFile = "SkillNode", arrayType = typeof(SkillNodeCfg[])} },
            {typeof(BuffCfg), new ConfigStruct(){ configFile = "Buff", arrayType = typeof(BuffCfg[])} },
            {typeof(WildMonsterCfg), new ConfigStruct(){ configFile = "WildMonster", arrayType = typeof(WildMonsterCfg[])} },
            {typeof(TagCfg), new ConfigStruct(){ configFile = "Tag", arrayType = typeof(TagCfg[])} },
            {typeof(MapGuardianCfg), new ConfigStruct(){ configFile = "MapGuardian", arrayType = typeof(MapGuardianCfg[])} },
            {typeof(GemCfg), new ConfigStruct(){ configFile = "Gem", arrayType = typeof(GemCfg[])} },
            {typeof(SkillCfg), new ConfigStruct(){ configFile = "Skill", arrayType = typeof(SkillCfg[])} },
            {typeof(HuntLibCfg), new ConfigStruct(){ configFile = "HuntLib", arrayType = typeof(HuntLibCfg[])} },
            {typeof(TaskCfg), new ConfigStruct(){ configFile = "Task", arrayType = typeof(TaskCfg[])} },
            {typeof(VipCfg), new ConfigStruct(){ configFile = "Vip", arrayType = typeof(VipCfg[])} },
            {typeof(DialogueCfg), new ConfigStruct(){ configFile = "Dialogue", arrayType = typeof(DialogueCfg[])} },
            {typeof(ChapterLevelDroppackCfg), new ConfigStruct(){ configFile = "ChapterLevelDroppack", arrayType = typeof(ChapterLevelDroppackCfg[])} },
            {typeof(SkillShowTypeToDisplayMapCfg), new ConfigStruct(){ configFile = "SkillShowTypeToDisplayMap", arrayType = typeof(SkillShowTypeToDisplayMapCfg[])} },
            {typeof(PassiveSkillCfg), new ConfigStruct(){ configFile = "PassiveSkill", arrayType = typeof(PassiveSkillCfg[])} },
            {typeof(NpcCfg), new ConfigStruct(){ configFile = "Npc", arrayType = typeof(NpcCfg[])} },
            {typeof(SkillEffectCfg), new ConfigStruct(){ configFile = "SkillEffect", arrayType = typeof(SkillEffectCfg[])} },
            {typeof(ChapterLevelCfg), new ConfigStruct(){ configFile = "ChapterLevel", arrayType = typeof(ChapterLevelCfg[])} },
            {typeof(BuyGoldCfg), new ConfigStruct(){ configFile = "BuyGold", arrayType = typeof(BuyGoldCfg[])} },
            {typeof(BeastCfg), new ConfigStruct(){ configFile = "Beast", arrayType = typeof(BeastCfg[])} },
            {typeof(GuildLevelCfg), new ConfigStruct(){ configFile = "GuildLevel", arrayType = typeof(GuildLevelCfg[])} },
            {typeof(HelpLibCfg), new ConfigStruct(){ configFile = "HelpLib", arrayType = typeof(HelpLibCfg[])} },
            {typeof(NoticeCfg), new ConfigStruct(){ configFile = "Notice", arrayType = typeof(NoticeCfg[])} },
            {typeof(RechargeCfg), new ConfigStruct(){ configFile = "Recharge", arrayType = typeof(RechargeCfg[])} },
            {typeof(MonsterDescCfg), new ConfigStruct(){ configFile = "MonsterDesc", arrayType = typeof(MonsterDescCfg[])} },
            {typeof(PetCfg), new ConfigStruct(){ configFile = "Pet", arrayType = typeof(PetCfg[])} },
            {typeof(GuildTaskCfg), new ConfigStruct(){ configFile = "GuildTask", arrayType = typeof(GuildTaskCfg[])} },
            {typeof(PetPromotionCfg), new ConfigStruct(){ configFile = "PetPromotion", arrayType = typeof(PetPromotionCfg[])} },
            {typeof(PetSpiritCfg), new ConfigStruct(){ configFile = "PetSpirit", arrayType = typeof(PetSpiritCfg[])} },
            {typeof(CombatDescCfg), new ConfigStruct(){ configFile = "CombatDesc", arrayType = typeof(CombatDescCfg[])} },
            {typeof(AdvancePvpGuildRewardCfg), new ConfigStruct(){ configFile = "AdvancePvpGuildReward", arrayType = typeof(AdvancePvpGuildRewardCfg[])} },
            {typeof(ActivityDetailCfg), new ConfigStruct(){ configFile = "ActivityDetail", arrayType = typeof(ActivityDetailCfg[])} },
            {typeof(LvUpActiveCfg), new ConfigStruct(){ configFile = "LvUpActive", arrayType = typeof(LvUpActiveCfg[])} },
            {typeof(EquipmentRefineValueCfg), new ConfigStruct(){ configFile = "EquipmentRefineValue", arrayType = typeof(EquipmentRefineValueCfg[])} },
            {typeof(CreditShopCfg), new ConfigStruct(){ configFile = "CreditShop", arrayType = typeof(CreditShopCfg[])} },
            {typeof(LadderCreditsRewardCfg), new ConfigStruct(){ configFile = "LadderCreditsReward", arrayType = typeof(LadderCreditsRewardCfg[])} },
            {typeof(BeastSoulCfg), new ConfigStruct(){ configFile = "BeastSoul", arrayType = typeof(BeastSoulCfg[])} },
            {typeof(AdvancePvpRankCfg), new ConfigStruct(){ configFile = "AdvancePvpRank", arrayType = typeof(AdvancePvpRankCfg[])} },
            {typeof(StrengthenCfg), new ConfigStruct(){ configFile = "Strengthen", arrayType = typeof(StrengthenCfg[])} },
            {typeof(ChapterCfg), new ConfigStruct(){ configFile = "Chapter", arrayType = typeof(ChapterCfg[])} },
            {typeof(QuickBuyCfg), new ConfigStruct(){ configFile = "QuickBuy", arrayType = typeof(QuickBuyCfg[])} },
            {typeof(NewbieGuideDetailCfg), new ConfigStruct(){ configFile = "NewbieGuideDetail", arrayType = typeof(NewbieGuideDetailCfg[])} },
            {typeof(EquipmentLevelUpCfg), new ConfigStruct(){ configFile = "EquipmentLevelUp", arrayType = typeof(EquipmentLevelUpCfg[])} },
            {typeof(EquipmentEnhancePropertyCfg), new ConfigStruct(){ configFile = "EquipmentEnhanceProperty", arrayType = typeof(EquipmentEnhancePropertyCfg[])} },
            {typeof(SkillLvUpCfg), new ConfigStruct(){ configFile = "SkillLvUp", arrayType = typeof(SkillLvUpCfg[])} },
            {typeof(MysteryShopItemCfg), new ConfigStruct(){ configFile = "MysteryShopItem", arrayType = typeof(MysteryShopItemCfg[])} },
            {typeof(GuildScienceCfg), new ConfigStruct(){ configFile = "GuildScience", arrayType = typeof(GuildScienceCfg[])} },
            {typeof(SkillBookCfg), new ConfigStruct(){ configFile = "SkillBook", arrayType = typeof(SkillBookCfg[])} },
            {typeof(ShortcutCfg), new ConfigStruct(){ configFile = "Shortcut", arrayType = typeof(ShortcutCfg[])} },
            {typeof(MagicLoopCfg), new ConfigStruct(){ configFile = "MagicLoop", arrayType = typeof(MagicLoopCfg[])} },
            {typeof(LevelXpCfg), new ConfigStruct(){ configFile = "LevelXp", arrayType = typeof(LevelXpCfg[])} },
            {typeof(WorldBossRewardCfg), new ConfigStruct(){ configFile = "WorldBossReward", arrayType = typeof(WorldBossRewardCfg[])} },
            {typeof(LadderCreditsCfg), new ConfigStruct(){ configFile = "LadderCredits", arrayType = typeof(LadderCreditsCfg[])} },
            {typeof(MarketItemCfg), new ConfigStruct(){ configFile = "MarketItem", arrayType = typeof(MarketItemCfg[])} },
            {typeof(RareMonsterCfg), new ConfigStruct(){ configFile = "RareMonster", arrayType = typeof(RareMonsterCfg[])} },
            {typeof(MailCfg), new ConfigStruct(){ configFile = "Mail", arrayType = typeof(MailCfg[])} },
            {typeof(EquipmentEnhanceLevelCfg), new ConfigStruct(){ configFile = "EquipmentEnhanceLevel", arrayType = typeof(EquipmentEnhanceLevelCfg[])} },
            {typeof(NewbieGuideCfg), new ConfigStruct(){ configFile = "NewbieGuide", arrayType = typeof(NewbieGuideCfg[])} },
            {typeof(CollectionNpcCfg), new ConfigStruct(){ configFile = "CollectionNpc", arrayType = typeof(CollectionNpcCfg[])} },
            {typeof(PetFeatureCfg), new ConfigStruct(){ configFile = "PetFeature", arrayType = typeof(PetFeatureCfg[])} },
            {typeof(GuildShopCfg), new ConfigStruct(){ configFile = "GuildShop", arrayType = typeof(GuildShopCfg[])} },
            {typeof(SevenTargetCfg), new ConfigStruct(){ configFile = "SevenTarget", arrayType = typeof(SevenTargetCfg[])} },
            {typeof(LoadingCfg), new ConfigStruct(){ configFile = "Loading", arrayType = typeof(LoadingCfg[])} },
            {typeof(NpcDialogueCfg), new ConfigStruct(){ configFile = "NpcDialogue", arrayType = typeof(NpcDialogueCfg[])} },
            {typeof(DailyTaskCfg), new ConfigStruct(){ configFile = "DailyTask", arrayType = typeof(DailyTaskCfg[])} },
            {typeof(DailyChallengeCfg), new ConfigStruct(){ configFile = "DailyChallenge", arrayType = typeof(DailyChallengeCfg[])} },
            {typeof(ActivitySummaryCfg), new ConfigStruct(){ configFile = "ActivitySummary", arrayType = typeof(ActivitySummaryCfg[])} },
            {typeof(ActivityListCfg), new ConfigStruct(){ configFile = "ActivityList", arrayType = typeof(ActivityListCfg[])} },
            {typeof(EquipmentRisingStarCfg), new ConfigStruct(){ configFile = "EquipmentRisingStar", arrayType = typeof(EquipmentRisingStarCfg[])} },
            {typeof(EquipmentTotalStarCfg), new ConfigStruct(){ configFile = "EquipmentTotalStar", arrayType = typeof(EquipmentTotalStarCfg[])} },
            {typeof(ChatQuickOptionCfg), new ConfigStruct(){ configFile = "ChatQuickOption", arrayType = typeof(ChatQuickOptionCfg[])} },
            {typeof(RechargeRewardCfg), new ConfigStruct(){ configFile = "RechargeReward", arrayType = typeof(RechargeRewardCfg[])} },
            {typeof(RechargeActivityCfg), new ConfigStruct(){ configFile = "RechargeActivity", arrayType = typeof(RechargeActivityCfg[])} },
            {typeof(GuildTaskRefreshCfg), new ConfigStruct(){ configFile = "GuildTaskRefresh", arrayType = typeof(GuildTaskRefreshCfg[])} },
            {typeof(TitleStyleCfg), new ConfigStruct(){ configFile = "TitleStyle", arrayType = typeof(TitleStyleCfg[])} },
            {typeof(CityruinsCfg), new ConfigStruct(){ configFile = "Cityruins", arrayType = typeof(CityruinsCfg[])} },
            {typeof(CityruinsMonsterCfg), new ConfigStruct(){ configFile = "CityruinsMonster", arrayType = typeof(CityruinsMonsterCfg[])} },
            {typeof(SignetLevelUpCfg), new ConfigStruct(){ configFile = "SignetLevelUp", arrayType = typeof(SignetLevelUpCfg[])} },
            {typeof(SignetMainCfg), new ConfigStruct(){ configFile = "SignetMain", arrayType = typeof(SignetMainCfg[])} },
            {typeof(PetDepositCfg), new ConfigStruct(){ configFile = "PetDeposit", arrayType = typeof(PetDepositCfg[])} },
            {typeof(TradeSelectCfg), new ConfigStruct(){ configFile = "TradeSelect", arrayType = typeof(TradeSelectCfg[])} },
            {typeof(TreasureEventCfg), new ConfigStruct(){ configFile = "TreasureEvent", arrayType = typeof(TreasureEventCfg[])} },
            {typeof(FallenWelfareCfg), new ConfigStruct(){ configFile = "FallenWelfare", arrayType = typeof(FallenWelfareCfg[])} },
            {typeof(AutoGainExpCfg), new ConfigStruct(){ configFile = "AutoGainExp", arrayType = typeof(AutoGainExpCfg[])} },
            {typeof(RedPacketCfg), new ConfigStruct(){ configFile = "RedPacket", arrayType = typeof(RedPacketCfg[])} },
            {typeof(SnowManCfg), new ConfigStruct(){ configFile = "SnowMan", arrayType = typeof(SnowManCfg[])} },
            {typeof(MonthlyCardCfg), new ConfigStruct(){ configFile = "MonthlyCard", arrayType = typeof(MonthlyCardCfg[])} },
            {typeof(MonsterNianCfg), new ConfigStruct(){ configFile = "MonsterNian", arrayType = typeof(MonsterNianCfg[])} },
            {typeof(PokedexCfg), new ConfigStruct(){ configFile = "Pokedex", arrayType = typeof(PokedexCfg[])} },
            {typeof(PokedexRisingStarCfg), new ConfigStruct(){ configFile = "PokedexRisingStar", arrayType = typeof(PokedexRisingStarCfg[])} },
            {typeof(CombatItemCfg), new ConfigStruct(){ configFile = "CombatItem", arrayType = typeof(CombatItemCfg[])} },
            {typeof(CombatTimeLimitCfg), new ConfigStruct(){ configFile = "CombatTimeLimit", arrayType = typeof(CombatTimeLimitCfg[])} },
            {typeof(EternalTowerCfg), new ConfigStruct(){ configFile = "EternalTower", arrayType = typeof(EternalTowerCfg[])} },
            {typeof(EternalTowerResourceCfg), new ConfigStruct(){ configFile = "EternalTowerResource", arrayType = typeof(EternalTowerResourceCfg[])} },
            {typeof(CampFireCfg), new ConfigStruct(){ configFile = "CampFire", arrayType = typeof(CampFireCfg[])} },
            {typeof(ExpressionBigCfg), new ConfigStruct(){ configFile = "ExpressionBig", arrayType = typeof(ExpressionBigCfg[])} },
            {typeof(PetDescCfg), new ConfigStruct(){ configFile = "PetDesc", arrayType = typeof(PetDescCfg[])} },
            {typeof(QuickPromotionCfg), new ConfigStruct(){ configFile = "QuickPromotion", arrayType = typeof(QuickPromotionCfg[])} },
            {typeof(PetTargetCfg), new ConfigStruct(){ configFile = "PetTarget", arrayType = typeof(PetTargetCfg[])} },
            {typeof(ExchangeCfg), new ConfigStruct(){ configFile = "Exchange", arrayType = typeof(ExchangeCfg[])} },
            {typeof(ActivityRareMonsterCfg), new ConfigStruct(){ configFile = "ActivityRareMonster", arrayType = typeof(ActivityRareMonsterCfg[])} },
            {typeof(MarryCfg), new ConfigStruct(){ configFile = "Marry", arrayType = typeof(MarryCfg[])} },
            {typeof(MountCfg), new ConfigStruct(){ configFile = "Mount", arrayType = typeof(MountCfg[])} },
            {typeof(MarryGiftCfg), new ConfigStruct(){ configFile = "MarryGift", arrayType = typeof(MarryGiftCfg[])} },
            {typeof(RelationScoreCfg), new ConfigStruct(){ configFile = "RelationScore", arrayType = typeof(RelationScoreCfg[])} },
            {typeof(TransformationCfg), new ConfigStruct(){ configFile = "Transformation", arrayType = typeof(TransformationCfg[])} },
            {typeof(PierceLvUpCfg), new ConfigStruct(){ configFile = "PierceLvUp", arrayType = typeof(PierceLvUpCfg[])} },
            {typeof(BackUserRewardCfg), new ConfigStruct(){ configFile = "BackUserReward", arrayType = typeof(BackUserRewardCfg[])} },
            {typeof(BackUserShopCfg), new ConfigStruct(){ configFile = "BackUserShop", arrayType = typeof(BackUserShopCfg[])} },
            {typeof(PetGuardianCfg), new ConfigStruct(){ configFile = "PetGuardian", arrayType = typeof(PetGuardianCfg[])} },
            {typeof(PersonalZoneSkinCfg), new ConfigStruct(){ configFile = "PersonalZoneSkin", arrayType = typeof(PersonalZoneSkinCfg[])} },
            {typeof(CombatDialogCfg), new ConfigStruct(){ configFile = "CombatDialog", arrayType = typeof(CombatDialogCfg[])} },
            {typeof(CumulativeLoginCfg), new ConfigStruct(){ configFile = "CumulativeLogin", arrayType = typeof(CumulativeLoginCfg[])} },
            {typeof(NewFunctionRemindCfg), new ConfigStruct(){ configFile = "NewFunctionRemind", arrayType = typeof(NewFunctionRemindCfg[])} },
            {typeof(GrowUpPlanCfg), new ConfigStruct(){ configFile = "GrowUpPlan", arrayType = typeof(GrowUpPlanCfg[])} },
            {typeof(GuildTaskStarQuickDownCfg), new ConfigStruct(){ configFile = "GuildTaskStarQuickDown", arrayType = typeof(GuildTaskStarQuickDownCfg[])} },
            #endregion
        };

        /// <summary>
        /// Bit mask of workers that have reported completion. Bit i is set when worker i's event
        /// arrives.
        /// </summary>
        static int hasFinishThread = 0;
        /// <summary>
        /// Guards writes to dicAllConfig while both worker threads are storing their tables at the
        /// same time.
        /// </summary>
        static readonly object lockObject = new object();
        /// <summary>
        /// One dictionary per worker, mapping a type to either a file path or the full file text,
        /// depending on GameConfig.UseABConfig. It is dropped once both workers finish.
        /// </summary>
        static Dictionary<Type, string>[] contentDictList;
		/// <summary>
		/// Static initializers run in textual order, so ConfigFiles already exists here and its
		/// Count can presize this table-of-tables.
		/// </summary>
		static Dictionary<Type, SortedList<int, CfgBase>> dicAllConfig = new Dictionary<Type, SortedList<int, CfgBase>>(ConfigFiles.Count);

        /// <summary>
        /// Set only after both workers are done and their tables are stored. Init resets it to
        /// false before a new load starts.
        /// </summary>
        public static bool allConfigDone = false;
        /// <summary>
        /// Must run before any getter. It returns as soon as the threads are started, so completion
        /// is signalled later by allConfigDone and the CORE_GAME_INIT_DONE event.
        /// </summary>
        public static void Init()
        {
            QDebug.Log(DEBUG_LEVEL.INFO, "Start Config Init ", DEBUG_CATEGORY.CONFIG);
            allConfigDone = false;

			// Clears the completion bits left by a previous load, so the both-done check cannot
			// pass early.
			hasFinishThread = 0;
			int count = 0;
			contentDictList = new Dictionary<Type, string>[threadCount];
			foreach(var pair in ConfigFiles)
			{
				count++;
				// Example: the 21st entry enumerated has count 21, which is greater than 20, so it
				// goes to index 1. Entries 1 through 20 go to index 0.
				int index = count <= countThread1 ? 0 : 1;
				if(contentDictList[index] == null)
				{
					contentDictList[index] = new Dictionary<Type, string>(); 
				}

				try
				{
					// In this mode only the path is queued, and the worker thread reads or
					// decrypts the file later. In the other mode the text is read here on the
					// calling thread, and the worker only parses it.
					if (GameConfig.UseABConfig)
				    {
				        // Files are taken from QResourceManager.PersistentPath in this mode, not
				        // from streaming assets.
				        var filePath = QResourceManager.PersistentPath + "Config/" + pair.Value.configFile + ".json";
                        contentDictList[index].Add(pair.Key, filePath);
				    }
					else
					{
						// Reads the whole file into memory. A missing file throws, and the catch
						// below logs it.
						var sr = System.IO.File.OpenText(Application.streamingAssetsPath + "/Config/" + pair.Value.configFile + ".json");
						var content = sr.ReadToEnd();
						sr.Close();
                        contentDictList[index].Add(pair.Key, content);
					}
				}
				catch(Exception e)
				{
					// A table that fails to open is logged and skipped, not queued, so loading
					// goes on without it and its lookups later return null.
					QDebug.Log(DEBUG_LEVEL.ERROR, "Load <" + pair.Value.configFile + ".json> Error! " + e.ToString(), DEBUG_CATEGORY.CONFIG);
				}
			}

			// Registered before any thread starts, so even a worker that finishes at once finds
			// the handler in place.
			QEventCenter.Instance.RegisterEvent(QEventType.CORE_CONFIG_THREAD_DONE, ConfigFile_InitDone_Handler);
			// Starts one thread per slot and passes the slot index as the thread argument, which
			// InitConfigSync unboxes to pick its dictionary.
			for(var i = 0; i < contentDictList.Length; ++i)
			{
				ParameterizedThreadStart pts = new ParameterizedThreadStart(InitConfigSync);
				Thread thread = new Thread(pts);
				thread.Start(i);
			}
        }

		/// <summary>
		/// Turns one table's JSON text into a SortedList keyed by record Id and stores it under the
		/// table's type. isSync selects the locked store, used when called from a worker thread.
		/// </summary>
		private static void InitConfigFile(Type type, ConfigStruct structValue, string content, bool isSync = false)
		{
			// Deserializes into the concrete array type from ConfigStruct, then casts to
			// CfgBase[]. This needs every registered array type to be an array of a CfgBase
			// subclass.
			CfgBase[] configData = (CfgBase[])JsonUtil.JsonToClasses(content, structValue.arrayType);
			var list = new SortedList<int, CfgBase>(configData.Length);
			for(int j = 0; j < configData.Length; j++)
			{
				var cfg = configData[j];
                // Records of these three types are parsed during loading, on the worker thread.
                // Records of every other type wait until a getter first calls ParseCfgBase on
                // them. Destroy clears static collections on these same three types.
                if (cfg.GetType() == typeof(BattleEffectCfg) ||
				    cfg.GetType() == typeof(NpcLocationCfg) ||
				    cfg.GetType() == typeof(BackgroundMusicCfg))
                {
                    ParseCfgBase(cfg);
                }
				// SortedList.Add throws ArgumentException on a repeated Id, so a table with
				// duplicate Ids fails to load. The list keeps records in ascending Id order, and
				// the sequential-Id helpers below rely on that order.
				list.Add(cfg.Id, cfg);
			}
			// Both workers can write to dicAllConfig at the same time, so the worker path takes
			// lockObject. The unlocked branch is for a single-threaded caller.
			if(isSync)
			{
				lock (lockObject)
				{
					dicAllConfig[type] = list;
				}
			}
			else
			{
				dicAllConfig[type] = list;
			}
		}

		/// <summary>
		/// Worker body. It gets each queued table's text, parses it through InitConfigFile, and
		/// then reports its own index as finished.
		/// </summary>
		private static void InitConfigSync(object arg)
		{
			int index = (int)arg;
			Dictionary<Type, string> contentDict = contentDictList[index];
			// A slot that received no tables has no dictionary, and the worker returns here
			// without reporting completion.
			if(contentDict == null) return;

			foreach(var pair in contentDict)
			{
				ConfigStruct cs;
				if(ConfigFiles.TryGetValue(pair.Key, out cs))
				{
					string content;
					if (GameConfig.UseABConfig)
                    {
                        // When encryption is on, the file is decrypted to bytes by
                        // QResourceManager and decoded as UTF-8. Otherwise it is read as plain
                        // text.
                        if (GameConfig.ConfigEnctypt)
                        {
                            var decryptBuffer = QResourceManager.DecryptFile(pair.Value);
                            content = System.Text.Encoding.UTF8.GetString(decryptBuffer);
                        }
                        else
                        {
                            var sr = System.IO.File.OpenText(pair.Value);
                            content = sr.ReadToEnd();
                            sr.Close();
                        }
                    }
					else
					{
						// Not in the path-based mode: Init already stored the file text itself in
						// this slot.
						content = pair.Value;
					}

					// Passes true so the store into dicAllConfig happens under lockObject.
					InitConfigFile(pair.Key, cs, content, true);
				}
			}
			QDebug.Log(DEBUG_LEVEL.INFO, "Finish Config Init  " + index, DEBUG_CATEGORY.CONFIG, true);
			// Posts CORE_CONFIG_THREAD_DONE with this worker's index as the parameter.
			// ConfigFile_InitDone_Handler unboxes it to set the matching bit.
			QEventCenter.Instance.SendTimerEvent(QEventType.CORE_CONFIG_THREAD_DONE, index, 0.01f, true, 1);
		}

		/// <summary>
		/// Runs once per worker completion event. It finishes the load only when both workers have
		/// reported, whichever order the events arrive in.
		/// </summary>
		private static void ConfigFile_InitDone_Handler(object param)
		{
			int index = (int)param;
			// Sets bit index, masked to 0 to 31 so the shift stays inside an int. Example: worker
			// 1 reports first, so hasFinishThread becomes 2. Worker 0 then makes it 3.
			hasFinishThread |= (1 << (index & 31));

            QDebug.Log(DEBUG_LEVEL.INFO, "ConfigFile_InitDone_Handler " + index, DEBUG_CATEGORY.CONFIG);
			// Checks bits 0 and 1. Continuing the example, 2 & 3 is 2 and the load waits, then 3 &
			// 3 is 3 and it finishes.
			if((hasFinishThread & 3) == 3)
			{
				for(int i = 0; i < contentDictList.Length; i++)
				{
					// Drops the queued file texts or paths. The parsed tables now live in
					// dicAllConfig, so these are no longer needed.
					contentDictList[i].Clear();
					contentDictList[i] = null;
				}
				contentDictList = null;
				QEventCenter.Instance.UnregisterEvent(QEventType.CORE_CONFIG_THREAD_DONE, ConfigFile_InitDone_Handler);
				// Forces a collection so the memory held by the raw JSON strings is reclaimed
				// right away.
				System.GC.Collect();
                // Set before CORE_GAME_INIT_DONE is sent, so listeners of that event already see
                // the flag as true.
                allConfigDone = true;
				// InitDoneEvent is sent once both threads are done, whichever ends first.
				QEventCenter.Instance.SendEvent(QEventType.CORE_GAME_INIT_DONE, 1);
            }
		}
#endregion
		/// <summary>
		/// Empties the loaded tables and the static collections on the three eagerly parsed types.
		/// Getters then return null, empty or zero until Init runs again.
		/// </summary>
		public static void Destroy()
		{
            BackgroundMusicCfg.DicBackgroundMusic.Clear();
            BattleEffectCfg.BackgroundMusic.Clear();
            NpcLocationCfg.DicMapMonster.Clear();
            NpcLocationCfg.DicMapNpc.Clear();
			dicAllConfig.Clear();
		}


//---------------------------Lua Function
		public static IList<CfgBase> GetConfig<T>() where T : CfgBase
		{
            // Returns the SortedList's Values view, which is ordered by ascending Id, after
            // parsing every record in it. Returns null when the type has no loaded table.
            SortedList<int, CfgBase> list = null;
            dicAllConfig.TryGetValue(typeof(T), out list);
			if(list != null)
			{
				for(int i = 0; i < list.Values.Count; i ++)
				{
					ParseCfgBase(list.Values[i]);					
				}
                // This is the live values view of the stored list, not a copy.
                return list.Values;
            }
            return null;
        }

        /// <summary>
        /// Same as the generic form but takes the type at runtime. It parses every record, returns
        /// them in Id order, and returns null for an unloaded type.
        /// </summary>
        public static IList<CfgBase> GetConfig(Type type)
        {
            SortedList<int, CfgBase> list = null;
            dicAllConfig.TryGetValue(type, out list);
            if (list != null)
            {
                for (int i = 0; i < list.Values.Count; i++)
                {
                    ParseCfgBase(list.Values[i]);
                }
                return list.Values;
            }
            return null;
        }

        [ExportToLua]
        public static ArrayList GetConfigsByType(Type type)
        {
            // Copies the parsed records into a new ArrayList in Id order, so the caller gets its
            // own list. Returns null for an unloaded type.
            SortedList<int, CfgBase> list = null;
            dicAllConfig.TryGetValue(type, out list);
            if (list != null)
            {
                ArrayList arrList = new ArrayList(list.Values.Count);
                for (int i = 0; i < list.Values.Count; i++)
                {
                    var value = list.Values[i];
                    ParseCfgBase(value);
                    arrList.Add(value);
                }
                return arrList;
            }
            return null;
        }

        [ExportToLua]
        public static CfgBase GetConfigById(Type type, int id)
        {
            // Looks up one record by type and Id. A missing table or a missing Id both give null,
            // and only a found record is parsed.
            SortedList<int, CfgBase> list = null;
            dicAllConfig.TryGetValue(type, out list);
            CfgBase retValue = null;
            if (list != null)
            {
                list.TryGetValue(id, out retValue);
            }
            if (retValue != null)
            {
                ParseCfgBase(retValue);
                return retValue;
            }
            return null;
        }

        public static int GetConfigCount<T>() where T : CfgBase
        {
            // Counts records without parsing them. Returns 0 for an unloaded type, the same as for
            // an empty table.
            SortedList<int, CfgBase> list = null;
            dicAllConfig.TryGetValue(typeof(T), out list);
            if (list != null)
            {
                return list.Count;
            }
            return 0;
        }
        
		public static T GetConfigById<T>(int id, bool ignoreWarning = false) where T : CfgBase
		{
            // Parses the record before returning it. A missing table or Id gives default(T), which
            // is null for these class types.
            SortedList<int, CfgBase> list = null;
            dicAllConfig.TryGetValue(typeof(T), out list);
			CfgBase retValue = null;
			if(list != null)
			{
                list.TryGetValue(id, out retValue);
			}
			if (retValue != null)
			{
				ParseCfgBase(retValue);
				return (T)retValue;
			}
			return default(T);
		}

		public static List<T> GetCfgItemListByStartIndex<T>(int start_index) where T:CfgBase
		{
			// Collects the run of consecutive Ids starting at start_index. Example: Ids 5, 6, 7, 9
			// with start 6 skip 5, add 6 and 7, then stop at 9, giving [6, 7]. The early break
			// depends on ascending Id order, and T must be a loaded table.
			List<T> cfgList = new List<T>();
			IList<CfgBase> cfgBaseList = GetConfig<T>();
			int itemId = start_index;
			for(int i = 0; i < cfgBaseList.Count; ++ i)
			{
				T cfg = (T)cfgBaseList[i];
				ParseCfgBase(cfg);
				if (cfg.Id == itemId) 
				{
					itemId ++;
					cfgList.Add(cfg);
				}
				// Once an Id passes the next expected value, a gap exists, and no later record can
				// continue the run.
				if (cfg.Id > itemId)
					break;
			}
			return cfgList;
		}

        [ExportToLua]
        public static List<CfgBase> GetCfgItemListByStartIndex(Type type, int start_index)
        {
            List<CfgBase> cfgList = new List<CfgBase>();
            // Copies the records into a new list. The type must be loaded, because the List
            // constructor does not accept the null that GetConfig returns for an unloaded type.
            var cfgBaseList = new List<CfgBase>(GetConfig(type));
            int itemId = start_index;
            for (int i = 0; i < cfgBaseList.Count; ++i)
            {
                CfgBase cfg = cfgBaseList[i];
                ParseCfgBase(cfg);
                if (cfg.Id == itemId)
                {
                    itemId++;
                    cfgList.Add(cfg);
                }
                if (cfg.Id > itemId)
                    break;
            }
            return cfgList;
        }

        public static T[] GetConfig<T>(string key) where T : class
		{
			// Reads and deserializes the file directly from streaming assets on every call. It
			// bypasses dicAllConfig and UseABConfig, so the records are fresh objects, not the
			// cached ones.
			var sr = System.IO.File.OpenText(Application.streamingAssetsPath + "/Config/" + key + ".json");
			var content = sr.ReadToEnd();
			sr.Close();
			T[] items = JsonUtil.JsonToClasses<T>(content);
			CfgBase cfgBase = null;
			for(int i = 0; i < items.Length; i ++)
			{
				// T must derive from CfgBase. Any other T fails this cast with
				// InvalidCastException.
				cfgBase = (CfgBase)(object)items[i];
				ParseCfgBase(cfgBase);
			}
            
			return items;
		}

		public static int GetEquipmentEnhancePropertyValue(EquipmentEnhancePropertyCfg cfg,  int cid)
		{
			int returnValue = 0;
			// cid 1 to 12 select Value1 to Value12. Any other cid returns 0.
			switch(cid)
			{
				case 1:
					returnValue = cfg.Value1;
				break;

				case 2:
					returnValue = cfg.Value2;
				break;

				case 3:
					returnValue = cfg.Value3;
				break;

				case 4:
					returnValue = cfg.Value4;
				break;

				case 5:
					returnValue = cfg.Value5;
				break;

				case 6:
					returnValue = cfg.Value6;
				break;

				case 7:
					returnValue = cfg.Value7;
				break;

				case 8:
					returnValue = cfg.Value8;
				break;

				case 9:
					returnValue = cfg.Value9;
				break;

				case 10:
					returnValue = cfg.Value10;
				break;

				case 11:
					returnValue = cfg.Value11;
				break;

				case 12:
					returnValue = cfg.Value12;
				break;
			}
			return returnValue;
		}

		public static int GetEquipmentLevelUpId(EquipmentLevelUpCfg cfg,  int cid)
		{
			int returnValue = 0;
			switch(cid)
			{
				// cid 0 returns the fixed value 3, and cid 1 to 4 return MaterialId1 to
				// MaterialId4. Any other cid returns 0. GetEquipmentLevelUpNum pairs with this,
				// using the same cid for the matching amount.
				case 0:
					returnValue = 3;
				break;

				case 1:
					returnValue = cfg.MaterialId1;
				break;

				case 2:
					returnValue = cfg.MaterialId2;
				break;

				case 3:
					returnValue = cfg.MaterialId3;
				break;

				case 4:
					returnValue = cfg.MaterialId4;
				break;

			}

			return returnValue;
		}

		public static int GetEquipmentLevelUpNum(EquipmentLevelUpCfg cfg,  int cid)
		{
			int returnValue = 0;
			// cid 0 gives GoldCost, and cid 1 to 4 give MaterialNum1 to MaterialNum4. Any other
			// cid returns 0.
			switch(cid)
			{
				case 0:
					returnValue = cfg.GoldCost;
				break;

				case 1:
					returnValue = cfg.MaterialNum1;
				break;

				case 2:
					returnValue = cfg.MaterialNum2;
				break;

				case 3:
					returnValue = cfg.MaterialNum3;
				break;

				case 4:
					returnValue = cfg.MaterialNum4;
				break;
			}
			return returnValue;
		}

		public static List<int> GetDialogIdList(int startSerialId, bool IsNPCDialogue = false)
		{
			// Returns consecutive dialogue Ids that exist from startSerialId up to the first
			// missing one, searching NpcDialogueCfg or DialogueCfg. Example: keys 100, 101, 102,
			// 104 with start 100 give [100, 101, 102]. The records are not parsed.
			List<int> dialogIdList = new List<int>();

			SortedList<int, CfgBase> list = null;
			if (IsNPCDialogue)
			{
				dicAllConfig.TryGetValue(typeof(NpcDialogueCfg), out list);
			}
			else
			{
				dicAllConfig.TryGetValue(typeof(DialogueCfg), out list);
			}
			if (list != null)
			{
				bool isExist = false;
				int curId = startSerialId;
				// The loop runs at least once, so a missing start Id ends it at once with an empty
				// list.
				do
				{
					isExist = list.ContainsKey(curId);
					if (isExist)
					{
						dialogIdList.Add(curId);
					}
					++curId;
				} while (isExist);
			}

			return dialogIdList;
		}

        public static List<int> GetContinuedIdList<T>(int startSerialId)
        {
            // Generic form of the run search in GetDialogIdList. It returns an empty list when T
            // has no loaded table or startSerialId is absent.
            List<int> Ids = new List<int>();
            
            SortedList<int, CfgBase> list = null;
            dicAllConfig.TryGetValue(typeof(T), out list);
            
            if (list != null)
            {
                bool isExist = false;
                int curId = startSerialId;
                do
                {
                    isExist = list.ContainsKey(curId);
                    if (isExist)
                    {
                        Ids.Add(curId);
                    }
                    ++curId;
                } while (isExist);
            }

            return Ids;
        }

		#region Config Into C# Function
		[ExportToLua]
		public static float GetSkillBookTipsPercent(SkillBookCfg cfg,  int level)
		{
			// level 1 to 8 select TipsId1 to TipsId8, converted to float. Any other level returns
			// 0.
			float result = 0;
			switch(level)
			{
				case 1:
					result = cfg.TipsId1;
					break;
				
				case 2:
					result = cfg.TipsId2;
					break;
				
				case 3:
					result = cfg.TipsId3;
					break;
				
				case 4:
					result = cfg.TipsId4;
					break;
				
				case 5:
					result = cfg.TipsId5;
					break;
				
				case 6:
					result = cfg.TipsId6;
					break;
				
				case 7:
					result = cfg.TipsId7;
					break;
				
				case 8:
					result = cfg.TipsId8;
					break;
			}
			return result;
		}

		public static int GetSkillDisplayIdByTolerance(SkillCfg cfg, int tolerance)
		{
			// Needs at least three comma-separated integers in MultiType once tolerance reaches 5.
			// int.Parse throws FormatException on any entry that is not a number.
			string[] array = cfg.MultiType.Split(',');
			// Index mapping: tolerance 3 or less gives 0, 4 gives 1, and 5 or more is capped at 5,
			// which gives 2. Example: tolerance 9 becomes 5 - 3 = 2.
			return int.Parse(array[tolerance <= 3 ? 0 : (tolerance > 5? 5 : tolerance) - 3]);
		}

		public static int GetCombatGuideType(CombatDescCfg combat_cfg)
		{ 
			// Para packs three fields as decimal digits: everything from the hundreds up, then the
			// tens digit, then the units digit. Example: Para 312 gives guide type 3. A null cfg
			// gives 0.
			return combat_cfg != null ? combat_cfg.Para/100 : 0;
		}

		public static bool CanEscapeInCombat(CombatDescCfg combat_cfg)
		{
			// True only when the tens digit is 1. Example: Para 312 gives (312 % 100) / 10 = 1, so
			// true. A null cfg gives false.
			return combat_cfg != null && ((combat_cfg.Para % 100)/10) == 1;
		}

		/// <summary>
		/// True only when the units digit is 1. Example: Para 312 gives 2, so false. A null cfg
		/// gives false.
		/// </summary>
		public static bool IsAlwaysShowCountdown(CombatDescCfg combat_cfg)
		{
			return combat_cfg != null && ((combat_cfg.Para % 10)/1) == 1;
		}

		/// <summary>
		/// Uses the first EquipmentRefinePropertyCfg in Id order whose EquipType matches. It
		/// returns that record's nonzero property types in slot order, or an empty list when
		/// nothing matches.
		/// </summary>
		public static List<int> GetPropTypesByEquipmentType(int type)
		{
			var equipConfig = GetConfig<EquipmentRefinePropertyCfg>();
			
			for(int i = 0; i < equipConfig.Count;i ++)
			{
				var cfg = (EquipmentRefinePropertyCfg)equipConfig[i];

				if (cfg.EquipType == type)
				{
					// Seven slots at most, one per PropertyType field. A zero marks an empty slot
					// and is left out.
					List<int> list = new List<int>(7);
					if (cfg.PropertyType1 != 0)
						list.Add((int)cfg.PropertyType1);
					if (cfg.PropertyType2 != 0)
						list.Add((int)cfg.PropertyType2);
					if (cfg.PropertyType3 != 0)
						list.Add((int)cfg.PropertyType3);
					if (cfg.PropertyType4 != 0)
						list.Add((int)cfg.PropertyType4);
					if (cfg.PropertyType5 != 0)
						list.Add((int)cfg.PropertyType5);
					if (cfg.PropertyType6 != 0)
						list.Add((int)cfg.PropertyType6);
					if (cfg.PropertyType7 != 0)
						list.Add((int)cfg.PropertyType7);
					return list;
				}

			}
			return new List<int>();
		}

		/// <summary>
		/// Linear scan in Id order that returns the first record matching both property type and
		/// quality, or null when none does. Every record in the table gets parsed on the way,
		/// through GetConfig.
		/// </summary>
		public static EquipmentRefineValueCfg GetCfgByTypeAndQuality(int type, int quality)
		{			
			var equipConfig = GetConfig<EquipmentRefineValueCfg>();
			
			for(int i = 0; i < equipConfig.Count;i ++)
			{
				var cfg = (EquipmentRefineValueCfg)equipConfig[i];
				
				if (cfg.PropertyType == type && cfg.PropertyQuality == quality)
				{
					return cfg;
				}
				
			}

		  	return null; // use is null
		}

		public static int GetSkillDisplayId(int show_type, int animation_id)
		{
			// animation_id is used as the record Id. The result is -1 when there is no such record
			// or it has no entry for show_type.
			SkillShowTypeToDisplayMapCfg cfg = MELVERIX.CfgManager.GetConfigById<SkillShowTypeToDisplayMapCfg>(animation_id);

			int skillDisplayId = -1;
			
			if (cfg != null && cfg.SkillShowTypeToDisplayIdDic.ContainsKey(show_type))
			{
				skillDisplayId = cfg.SkillShowTypeToDisplayIdDic[show_type];
			}
			return skillDisplayId;
		}

		public static FaceCfg Face_GetFaceModel(int faceId, int actorModelId)
		{
			// Model ids above 10 are folded to their last digit. 10 itself stays 10.
			if (actorModelId > 10) 
			{
                actorModelId %= 10;
			}

			// Key is model times 100 plus face. Example: actorModelId 12, faceId 5 folds to 2,
			// giving Id 205.
			FaceCfg cfg = GetConfigById<FaceCfg>(actorModelId * 100 + faceId);
			return cfg;
		}

        /// <summary>
        /// Cached MiscCfg row with Id 220000, looked up on the first call only.
        /// </summary>
        static MiscCfg _miscFindPathSpeed = null;
        public static float GetMiscFindPathSpeed()
        {
            if (_miscFindPathSpeed == null)
                _miscFindPathSpeed = GetConfigById<MiscCfg>(220000);
            // The row must exist and Para1 must hold a float. The cached string is parsed again on
            // each call.
            return float.Parse(_miscFindPathSpeed.Para1);
        }

		public static NpcLocationCfg GetNpcLocationCfgByNpcId(int npcId)
		{
			// Linear scan in Id order for the first location whose NpcId matches. Returns null
			// when none matches. GetConfig parses every location record first.
			IList<CfgBase> cfgBaseList = GetConfig<NpcLocationCfg>();
			for(int i = 0; i < cfgBaseList.Count; ++ i)
			{
				NpcLocationCfg cfg = (NpcLocationCfg)cfgBaseList[i];
				
				if (cfg.NpcId == npcId)
				{
					return cfg;
				}
			}
			return null;
		}

        /// <summary>
        /// Parses a record at most once. A null record or one already parsed is left alone.
        /// </summary>
        public static void ParseCfgBase(CfgBase cfg)
        {
            if(cfg != null && !cfg.HasParsed)
            {
                // The flag is set before ParseSelfClass runs, so a nested call on the same record
                // returns at once. A record whose parse throws stays marked as parsed and is not
                // retried.
                cfg.HasParsed = true;
                cfg.ParseSelfClass();
            }
        }
		#endregion
	}
}
