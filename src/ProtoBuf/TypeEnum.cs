/*
 * Declares the enum contracts that go through protobuf-net serialization, covering skill, spend,
 * task, team, trade, title and wedding kinds. Each enum's ProtoContract name equals its C# name.
 * Each member's ProtoEnum Name and Value repeat that member's own identifier and number, so the
 * schema view and the C# view agree. There are no methods and no state. A message that holds one
 * of these types encodes the member's number, so the numbers, not the identifiers, are what both
 * ends must share. Several enums start at 1 instead of 0 or leave gaps in their numbering.
 */
using ProtoBuf;

namespace ProtoBuf
{
	/// <summary>
	/// 标记类型
	/// </summary>
	[ProtoContract(Name=@"SignetType")]
	public enum SignetType
	{
		
		/// <summary>
		/// Numbered from 1 with no zero member, so default(SignetType), the value of a field never
		/// assigned in C#, is 0 and matches none of the three names; Enum.IsDefined returns false
		/// for it.
		/// </summary>
		[ProtoEnum(Name=@"SIGNET_TYPE_FIRE", Value=1)]
		SIGNET_TYPE_FIRE = 1,
		
		[ProtoEnum(Name=@"SIGNET_TYPE_WARTER", Value=2)]
		SIGNET_TYPE_WARTER = 2,
		
		[ProtoEnum(Name=@"SIGNET_TYPE_WIND", Value=3)]
		SIGNET_TYPE_WIND = 3
	}
	
	[ProtoContract(Name=@"SkillEmitPriorityType")]
	public enum SkillEmitPriorityType
	{
		
		/// <summary>
		/// Members are declared from 24 down to 11, but Enum.GetValues sorts by numeric value, so
		/// it lists NORMAL_ATTACK (11) first and SPECIFIC_SKILL (24) last. Numbers 1 to 10 carry no
		/// name here, and because the number is what gets encoded, giving an existing number to a
		/// new member would change how already-encoded values read.
		/// </summary>
		[ProtoEnum(Name=@"SPECIFIC_SKILL", Value=24)]
		SPECIFIC_SKILL = 24,
		
		[ProtoEnum(Name=@"SPECIFIC_SKILL_2", Value=23)]
		SPECIFIC_SKILL_2 = 23,
		
		[ProtoEnum(Name=@"BOSS_CHANGE_STATE", Value=22)]
		BOSS_CHANGE_STATE = 22,
		
		[ProtoEnum(Name=@"ATTACK_AGAIN", Value=21)]
		ATTACK_AGAIN = 21,
		
		[ProtoEnum(Name=@"DOUBLE_ATTACK", Value=20)]
		DOUBLE_ATTACK = 20,
		
		[ProtoEnum(Name=@"FIGHT_BACK", Value=19)]
		FIGHT_BACK = 19,
		
		[ProtoEnum(Name=@"EVENT_ATTACK", Value=18)]
		EVENT_ATTACK = 18,
		
		[ProtoEnum(Name=@"AI_ATTACK_1", Value=17)]
		AI_ATTACK_1 = 17,
		
		[ProtoEnum(Name=@"BEAST_ATTACK", Value=16)]
		BEAST_ATTACK = 16,
		
		[ProtoEnum(Name=@"PLAYER_MANUAL_ITEM", Value=15)]
		PLAYER_MANUAL_ITEM = 15,
		
		[ProtoEnum(Name=@"PLAYER_MANUAL_ATTACK", Value=14)]
		PLAYER_MANUAL_ATTACK = 14,
		
		[ProtoEnum(Name=@"AI_ATTACK_2", Value=13)]
		AI_ATTACK_2 = 13,
		
		[ProtoEnum(Name=@"AI_ATTACK_COMMON", Value=12)]
		AI_ATTACK_COMMON = 12,
		
		[ProtoEnum(Name=@"NORMAL_ATTACK", Value=11)]
		NORMAL_ATTACK = 11
	}
	
	[ProtoContract(Name=@"SkillJudgeType")]
	public enum SkillJudgeType
	{
		
		/// <summary>
		/// The five values are consecutive, not powers of two, so they cannot be combined with a
		/// bitwise OR. For example, SKILL_JUDGE_IGNORE_DODGE | SKILL_JUDGE_IGNORE_IRON_BODY gives 1
		/// | 2 = 3, which reads back as SKILL_JUDGE_IGNORE_CRIT. A field of this type holds one
		/// judgement at a time.
		/// </summary>
		[ProtoEnum(Name=@"SKILL_JUDGE_IGNORE_DODGE", Value=1)]
		SKILL_JUDGE_IGNORE_DODGE = 1,
		
		[ProtoEnum(Name=@"SKILL_JUDGE_IGNORE_IRON_BODY", Value=2)]
		SKILL_JUDGE_IGNORE_IRON_BODY = 2,
		
		[ProtoEnum(Name=@"SKILL_JUDGE_IGNORE_CRIT", Value=3)]
		SKILL_JUDGE_IGNORE_CRIT = 3,
		
		[ProtoEnum(Name=@"SKILL_JUDGE_IGNORE_PARRY", Value=4)]
		SKILL_JUDGE_IGNORE_PARRY = 4,
		
		[ProtoEnum(Name=@"SKILL_JUDGE_CERTAINLY_CRIT", Value=5)]
		SKILL_JUDGE_CERTAINLY_CRIT = 5
	}
	
	[ProtoContract(Name=@"SkillType")]
	public enum SkillType
	{
		
		/// <summary>
		/// SKILL_NORMAL owns 0, so a SkillType that was never set equals SKILL_NORMAL rather than
		/// an undefined value; the other five kinds run 1 to 5 without gaps.
		/// </summary>
		[ProtoEnum(Name=@"SKILL_NORMAL", Value=0)]
		SKILL_NORMAL = 0,
		
		[ProtoEnum(Name=@"SKILL_IMMEDIATE", Value=1)]
		SKILL_IMMEDIATE = 1,
		
		[ProtoEnum(Name=@"SKILL_MULTI_TOLERANCE", Value=2)]
		SKILL_MULTI_TOLERANCE = 2,
		
		[ProtoEnum(Name=@"SKILL_BEAST", Value=3)]
		SKILL_BEAST = 3,
		
		[ProtoEnum(Name=@"SKILL_ADD_HP_OR_REVIVE", Value=4)]
		SKILL_ADD_HP_OR_REVIVE = 4,

        [ProtoEnum(Name = @"SKILL_CONTROL_ENEMY", Value = 5)]
        SKILL_CONTROL_ENEMY = 5
	}
	
	[ProtoContract(Name=@"SpendType")]
	public enum SpendType
	{
		
		/// <summary>
		/// Values jump from 0 to 3 and then to 200000, leaving 1, 2 and 6 to 199999 unnamed.
		/// Protobuf writes enum numbers as varints, so SPEND_FREE through SPEND_RED_DIAMOND each
		/// take one byte on the wire. SPEND_MATERIAL needs three bytes, since 200000 is at least
		/// 2^14 (16384) but below 2^21 (2097152).
		/// </summary>
		[ProtoEnum(Name=@"SPEND_FREE", Value=0)]
		SPEND_FREE = 0,
		
		[ProtoEnum(Name=@"SPEND_GOLD", Value=3)]
		SPEND_GOLD = 3,
		
		[ProtoEnum(Name=@"SPEND_BLUE_DIAMOND", Value=4)]
		SPEND_BLUE_DIAMOND = 4,
		
		[ProtoEnum(Name=@"SPEND_RED_DIAMOND", Value=5)]
		SPEND_RED_DIAMOND = 5,
		
		[ProtoEnum(Name=@"SPEND_MATERIAL", Value=200000)]
		SPEND_MATERIAL = 200000
	}
	
	[ProtoContract(Name=@"TalentType")]
	public enum TalentType
	{
		
		/// <summary>
		/// Only 1 and 2 are named, so the zero default falls outside both talents, as with the
		/// other enums here that start at 1.
		/// </summary>
		[ProtoEnum(Name=@"TALENT1", Value=1)]
		TALENT1 = 1,
		
		[ProtoEnum(Name=@"TALENT2", Value=2)]
		TALENT2 = 2
	}
	
	[ProtoContract(Name=@"TargetType")]
	public enum TargetType
	{
		
		/// <summary>
		/// The two sides take 1 and 2, so a TargetType left at 0 is neither FRIEND nor ENEMY and
		/// must be checked explicitly if it can arrive unset.
		/// </summary>
		[ProtoEnum(Name=@"FRIEND", Value=1)]
		FRIEND = 1,
		
		[ProtoEnum(Name=@"ENEMY", Value=2)]
		ENEMY = 2
	}
	
	[ProtoContract(Name=@"TaskType")]
	public enum TaskType
	{
		
		/// <summary>
		/// TASK_DIALOG owns 0, so an unset task type reads as a dialog task. The numbering runs 0
		/// to 27 but skips 17. Enum.IsDefined(typeof(TaskType), 17) is false, and a cast from 17
		/// yields a value with no name, which a switch over the named members would only reach
		/// through its default branch.
		/// </summary>
		[ProtoEnum(Name=@"TASK_DIALOG", Value=0)]
		TASK_DIALOG = 0,
		
		[ProtoEnum(Name=@"TASK_OPTION_DIALOG", Value=1)]
		TASK_OPTION_DIALOG = 1,
		
		[ProtoEnum(Name=@"TASK_COMBAT", Value=2)]
		TASK_COMBAT = 2,
		
		[ProtoEnum(Name=@"TASK_EQUIP_EQUIPMENT", Value=3)]
		TASK_EQUIP_EQUIPMENT = 3,
		
		[ProtoEnum(Name=@"TASK_HAVE_ITEM", Value=4)]
		TASK_HAVE_ITEM = 4,
		
		[ProtoEnum(Name=@"TASK_WIN_CHAPTER_LEVEL", Value=5)]
		TASK_WIN_CHAPTER_LEVEL = 5,
		
		[ProtoEnum(Name=@"TASK_ENHANCE_EQUIPMENT", Value=6)]
		TASK_ENHANCE_EQUIPMENT = 6,
		
		[ProtoEnum(Name=@"TASK_LIGHT_MAGIC_NODE", Value=7)]
		TASK_LIGHT_MAGIC_NODE = 7,
		
		[ProtoEnum(Name=@"TASK_PET_GO_FRONT", Value=8)]
		TASK_PET_GO_FRONT = 8,
		
		[ProtoEnum(Name=@"TASK_OPEN_SKILL_NODE", Value=9)]
		TASK_OPEN_SKILL_NODE = 9,
		
		[ProtoEnum(Name=@"TASK_ATTEND_MAP_GUARDIAN", Value=10)]
		TASK_ATTEND_MAP_GUARDIAN = 10,
		
		[ProtoEnum(Name=@"TASK_COLLECT_NPC", Value=11)]
		TASK_COLLECT_NPC = 11,
		
		[ProtoEnum(Name=@"TASK_EMBED_GEM", Value=12)]
		TASK_EMBED_GEM = 12,
		
		[ProtoEnum(Name=@"TASK_CHAPTER_STAR", Value=13)]
		TASK_CHAPTER_STAR = 13,
		
		[ProtoEnum(Name=@"TASK_MAP_GUARDIAN_PROGRESS", Value=14)]
		TASK_MAP_GUARDIAN_PROGRESS = 14,
		
		[ProtoEnum(Name=@"TASK_MAP_EXPLORATION", Value=15)]
		TASK_MAP_EXPLORATION = 15,
		
		[ProtoEnum(Name=@"TASK_HUNT", Value=16)]
		TASK_HUNT = 16,
		
		[ProtoEnum(Name=@"TASK_CUT_SCENES", Value=18)]
		TASK_CUT_SCENES = 18,
		
		[ProtoEnum(Name=@"TASK_OPEN_CAPSULE", Value=19)]
		TASK_OPEN_CAPSULE = 19,
		
		[ProtoEnum(Name=@"TASK_PET_GROW", Value=20)]
		TASK_PET_GROW = 20,
		
		[ProtoEnum(Name=@"TASK_EQUIP_SKILL_BOOK", Value=21)]
		TASK_EQUIP_SKILL_BOOK = 21,
		
		[ProtoEnum(Name=@"TASK_BEAST_LEVEL", Value=22)]
		TASK_BEAST_LEVEL = 22,
		
		[ProtoEnum(Name=@"TASK_PLAYER_LEVEL", Value=23)]
		TASK_PLAYER_LEVEL = 23,
		
		[ProtoEnum(Name=@"TASK_LADDER", Value=24)]
		TASK_LADDER = 24,
		
		[ProtoEnum(Name=@"TASK_LEARN_SKILL", Value=25)]
		TASK_LEARN_SKILL = 25,
		
		[ProtoEnum(Name=@"TASK_CLIENT_SIMULATE_COMBAT", Value=26)]
		TASK_CLIENT_SIMULATE_COMBAT = 26,
		
		[ProtoEnum(Name=@"TASK_ETERNAL", Value=27)]
		TASK_ETERNAL = 27
	}
	
	[ProtoContract(Name=@"TeamGuardianOperationType")]
	public enum TeamGuardianOperationType
	{
		
		/// <summary>
		/// Opposite operations sit next to each other: OPEN 1 with CLOSE 2, GET_READY 3 with
		/// CANCEL_PREPARATION 4, and ASSIST 6 with CANCEL_ASSISTANT 7. REFRESH_UI 5 stands alone
		/// between them, and 0 is not an operation.
		/// </summary>
		[ProtoEnum(Name=@"OPEN", Value=1)]
		OPEN = 1,
		
		[ProtoEnum(Name=@"CLOSE", Value=2)]
		CLOSE = 2,
		
		[ProtoEnum(Name=@"GET_READY", Value=3)]
		GET_READY = 3,
		
		[ProtoEnum(Name=@"CANCEL_PREPARATION", Value=4)]
		CANCEL_PREPARATION = 4,
		
		[ProtoEnum(Name=@"REFRESH_UI", Value=5)]
		REFRESH_UI = 5,
		
		[ProtoEnum(Name=@"ASSIST", Value=6)]
		ASSIST = 6,
		
		[ProtoEnum(Name=@"CANCEL_ASSISTANT", Value=7)]
		CANCEL_ASSISTANT = 7
	}
	
	[ProtoContract(Name=@"TeamGuardianStateType")]
	public enum TeamGuardianStateType
	{
		
		[ProtoEnum(Name=@"READY", Value=1)]
		READY = 1,
		
		[ProtoEnum(Name=@"NOT_READY_OR_ASSISTANT", Value=2)]
		NOT_READY_OR_ASSISTANT = 2,
		
		[ProtoEnum(Name=@"NOT_ENOUGH_KEYS", Value=3)]
		NOT_ENOUGH_KEYS = 3,
		
		[ProtoEnum(Name=@"NOT_OPEN_GUARDIAN", Value=4)]
		NOT_OPEN_GUARDIAN = 4,
		
		[ProtoEnum(Name=@"OFFLINE", Value=5)]
		OFFLINE = 5,
		
		[ProtoEnum(Name=@"ASSISTED", Value=6)]
		ASSISTED = 6,
		
		[ProtoEnum(Name=@"MONSTER_NIAN_MAP_NOT", Value=7)]
		MONSTER_NIAN_MAP_NOT = 7
	}
	
	[ProtoContract(Name=@"TeamLeaderOperateType")]
	public enum TeamLeaderOperateType
	{
		
		/// <summary>
		/// The single member takes 1 and leaves 0 unnamed, so further operations can take 2 onward
		/// without changing how ENTER_SCENE is encoded.
		/// </summary>
		[ProtoEnum(Name=@"ENTER_SCENE", Value=1)]
		ENTER_SCENE = 1
	}
	
	[ProtoContract(Name=@"TeamMatchConditionType")]
	public enum TeamMatchConditionType
	{
		[ProtoEnum(Name = @"TEAM_MATCH_MAP_GUARDIAN", Value = 1)]
		TEAM_MATCH_MAP_GUARDIAN = 1,
		[ProtoEnum(Name = @"TEAM_MATCH_HUNT", Value = 2)]
		TEAM_MATCH_HUNT = 2
	}
	
	[ProtoContract(Name=@"TeamMatchResultType")]
	public enum TeamMatchResultType
	{
		
		/// <summary>
		/// Result codes start at 1, so a zero result is neither success nor a named failure. A
		/// success test therefore has to compare with TEAM_MATCH_RESULT_OK rather than with 0.
		/// </summary>
		[ProtoEnum(Name=@"TEAM_MATCH_RESULT_OK", Value=1)]
		TEAM_MATCH_RESULT_OK = 1,
		
		[ProtoEnum(Name=@"TEAM_MATCH_RESULT_TIME_OUT", Value=2)]
		TEAM_MATCH_RESULT_TIME_OUT = 2,
		
		[ProtoEnum(Name=@"TEAM_MATCH_RESULT_FAILED", Value=3)]
		TEAM_MATCH_RESULT_FAILED = 3
	}
	
	[ProtoContract(Name=@"TimeLimitActivityType")]
	public enum TimeLimitActivityType
	{
		/// <summary>
		/// The ten activities are numbered 1 to 10 without gaps, so 11 is the next unused number
		/// and 0 names no activity.
		/// </summary>
		[ProtoEnum(Name = @"TIME_LIMIT_ACTIVITY_CITY_RUIN", Value = 1)]
		TIME_LIMIT_ACTIVITY_CITY_RUIN = 1,
		[ProtoEnum(Name = @"TIME_LIMIT_ACTIVITY_REAL_PVP", Value = 2)]
		TIME_LIMIT_ACTIVITY_REAL_PVP = 2,
		[ProtoEnum(Name = @"TIME_LIMIT_ACTIVITY_VIRTUAL_BATTLE", Value = 3)]
		TIME_LIMIT_ACTIVITY_VIRTUAL_BATTLE = 3,
		[ProtoEnum(Name = @"TIME_LIMIT_ACTIVITY_FALLEN_WELFARE", Value = 4)]
		TIME_LIMIT_ACTIVITY_FALLEN_WELFARE = 4,
		[ProtoEnum(Name = @"TIME_LIMIT_ACTIVITY_RARE_MONSTER", Value = 5)]
		TIME_LIMIT_ACTIVITY_RARE_MONSTER = 5,
		[ProtoEnum(Name = @"TIME_LIMIT_ACTIVITY_ADVANCED_PVP", Value = 6)]
		TIME_LIMIT_ACTIVITY_ADVANCED_PVP = 6,
		[ProtoEnum(Name = @"TIME_LIMIT_ACTIVITY_WORLD_BOSS", Value = 7)]
		TIME_LIMIT_ACTIVITY_WORLD_BOSS = 7,
		[ProtoEnum(Name = @"TIME_LIMIT_ACTIVITY_GUILD_FIGHT", Value = 8)]
		TIME_LIMIT_ACTIVITY_GUILD_FIGHT = 8,
		[ProtoEnum(Name = @"TIME_LIMIT_ACTIVITY_SNOW_MAN", Value = 9)]
		TIME_LIMIT_ACTIVITY_SNOW_MAN = 9,
		[ProtoEnum(Name = @"TIME_LIMIT_ACTIVITY_MONSTER_NIAN", Value = 10)]
		TIME_LIMIT_ACTIVITY_MONSTER_NIAN = 10
	}
	
	[ProtoContract(Name=@"TitleType")]
	public enum TitleType
	{
		
		/// <summary>
		/// Numbers 9, 10 and 17 to 21 are skipped, so the 18 members span 1 to 25. Casting any
		/// skipped number gives a TitleType that Enum.IsDefined rejects.
		/// </summary>
		[ProtoEnum(Name=@"TITLETYPE_ARENA", Value=1)]
		TITLETYPE_ARENA = 1,
		
		[ProtoEnum(Name=@"TITLETYPE_MAN_CHARM", Value=2)]
		TITLETYPE_MAN_CHARM = 2,
		
		[ProtoEnum(Name=@"TITLETYPE_WOMEN_CHARM", Value=3)]
		TITLETYPE_WOMEN_CHARM = 3,
		
		[ProtoEnum(Name=@"TITLETYPE_ADVANCE_PVP", Value=4)]
		TITLETYPE_ADVANCE_PVP = 4,
		
		[ProtoEnum(Name=@"TITLETYPE_SOLDIER_LV", Value=5)]
		TITLETYPE_SOLDIER_LV = 5,
		
		[ProtoEnum(Name=@"TITLETYPE_ASSASSIN_LV", Value=6)]
		TITLETYPE_ASSASSIN_LV = 6,
		
		[ProtoEnum(Name=@"TITLETYPE_BRCHER_LV", Value=7)]
		TITLETYPE_BRCHER_LV = 7,
		
		[ProtoEnum(Name=@"TITLETYPE_MASTER_LV", Value=8)]
		TITLETYPE_MASTER_LV = 8,
		
		[ProtoEnum(Name=@"TITLETYPE_ACHIEVEMENT", Value=11)]
		TITLETYPE_ACHIEVEMENT = 11,
		
		[ProtoEnum(Name=@"TITLETYPE_ITEM_GET", Value=12)]
		TITLETYPE_ITEM_GET = 12,
		
		[ProtoEnum(Name=@"TITLETYPE_TASK_GET", Value=13)]
		TITLETYPE_TASK_GET = 13,
		
		[ProtoEnum(Name=@"TITLETYPE_FALLEN_BOX", Value=14)]
		TITLETYPE_FALLEN_BOX = 14,
		
		[ProtoEnum(Name=@"TITLETYPE_ASSISDENT_GUARDIAN", Value=15)]
		TITLETYPE_ASSISDENT_GUARDIAN = 15,
		
		[ProtoEnum(Name=@"TITLETYPE_SNOW_GET", Value=16)]
		TITLETYPE_SNOW_GET = 16,
		
		[ProtoEnum(Name=@"TITLETYPE_VIP_GET", Value=22)]
		TITLETYPE_VIP_GET = 22,
		
		[ProtoEnum(Name=@"TITLETYPE_COMBAT_VALUE", Value=23)]
		TITLETYPE_COMBAT_VALUE = 23,
		
		[ProtoEnum(Name=@"TITLETYPE_MARRY_VALUE", Value=24)]
		TITLETYPE_MARRY_VALUE = 24,
		
		[ProtoEnum(Name=@"TITLETYPE_MOUNT_VALUE", Value=25)]
		TITLETYPE_MOUNT_VALUE = 25
	}
	
	[ProtoContract(Name=@"TradeItemSortPropertyType")]
	public enum TradeItemSortPropertyType
	{
		
		/// <summary>
		/// The sort field and the sort direction are separate enums and are sent as a pair.
		/// TRADE_ITEM_NONE asks for no sort on that field.
		/// </summary>
		[ProtoEnum(Name=@"TRADE_ITEM_NONE", Value=0)]
		TRADE_ITEM_NONE = 0,

		[ProtoEnum(Name=@"TRADE_ITEM_PROPERTY1", Value=1)]
		TRADE_ITEM_PROPERTY1 = 1,
		
		[ProtoEnum(Name=@"TRADE_ITEM_PROPERTY2", Value=2)]
		TRADE_ITEM_PROPERTY2 = 2,
		
		[ProtoEnum(Name=@"TRADE_ITEM_UNIT_PRICE", Value=3)]
		TRADE_ITEM_UNIT_PRICE = 3,
		
		[ProtoEnum(Name=@"TRADE_ITEM_PUBLISH_TIME", Value=4)]
		TRADE_ITEM_PUBLISH_TIME = 4
	}
	
	[ProtoContract(Name=@"TradeItemSortType")]
	public enum TradeItemSortType
	{
		
		/// <summary>
		/// Unlike the sort field enum above, this one has no zero member. A direction left at its
		/// default of 0 is neither TRADE_ITEM_ASC nor TRADE_ITEM_DESC.
		/// </summary>
		[ProtoEnum(Name=@"TRADE_ITEM_ASC", Value=1)]
		TRADE_ITEM_ASC = 1,
		
		[ProtoEnum(Name=@"TRADE_ITEM_DESC", Value=2)]
		TRADE_ITEM_DESC = 2
	}
	
	[ProtoContract(Name=@"TradeItemStatus")]
	public enum TradeItemStatus
	{
		
		/// <summary>
		/// TRADE_ITEM_SELLING is 0 and therefore the default status of an unset field. Number 2 is
		/// skipped between TRADE_ITEM_TAKEN_DOWN (1) and TRADE_ITEM_SOLD (3).
		/// </summary>
		[ProtoEnum(Name=@"TRADE_ITEM_SELLING", Value=0)]
		TRADE_ITEM_SELLING = 0,
		
		[ProtoEnum(Name=@"TRADE_ITEM_TAKEN_DOWN", Value=1)]
		TRADE_ITEM_TAKEN_DOWN = 1,
		
		[ProtoEnum(Name=@"TRADE_ITEM_SOLD", Value=3)]
		TRADE_ITEM_SOLD = 3,
		
		[ProtoEnum(Name=@"TRADE_ITEM_SUCCESS", Value=4)]
		TRADE_ITEM_SUCCESS = 4
	}
	
	[ProtoContract(Name=@"TradeItemType")]
	public enum TradeItemType
	{
		
		[ProtoEnum(Name=@"TRADE_ITEM_PET", Value=1)]
		TRADE_ITEM_PET = 1,
		
		[ProtoEnum(Name=@"TRADE_ITEM_PET_SPIRIT", Value=2)]
		TRADE_ITEM_PET_SPIRIT = 2,
		
		[ProtoEnum(Name=@"TRADE_ITEM_MATERIAL", Value=3)]
		TRADE_ITEM_MATERIAL = 3,
		
		[ProtoEnum(Name=@"TRADE_ITEM_SIGNET", Value=4)]
		TRADE_ITEM_SIGNET = 4
	}
	
	[ProtoContract(Name=@"TreasureMapEventType")]
	public enum TreasureMapEventType
	{
		
		[ProtoEnum(Name=@"TREASURE_MAP_EVENT_DIRECT_REWARD", Value=1)]
		TREASURE_MAP_EVENT_DIRECT_REWARD = 1,
		
		[ProtoEnum(Name=@"TREASURE_MAP_EVENT_NORMAL_COMBAT", Value=2)]
		TREASURE_MAP_EVENT_NORMAL_COMBAT = 2,
		
		[ProtoEnum(Name=@"TREASURE_MAP_EVENT_ROBBER_COMBAT", Value=3)]
		TREASURE_MAP_EVENT_ROBBER_COMBAT = 3,
		
		[ProtoEnum(Name=@"TREASURE_MAP_EVENT_CHALLENGE_MYSELF", Value=4)]
		TREASURE_MAP_EVENT_CHALLENGE_MYSELF = 4
	}

    [ProtoContract(Name = @"VirtualGiftType")]
    public enum VirtualGiftType
    {

        /// <summary>
        /// Member names keep the type name as a mixed-case prefix, and each ProtoEnum Name repeats
        /// them exactly. Enum.Parse without ignoreCase therefore succeeds only on that exact
        /// casing, for example "VirtualGiftType_firstWin" but not "VirtualGiftType_FirstWin".
        /// </summary>
        [ProtoEnum(Name = @"VirtualGiftType_firstWin", Value = 1)]
        VirtualGiftType_firstWin = 1,

        [ProtoEnum(Name = @"VirtualGiftType_ContinueWin", Value = 2)]
        VirtualGiftType_ContinueWin = 2,

        [ProtoEnum(Name = @"VirtualGiftType_allBattle", Value = 3)]
        VirtualGiftType_allBattle = 3
    }
	
	[ProtoContract(Name=@"VirtualNoMatchResonType")]
	public enum VirtualNoMatchResonType
	{
		
		/// <summary>
		/// OK owns 0, so default(VirtualNoMatchResonType), and with it any field of this type never
		/// assigned in C#, means OK. The seven reasons for no match run 1 to 7.
		/// </summary>
		[ProtoEnum(Name=@"OK", Value=0)]
		OK = 0,
		
		[ProtoEnum(Name=@"TEAM_HAS_NO_READY", Value=1)]
		TEAM_HAS_NO_READY = 1,
		
		[ProtoEnum(Name=@"TEAM_LEVEL_NOT_ENOUGH", Value=2)]
		TEAM_LEVEL_NOT_ENOUGH = 2,
		
		[ProtoEnum(Name=@"TEAM_HAS_NO_TIMES", Value=3)]
		TEAM_HAS_NO_TIMES = 3,
		
		[ProtoEnum(Name=@"PLAYER_LEVLE_NOT_ENOUGH", Value=4)]
		PLAYER_LEVLE_NOT_ENOUGH = 4,
		
		[ProtoEnum(Name=@"PLAYER_HAS_NO_TIMES", Value=5)]
		PLAYER_HAS_NO_TIMES = 5,
		
		[ProtoEnum(Name=@"ACTIVE_NO_OPEN", Value=6)]
		ACTIVE_NO_OPEN = 6,
		
		[ProtoEnum(Name=@"TEAM_MEMBER_OFFLINE", Value=7)]
		TEAM_MEMBER_OFFLINE = 7
	}
	
	[ProtoContract(Name=@"WatchCombatType")]
	public enum WatchCombatType
	{
		
		[ProtoEnum(Name=@"WATCH_ADVANCED_COMBAT", Value=1)]
		WATCH_ADVANCED_COMBAT = 1,
		
		[ProtoEnum(Name=@"WATCH_NORMAL_COMBAT", Value=2)]
		WATCH_NORMAL_COMBAT = 2
	}
	
	[ProtoContract(Name=@"WeddingProcess")]
	public enum WeddingProcess
	{
		
		/// <summary>
		/// The four stages take 1 to 4 in declaration order, so comparing their numbers follows the
		/// order WEDDING_READY, WEDDING_GOING, WEDDING_ENDING, WEDDING_END; 0 is not a stage.
		/// </summary>
		[ProtoEnum(Name=@"WEDDING_READY", Value=1)]
		WEDDING_READY = 1,
		
		[ProtoEnum(Name=@"WEDDING_GOING", Value=2)]
		WEDDING_GOING = 2,
		
		[ProtoEnum(Name=@"WEDDING_ENDING", Value=3)]
		WEDDING_ENDING = 3,
		
		[ProtoEnum(Name=@"WEDDING_END", Value=4)]
		WEDDING_END = 4
	}
	
	[ProtoContract(Name=@"WildMonsterType")]
	public enum WildMonsterType
	{
		
		/// <summary>
		/// The two members are 1 and 2 and leave 0 unnamed, so a WildMonsterType read before
		/// assignment matches neither.
		/// </summary>
		[ProtoEnum(Name=@"WM_T_LIGHT_RECOVER", Value=1)]
		WM_T_LIGHT_RECOVER = 1,
		
		[ProtoEnum(Name=@"WM_T_LIGHT_NO_RECOVER", Value=2)]
		WM_T_LIGHT_NO_RECOVER = 2
	}
}
