/*
 * Defines a single class of public string keys, each made of a table-like name and a column-like
 * name joined by one underscore and wrapped in two underscores at each end. The class has no
 * methods and no instance state. Every member is a static readonly field, set once when the type
 * is initialized and read elsewhere by its field name. The fields follow no particular order, and
 * each field name is the key's inner text in upper case.
 */
namespace MELVERIX
{
    /// <summary>
    /// The class is not static, so `new LangConfig()` compiles, but the instance would carry
    /// nothing; every value is reached through the type name, as in `LangConfig.MAP_NAME`.
    /// </summary>
    public class LangConfig
    {
        /// <summary>
        /// These are static readonly rather than const, so callers read the value from this field
        /// at run time instead of having it copied into their own compiled code. A changed string
        /// therefore reaches referencing assemblies without recompiling them. Worked example:
        /// "__HuntLibDesc_Desc__" minus its outer underscores is "HuntLibDesc_Desc", which
        /// upper-cased gives HUNTLIBDESC_DESC.
        /// </summary>
        public static readonly string HUNTLIBDESC_DESC = "__HuntLibDesc_Desc__";
        /// <summary>
        /// Question_Answer comes in four numbered keys, 1 through 4, and they are scattered through
        /// the class rather than grouped. A search by prefix finds all of them.
        /// </summary>
        public static readonly string QUESTION_ANSWER4 = "__Question_Answer4__";
        /// <summary>
        /// This key and ACTIVITYSUMMARY_ACTIVITYDESC differ only by the trailing digit. If one were
        /// edited into the other, two fields would hold the same string and nothing at compile time
        /// would flag it.
        /// </summary>
        public static readonly string ACTIVITYSUMMARY_ACTIVITYDESC1 = "__ActivitySummary_ActivityDesc1__";
        public static readonly string MONSTERDESC_NAME = "__MonsterDesc_Name__";
        public static readonly string CUMULATIVELOGIN_NAME = "__CumulativeLogin_Name__";
        public static readonly string MAGICLOOP_NAME = "__MagicLoop_Name__";
        public static readonly string AUXILIARYPET_DESC = "__AuxiliaryPet_Desc__";
        public static readonly string GEM_DESC = "__Gem_Desc__";
        public static readonly string FASHION_ABSTRACT = "__Fashion_Abstract__";
        public static readonly string WING_NAME = "__Wing_Name__";
        public static readonly string NOTICE_CONTENT = "__Notice_Content__";
        public static readonly string BEAST_NAME = "__Beast_Name__";
        public static readonly string GUILDACTIVITY_OPENTIME = "__GuildActivity_OpenTime__";
        public static readonly string SNOWMAN_SNOWMANNAME = "__SnowMan_SnowmanName__";
        public static readonly string GUILDTASKDESC_DESC = "__GuildTaskDesc_Desc__";
        /// <summary>
        /// Neither Material nor SkillBook has a Para1 key in this class, so the numbering starts at
        /// 2 as it stands. Keep the digit exactly when copying the key.
        /// </summary>
        public static readonly string MATERIAL_PARA2 = "__Material_Para2__";
        public static readonly string POKEDEX_FASHIONNAME = "__Pokedex_FashionName__";
        public static readonly string SKILLBOOK_PARA2 = "__SkillBook_Para2__";
        public static readonly string COMBATDIALOG_NAME = "__CombatDialog_Name__";
        public static readonly string EQUIPMENT_DESC = "__Equipment_Desc__";
        /// <summary>
        /// Table and column parts can themselves be multi-word, as in PokedexRisingStar and
        /// RisingWeight. The single underscore inside the string is the only split point, which the
        /// field name keeps.
        /// </summary>
        public static readonly string POKEDEXRISINGSTAR_RISINGWEIGHT = "__PokedexRisingStar_RisingWeight__";
        public static readonly string ACTIVITY_NAME = "__Activity_Name__";
        public static readonly string NPC_TITLE = "__Npc_Title__";
        public static readonly string BUFF_NAME = "__Buff_Name__";
        public static readonly string ACTIVITYSUMMARY_ACTIVITYDESC = "__ActivitySummary_ActivityDesc__";
        public static readonly string PASSIVESKILL_NAME = "__PassiveSkill_Name__";
        public static readonly string COMBATITEM_NAME = "__CombatItem_Name__";
        /// <summary>
        /// MISC_DESC1 sits beside MISC_DESC, which appears later. The same base-plus-digit pattern
        /// appears for PetFeature, with Desc and Desc2.
        /// </summary>
        public static readonly string MISC_DESC1 = "__Misc_Desc1__";
        public static readonly string SIGNETDESC_DESC = "__SignetDesc_Desc__";
        public static readonly string NPC_PROLOGUE = "__Npc_Prologue__";
        public static readonly string TRANSFORMATION_DESC = "__Transformation_Desc__";
        public static readonly string ACHIEVEMENT_DESC = "__Achievement_Desc__";
        public static readonly string MONSTERDESC_DESCRIBE = "__MonsterDesc_Describe__";
        public static readonly string BEAST_DIALOGFRONT = "__Beast_DialogFront__";
        public static readonly string MOUNT_NAME = "__Mount_Name__";
        public static readonly string CHAPTER_NAME = "__Chapter_Name__";
        /// <summary>
        /// EternalTower has one condition key per star level, 1, 2 and 3, and they appear out of
        /// numeric order here. The star number is embedded inside the column part, before
        /// "ConditionDesc", not at the end.
        /// </summary>
        public static readonly string ETERNALTOWER_STAR2CONDITIONDESC = "__EternalTower_Star2ConditionDesc__";
        public static readonly string BEAST_DIALOGSEAL = "__Beast_DialogSeal__";
        public static readonly string POKEDEX_NAME = "__Pokedex_Name__";
        public static readonly string PETDESC_NAME = "__PetDesc_Name__";
        public static readonly string EQUIPMENTTOTALSTAR_DESC = "__EquipmentTotalStar_Desc__";
        public static readonly string BEAST_DIALOGALL = "__Beast_DialogAll__";
        public static readonly string GEM_DETAIL = "__Gem_Detail__";
        public static readonly string ETERNALTOWER_STAR3CONDITIONDESC = "__EternalTower_Star3ConditionDesc__";
        public static readonly string MAIL_BODY = "__Mail_Body__";
        public static readonly string MATERIAL_NAME = "__Material_Name__";
        public static readonly string PASSIVESKILL_DESC = "__PassiveSkill_Desc__";
        public static readonly string QUESTION_ANSWER1 = "__Question_Answer1__";
        /// <summary>
        /// ProTalentName2 is declared before ProTalentName1. Declaration order carries no meaning,
        /// because each field is an independent initializer.
        /// </summary>
        public static readonly string PROFESSION_PROTALENTNAME2 = "__Profession_ProTalentName2__";
        public static readonly string ACTIVITYSUMMARY_OPENDESC = "__ActivitySummary_OpenDesc__";
        public static readonly string DAILYTASK_DESC = "__DailyTask_Desc__";
        public static readonly string COMBATITEM_DESC = "__CombatItem_Desc__";
        public static readonly string MAIL_TITLE = "__Mail_Title__";
        public static readonly string QUESTION_QUESTION = "__Question_Question__";
        public static readonly string LVUPACTIVE_TITLE = "__LvUpActive_Title__";
        public static readonly string SKILL_NAME = "__Skill_Name__";
        public static readonly string DIALOGUE_TEXT = "__Dialogue_Text__";
        public static readonly string EQUIPMENTREFINEVALUE_NAME = "__EquipmentRefineValue_Name__";
        public static readonly string PERSONALZONESKIN_NAME = "__PersonalZoneSkin_Name__";
        public static readonly string CHATCHANNEL_NAME = "__ChatChannel_Name__";
        public static readonly string PETSPIRITDESC_DESC = "__PetSpiritDesc_Desc__";
        public static readonly string EQUIPMENT_GEMDESC = "__Equipment_GemDesc__";
        /// <summary>
        /// TitleStyle has four keys in this class: ActivationDesc, Words, AssemblyDesc and Desc2.
        /// All of them share the "__TitleStyle_" prefix.
        /// </summary>
        public static readonly string TITLESTYLE_ACTIVATIONDESC = "__TitleStyle_ActivationDesc__";
        public static readonly string GUILDACTIVITY_OPENCONDITION = "__GuildActivity_OpenCondition__";
        public static readonly string CHATQUICKOPTION_NAME = "__ChatQuickOption_Name__";
        public static readonly string ETERNALTOWER_STAR1CONDITIONDESC = "__EternalTower_Star1ConditionDesc__";
        public static readonly string PETTARGET_TARGETDESC = "__PetTarget_TargetDesc__";
        public static readonly string SIGNETDESC_TITLE = "__SignetDesc_Title__";
        public static readonly string MONSTERNIAN_NAME = "__MonsterNian_Name__";
        public static readonly string MARRYGIFT_NAME = "__MarryGift_Name__";
        public static readonly string SEVENTARGET_TARGETDESC = "__SevenTarget_TargetDesc__";
        public static readonly string TREASUREEVENT_DESC = "__TreasureEvent_Desc__";
        public static readonly string MAP_NAME = "__Map_Name__";
        public static readonly string TASK_GOAL = "__Task_Goal__";
        public static readonly string PETFEATURE_DESC = "__PetFeature_Desc__";
        public static readonly string RECHARGEACTIVITY_NAME = "__RechargeActivity_Name__";
        public static readonly string NEWBIEGUIDEDETAIL_DIALOGUE = "__NewbieGuideDetail_Dialogue__";
        /// <summary>
        /// RelationScore has two keys, LvlDesc here and PassiveskillDesc later. The abbreviation
        /// "Lvl" is part of the key text and must stay as written.
        /// </summary>
        public static readonly string RELATIONSCORE_LVLDESC = "__RelationScore_LvlDesc__";
        public static readonly string SIGNETMAIN_DESC = "__SignetMain_Desc__";
        public static readonly string HELP_CONTENT = "__Help_Content__";
        public static readonly string STRENGTHEN_DESC = "__Strengthen_Desc__";
        public static readonly string GUILDDONATION_ITEMNAME = "__GuildDonation_ItemName__";
        public static readonly string HUNTLIBDESC_GOAL = "__HuntLibDesc_Goal__";
        public static readonly string CHATQUICKOPTION_DESC = "__ChatQuickOption_Desc__";
        public static readonly string GUILDACTIVITY_DESC = "__GuildActivity_Desc__";
        public static readonly string MISC_DESC = "__Misc_Desc__";
        public static readonly string SHORTCUT_DESC = "__Shortcut_Desc__";
        public static readonly string NEWFUNCTIONREMIND_DESC = "__NewFunctionRemind_Desc__";
        public static readonly string QUESTION_ANSWER2 = "__Question_Answer2__";
        public static readonly string COMBATITEM_SUBTITLE = "__CombatItem_Subtitle__";
        public static readonly string PROFESSION_BGDESC = "__Profession_BgDesc__";
        public static readonly string TRADESELECT_NAME = "__TradeSelect_Name__";
        public static readonly string PROFESSION_PROTALENTNAME1 = "__Profession_ProTalentName1__";
        public static readonly string STRENGTHEN_TYPE = "__Strengthen_Type__";
        public static readonly string ACTIVITYSUMMARY_NOOPENDESC = "__ActivitySummary_NoOpenDesc__";
        public static readonly string PETFEATURE_NAME = "__PetFeature_Name__";
        public static readonly string EXPRESSION_DESC = "__Expression_Desc__";
        public static readonly string MARRY_NAME = "__Marry_Name__";
        public static readonly string BEAST_DIALOGBACK = "__Beast_DialogBack__";
        /// <summary>
        /// The string spells "Passiveskill" with a lower-case s, unlike the camel-cased columns
        /// elsewhere. Because the upper-case field name hides such casing, take the string verbatim
        /// rather than rebuilding it from the field name.
        /// </summary>
        public static readonly string RELATIONSCORE_PASSIVESKILLDESC = "__RelationScore_PassiveskillDesc__";
        public static readonly string ACTIVITY_OPENTIMEDESC = "__Activity_OpenTimeDesc__";
        public static readonly string EQUIPMENT_NAME = "__Equipment_Name__";
        public static readonly string SKILLBOOK_SHORTNAME = "__SkillBook_ShortName__";
        public static readonly string TITLESTYLE_WORDS = "__TitleStyle_Words__";
        public static readonly string CAMPFIRE_NAME = "__CampFire_Name__";
        public static readonly string GUILDSCIENCE_NAME = "__GuildScience_Name__";
        public static readonly string TASK_NAME = "__Task_Name__";
        /// <summary>
        /// "ShrtcurDesc" is spelled exactly as the key is written. Correcting the spelling in the
        /// string would change the key's value, while the field name would still read the same.
        /// </summary>
        public static readonly string DAILYTASK_SHRTCURDESC = "__DailyTask_ShrtcurDesc__";
        public static readonly string TITLESTYLE_ASSEMBLYDESC = "__TitleStyle_AssemblyDesc__";
        public static readonly string MAIL_SENDER = "__Mail_Sender__";
        public static readonly string MATERIAL_DESC = "__Material_Desc__";
        /// <summary>
        /// HuntLibDesc has three keys in this class, Name, Desc and Goal, at separate places.
        /// GuildTaskDesc follows the same trio with Goal and Title plus Desc.
        /// </summary>
        public static readonly string HUNTLIBDESC_NAME = "__HuntLibDesc_Name__";
        public static readonly string TITLESTYLE_DESC2 = "__TitleStyle_Desc2__";
        public static readonly string POKEDEX_NEWFEATUREDESC = "__Pokedex_NewFeatureDesc__";
        public static readonly string WING_DESC = "__Wing_Desc__";
        public static readonly string GEM_NAME = "__Gem_Name__";
        public static readonly string SKILL_DESC = "__Skill_Desc__";
        public static readonly string ETERNALTOWERRESOURCE_NAME = "__EternalTowerResource_Name__";
        public static readonly string COMBATDIALOG_TEXT = "__CombatDialog_Text__";
        public static readonly string NPC_NAME = "__Npc_Name__";
        public static readonly string PETTARGET_TARGETNAME = "__PetTarget_TargetName__";
        public static readonly string BEASTMOOD_MOODNAME = "__BeastMood_MoodName__";
        public static readonly string MAPGUARDIAN_NAME = "__MapGuardian_Name__";
        public static readonly string PETFEATURE_DESC2 = "__PetFeature_Desc2__";
        public static readonly string ACTIVITYDETAIL_DESC = "__ActivityDetail_Desc__";
        public static readonly string GUILDTASKDESC_GOAL = "__GuildTaskDesc_Goal__";
        public static readonly string LOADING_DETAIL = "__Loading_Detail__";
        public static readonly string NPCDIALOGUE_TEXT = "__NpcDialogue_Text__";
        /// <summary>
        /// MapGuardian has five keys: Name, ChatName, DemonChatName, HName and DemonName. The
        /// column part alone tells them apart, so each must be kept character for character.
        /// </summary>
        public static readonly string MAPGUARDIAN_CHATNAME = "__MapGuardian_ChatName__";
        public static readonly string MAPGUARDIAN_DEMONCHATNAME = "__MapGuardian_DemonChatName__";
        public static readonly string PROFESSION_CHARDESC = "__Profession_CharDesc__";
        public static readonly string QUESTION_ANSWER3 = "__Question_Answer3__";
        public static readonly string ACHIEVEMENT_NAME = "__Achievement_Name__";
        public static readonly string WILDMONSTER_NAME = "__WildMonster_Name__";
        public static readonly string HELP_NAME = "__Help_Name__";
        public static readonly string MAPGUARDIAN_HNAME = "__MapGuardian_HName__";
        public static readonly string SIGNETMAIN_NAME = "__SignetMain_Name__";
        public static readonly string SKILLBOOK_PARA3 = "__SkillBook_Para3__";
        /// <summary>
        /// Map_NameWithoutLvl is a separate key from Map_Name. Nothing in this class derives one
        /// from the other.
        /// </summary>
        public static readonly string MAP_NAMEWITHOUTLVL = "__Map_NameWithoutLvl__";
        public static readonly string EXPRESSIONBIG_DESC = "__ExpressionBig_Desc__";
        public static readonly string ACTIVITYSUMMARY_NAME = "__ActivitySummary_Name__";
        public static readonly string TREASUREEVENT_TITLE = "__TreasureEvent_Title__";
        /// <summary>
        /// Vip has DescTitle here and Desc later. These are two distinct strings that only share a
        /// prefix.
        /// </summary>
        public static readonly string VIP_DESCTITLE = "__Vip_DescTitle__";
        public static readonly string CHAPTERLEVEL_NAME = "__ChapterLevel_Name__";
        public static readonly string SKILLLVUP_SKILLCOMPARE = "__SkillLvUp_SkillCompare__";
        public static readonly string SKILLBOOK_NAME = "__SkillBook_Name__";
        public static readonly string MONSTERDESC_PROLOGUE = "__MonsterDesc_Prologue__";
        public static readonly string MAPGUARDIAN_DEMONNAME = "__MapGuardian_DemonName__";
        public static readonly string PETSPIRITDESC_NAME = "__PetSpiritDesc_Name__";
        public static readonly string GUILDACTIVITY_NAME = "__GuildActivity_Name__";
        public static readonly string GUILDEVENT_ADDITIONAL = "__GuildEvent_Additional__";
        /// <summary>
        /// A key's column is not always Name or Desc. Here it is Content, as in Notice_Content and
        /// Help_Content.
        /// </summary>
        public static readonly string TAG_CONTENT = "__Tag_Content__";
        public static readonly string BUFF_DESC = "__Buff_Desc__";
        public static readonly string MOUNT_DESC = "__Mount_Desc__";
        public static readonly string TRANSFORMATION_NAME = "__Transformation_Name__";
        public static readonly string GUILDTASKDESC_TITLE = "__GuildTaskDesc_Title__";
        public static readonly string PETDESC_DESC = "__PetDesc_Desc__";
        public static readonly string AUXILIARYPET_NAME = "__AuxiliaryPet_Name__";
        public static readonly string VIP_DESC = "__Vip_Desc__";
        public static readonly string RECHARGE_NAME = "__Recharge_Name__";
        public static readonly string PROFESSION_PRONAME = "__Profession_ProName__";
        public static readonly string BEAST_DESC = "__Beast_Desc__";
        public static readonly string DAILYTASK_NAME = "__DailyTask_Name__";
        public static readonly string GUILDEVENT_DESC = "__GuildEvent_Desc__";
        public static readonly string ACTIVITYSUMMARY_OPENTIMEDESC = "__ActivitySummary_OpenTimeDesc__";
        /// <summary>
        /// This is the last field. A new key would follow the same "__Table_Column__" form with a
        /// matching upper-case field name. Duplicate field names fail to compile, but two fields
        /// holding the same string compile without any warning.
        /// </summary>
        public static readonly string ACTIVITYSUMMARY_OPENMODE = "__ActivitySummary_OpenMode__";
    }
}
