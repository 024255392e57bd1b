/*
 * Declares int-backed enums that protobuf-net maps to protocol buffer enum types, naming the
 * numeric codes that messages carry. Each enum has a ProtoContract whose Name equals the C# type
 * name. Each member has a ProtoEnum whose Name and Value repeat the member's identifier and
 * constant, so the C# view and the schema view agree member by member. On the wire only the number
 * travels, encoded as a varint, so the numbers form the contract with any peer that reads or
 * writes these messages. The file holds no logic or state; renumbering a member changes what an
 * existing peer decodes.
 */
namespace ProtoBuf
{
	/// <summary>
	/// EventSkillType names only the value 1. Its C# default of 0 matches no member, so
	/// Enum.IsDefined returns false for a variable of this type that was never assigned.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EventSkillType")]
	public enum EventSkillType
	{
		
		/// <summary>
		/// Like every member in this file, the attribute Value equals the C# constant and the
		/// attribute Name equals the identifier. Change both together so the schema and the code
		/// keep meaning the same number.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"STUN", Value=1)]
		STUN = 1
	}
	
	/// <summary>
	/// GuardianDifficulty numbers its three members 0 through 2 without gaps. Its C# default value
	/// is therefore a named member rather than an unnamed 0.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"GuardianDifficulty")]
	public enum GuardianDifficulty
	{
		
		/// <summary>
		/// This member is 0, the value a variable of this type holds before anything is assigned to
		/// it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"COMMEN_DIFFICULTY", Value=0)]
		COMMEN_DIFFICULTY = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"HARD_DIFFICULTY", Value=1)]
		HARD_DIFFICULTY = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ENHANCE_DIFFICULTY", Value=2)]
		ENHANCE_DIFFICULTY = 2
	}
	
	/// <summary>
	/// GemQuality starts at 2 and ends at 5. Values 0 and 1 are unnamed, so its four qualities span
	/// 2 through 5, not 0 through 3. A number read from a message that falls outside that range
	/// converts to the type but has no member.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"GemQuality")]
	public enum GemQuality
	{
		
		/// <summary>
		/// Worked example: GEM_Q_GOLDEN minus GEM_Q_GREEN is 5 − 2 = 3, one less than the count of
		/// four members. Arithmetic on these values must start from 2, not 0.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"GEM_Q_GREEN", Value=2)]
		GEM_Q_GREEN = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"GEM_Q_BLUE", Value=3)]
		GEM_Q_BLUE = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"GEM_Q_PURPLE", Value=4)]
		GEM_Q_PURPLE = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"GEM_Q_GOLDEN", Value=5)]
		GEM_Q_GOLDEN = 5
	}
	
	/// <summary>
	/// GemType numbers its four members 1 through 4, while GemQuality runs 2 through 5. The two
	/// enums have the same member count but no shared numbering, so a value of one cannot stand in
	/// for the other.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"GemType")]
	public enum GemType
	{
		
		/// <summary>
		/// Every value here is below 128, so each takes a single byte as a protocol buffer varint.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"GEM_T_RED", Value=1)]
		GEM_T_RED = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"GEM_T_YELLOW", Value=2)]
		GEM_T_YELLOW = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"GEM_T_BLUE", Value=3)]
		GEM_T_BLUE = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"GEM_T_GREEN", Value=4)]
		GEM_T_GREEN = 4
	}
	
	/// <summary>
	/// EquipmentType has six members numbered 1 through 6 with no gaps, and leaves 0 unnamed.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EquipmentType")]
	public enum EquipmentType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"WEAPON", Value=1)]
		WEAPON = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"CLOTHES", Value=2)]
		CLOTHES = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"SHOES", Value=3)]
		SHOES = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"DECORATION", Value=4)]
		DECORATION = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"WRISTER", Value=5)]
		WRISTER = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"RING", Value=6)]
		RING = 6
	}
	
	/// <summary>
	/// FurnitureType numbers its four members 1 through 4 and leaves 0 unnamed.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"FurnitureType")]
	public enum FurnitureType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"FURNITURE_DESK", Value=1)]
		FURNITURE_DESK = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"FURNITURE_CHAIR", Value=2)]
		FURNITURE_CHAIR = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"FURNITURE_MURAL", Value=3)]
		FURNITURE_MURAL = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"FURNITURE_BED", Value=4)]
		FURNITURE_BED = 4
	}
	
	/// <summary>
	/// DailyTaskType names seventeen consecutive values, 1 through 17. Every value is written out
	/// explicitly. Reordering or inserting lines therefore never shifts an existing number; only
	/// editing a Value or constant does.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"DailyTaskType")]
	public enum DailyTaskType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_DAILY_CHALLENGE", Value=1)]
		DAILY_TASK_DAILY_CHALLENGE = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_DEFEAT_GUARDIAN", Value=2)]
		DAILY_TASK_DEFEAT_GUARDIAN = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_COMPARE_NOTES", Value=3)]
		DAILY_TASK_COMPARE_NOTES = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_HUNT", Value=4)]
		DAILY_TASK_HUNT = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_ACTIVITY_PET", Value=5)]
		DAILY_TASK_ACTIVITY_PET = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_ACTIVITY_GOLD", Value=6)]
		DAILY_TASK_ACTIVITY_GOLD = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_LADDER", Value=7)]
		DAILY_TASK_LADDER = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_GUILD_BLESS", Value=8)]
		DAILY_TASK_GUILD_BLESS = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_BUY_IN_MYSTERY_SHOP", Value=9)]
		DAILY_TASK_BUY_IN_MYSTERY_SHOP = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_GOLDEN_TOUCH", Value=10)]
		DAILY_TASK_GOLDEN_TOUCH = 10,
		/// <summary>
		/// The 5 in this identifier belongs to the name alone. The number sent for this member is
		/// 11.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_CHAPTER_WIN_5_TIMES", Value=11)]
		DAILY_TASK_CHAPTER_WIN_5_TIMES = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_REAL_PVP", Value=12)]
		DAILY_TASK_REAL_PVP = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_PET_EVOLVE", Value=13)]
		DAILY_TASK_PET_EVOLVE = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_DAILY_TASK", Value=14)]
		DAILY_TASK_DAILY_TASK = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_ANSWER_QUESTION", Value=15)]
		DAILY_TASK_ANSWER_QUESTION = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_USE_TREASURE_MAP", Value=16)]
		DAILY_TASK_USE_TREASURE_MAP = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_SEND_FLOWER", Value=17)]
		DAILY_TASK_SEND_FLOWER = 17
	}
	
	/// <summary>
	/// GiftBagErrorCode marks its success member as 1, while CreateGuildResult and
	/// CreatePlayerResult mark success as 0. A success check must compare against the named member
	/// of the specific type, not against a fixed number.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"GiftBagErrorCode")]
	public enum GiftBagErrorCode
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"GIFT_CODE_NO_ERROR", Value=1)]
		GIFT_CODE_NO_ERROR = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"GIFT_CODE_USED", Value=2)]
		GIFT_CODE_USED = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"GIFT_CODE_HAD_GOT", Value=3)]
		GIFT_CODE_HAD_GOT = 3,
		/// <summary>
		/// GIFT_CODE_WRONG is the highest code here. The four members run 1 through 4 with no gaps.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"GIFT_CODE_WRONG", Value=4)]
		GIFT_CODE_WRONG = 4
	}
	
	/// <summary>
	/// FunctionStateEnum names a single value, 10000. That value lies between 128 and 16383, so it
	/// takes two bytes as a varint. Its C# default of 0 is unnamed.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"FunctionStateEnum")]
	public enum FunctionStateEnum
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_STATE_ADVANCED_PVP_BASE", Value=10000)]
		FUNCTION_STATE_ADVANCED_PVP_BASE = 10000
	}
	
	/// <summary>
	/// EquipmentStarEffectType numbers eight members 0 through 7 consecutively.
	/// EQUIPMENT_STAR_EFFECT_PASSIVE_SKILL takes the default value 0.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EquipmentStarEffectType")]
	public enum EquipmentStarEffectType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_STAR_EFFECT_PASSIVE_SKILL", Value=0)]
		EQUIPMENT_STAR_EFFECT_PASSIVE_SKILL = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_STAR_EFFECT_ADD_HERO_ENERGY", Value=1)]
		EQUIPMENT_STAR_EFFECT_ADD_HERO_ENERGY = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_STAR_EFFECT_CHANGE_PLAYER_DEFAULT_SKILL", Value=2)]
		EQUIPMENT_STAR_EFFECT_CHANGE_PLAYER_DEFAULT_SKILL = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_STAR_EFFECT_ADD_ALL_HP", Value=3)]
		EQUIPMENT_STAR_EFFECT_ADD_ALL_HP = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_STAR_EFFECT_ADD_PLAYER_BASIC_PROPERTY", Value=4)]
		EQUIPMENT_STAR_EFFECT_ADD_PLAYER_BASIC_PROPERTY = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_STAR_EFFECT_ADD_PET_BASIC_PROPERTY", Value=5)]
		EQUIPMENT_STAR_EFFECT_ADD_PET_BASIC_PROPERTY = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_STAR_EFFECT_ADD_BEAST_INIT_ANGER", Value=6)]
		EQUIPMENT_STAR_EFFECT_ADD_BEAST_INIT_ANGER = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_STAR_EFFECT_ADD_EXTRA_SPEED_PARAM", Value=7)]
		EQUIPMENT_STAR_EFFECT_ADD_EXTRA_SPEED_PARAM = 7
	}
	
	/// <summary>
	/// FunctionPlayeLvlEnum holds six sparse six-digit values listed in ascending order. Each lies
	/// between 16384 and 2097151, so each takes three varint bytes; for example, 140012 and 290011
	/// both need three. Its values never overlap those of FunctionTaskIdEnum.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"FunctionPlayeLvlEnum")]
	public enum FunctionPlayeLvlEnum
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PLAYER_LUCKY_TRIP", Value=140012)]
		FUNCTION_PLAYER_LUCKY_TRIP = 140012,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PLAYER_LADDER", Value=150001)]
		FUNCTION_PLAYER_LADDER = 150001,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PLAYER_WORLD_BOSS", Value=160002)]
		FUNCTION_PLAYER_WORLD_BOSS = 160002,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PLAYER_WORLD_CHAT", Value=210601)]
		FUNCTION_PLAYER_WORLD_CHAT = 210601,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PLAYER_CREATE_GUILD", Value=230009)]
		FUNCTION_PLAYER_CREATE_GUILD = 230009,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PLAYER_ADVANCED_PVP", Value=290011)]
		FUNCTION_PLAYER_ADVANCED_PVP = 290011
	}
	
	/// <summary>
	/// CombaterEventType numbers fourteen members 1 through 14 consecutively, with no member for 0.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CombaterEventType")]
	public enum CombaterEventType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_ATTACK", Value=1)]
		COMBATER_EVENT_ATTACK = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_TRIGGER_ICON_BODY", Value=2)]
		COMBATER_EVENT_TRIGGER_ICON_BODY = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_BE_ATTACKED", Value=3)]
		COMBATER_EVENT_BE_ATTACKED = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_CAUSE_DAMAGE", Value=4)]
		COMBATER_EVENT_CAUSE_DAMAGE = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_GOT_DAMAGED", Value=5)]
		COMBATER_EVENT_GOT_DAMAGED = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_DEATH", Value=6)]
		COMBATER_EVENT_DEATH = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_BE_REVIVED", Value=7)]
		COMBATER_EVENT_BE_REVIVED = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_KILL_ONE", Value=8)]
		COMBATER_EVENT_KILL_ONE = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_DEATH_SUMMON", Value=9)]
		COMBATER_EVENT_DEATH_SUMMON = 9,
		/// <summary>
		/// The before-damage and after-damage members are distinct codes, 10 and 11, placed after
		/// the first nine. They are not next to COMBATER_EVENT_ATTACK at 1, so a range check such
		/// as 1 to 9 does not include them.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_ATTACK_BEFORE_DAMAGE", Value=10)]
		COMBATER_EVENT_ATTACK_BEFORE_DAMAGE = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_ATTACK_AFTER_DAMAGE", Value=11)]
		COMBATER_EVENT_ATTACK_AFTER_DAMAGE = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_EMIT_REMEDY", Value=12)]
		COMBATER_EVENT_EMIT_REMEDY = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_BOUNCE_DAMAGE", Value=13)]
		COMBATER_EVENT_BOUNCE_DAMAGE = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATER_EVENT_CRIT", Value=14)]
		COMBATER_EVENT_CRIT = 14
	}
	
	/// <summary>
	/// DailyChallengeChooseType has three members numbered 1 through 3. Its member names start with
	/// LADDER rather than with the type name, and they are matched by exact name and number.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"DailyChallengeChooseType")]
	public enum DailyChallengeChooseType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"LADDER_RANK", Value=1)]
		LADDER_RANK = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"LADDER_BACK_RANK", Value=2)]
		LADDER_BACK_RANK = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"LADDER_COMPARE_RANK", Value=3)]
		LADDER_COMPARE_RANK = 3
	}
	
	/// <summary>
	/// FunctionTaskIdEnum has 49 members. Values run consecutively from 210001 to 210044, then jump
	/// to 210047, 210054, 210057, 210059 and 210062. A number in a gap, such as 210045, is still a
	/// legal int for this type, but Enum.IsDefined returns false for it.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"FunctionTaskIdEnum")]
	public enum FunctionTaskIdEnum
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_ENHANCE_EQUIPMENT", Value=210001)]
		FUNCTION_ENHANCE_EQUIPMENT = 210001,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_LEVEL_UP_EQUIPMENT", Value=210002)]
		FUNCTION_LEVEL_UP_EQUIPMENT = 210002,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_REFINE_EQUIPMENT", Value=210003)]
		FUNCTION_REFINE_EQUIPMENT = 210003,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_EQUIP_GEM", Value=210004)]
		FUNCTION_EQUIP_GEM = 210004,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PET_EVOLVE", Value=210005)]
		FUNCTION_PET_EVOLVE = 210005,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PET_COMPOSE", Value=210006)]
		FUNCTION_PET_COMPOSE = 210006,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PET_SKILL_NOTE", Value=210007)]
		FUNCTION_PET_SKILL_NOTE = 210007,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PET_SPIRIT", Value=210008)]
		FUNCTION_PET_SPIRIT = 210008,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PET_FORMATION", Value=210009)]
		FUNCTION_PET_FORMATION = 210009,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_PET", Value=210010)]
		FUNCTION_PET = 210010,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_SKILL", Value=210011)]
		FUNCTION_SKILL = 210011,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_CHAPTER", Value=210012)]
		FUNCTION_CHAPTER = 210012,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_GUARDIAN", Value=210013)]
		FUNCTION_GUARDIAN = 210013,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_LUCKY_TRIP", Value=210014)]
		FUNCTION_LUCKY_TRIP = 210014,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_FRIEND", Value=210015)]
		FUNCTION_FRIEND = 210015,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_TRADE", Value=210016)]
		FUNCTION_TRADE = 210016,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_GUILD", Value=210017)]
		FUNCTION_GUILD = 210017,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_MAGIC_NODE", Value=210018)]
		FUNCTION_MAGIC_NODE = 210018,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_GEM", Value=210019)]
		FUNCTION_GEM = 210019,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_BEAST", Value=210020)]
		FUNCTION_BEAST = 210020,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_LADDER", Value=210021)]
		FUNCTION_LADDER = 210021,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_TEAM", Value=210022)]
		FUNCTION_TEAM = 210022,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_ACTIVITY", Value=210023)]
		FUNCTION_ACTIVITY = 210023,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_MAIL", Value=210024)]
		FUNCTION_MAIL = 210024,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_NOMAL_SHOP", Value=210025)]
		FUNCTION_NOMAL_SHOP = 210025,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_MYSTERY_SHOP", Value=210026)]
		FUNCTION_MYSTERY_SHOP = 210026,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_OPEN_CAPSULE", Value=210027)]
		FUNCTION_OPEN_CAPSULE = 210027,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_MARKET", Value=210028)]
		FUNCTION_MARKET = 210028,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_TOP_UP", Value=210029)]
		FUNCTION_TOP_UP = 210029,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_VIP", Value=210030)]
		FUNCTION_VIP = 210030,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_SET", Value=210031)]
		FUNCTION_SET = 210031,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_HELP", Value=210032)]
		FUNCTION_HELP = 210032,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_WORD_BOSS", Value=210033)]
		FUNCTION_WORD_BOSS = 210033,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_RARE_MONSTER", Value=210034)]
		FUNCTION_RARE_MONSTER = 210034,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_ACHIEVEMENT", Value=210035)]
		FUNCTION_ACHIEVEMENT = 210035,
		/// <summary>
		/// This identifier and its attribute Name match exactly, trailing underscore included.
		/// Renaming one without the other would make the schema name and the C# name differ.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_", Value=210036)]
		FUNCTION_ = 210036,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_LEVEL_UP", Value=210037)]
		FUNCTION_LEVEL_UP = 210037,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_REAL_PVP", Value=210038)]
		FUNCTION_REAL_PVP = 210038,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_SEVEN_TARGET", Value=210039)]
		FUNCTION_SEVEN_TARGET = 210039,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_NOMAL_SHOP2", Value=210040)]
		FUNCTION_NOMAL_SHOP2 = 210040,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_MAP_EXPLORATION", Value=210041)]
		FUNCTION_MAP_EXPLORATION = 210041,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_GOLDEN_TOUCH", Value=210042)]
		FUNCTION_GOLDEN_TOUCH = 210042,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_SIGN_IN", Value=210043)]
		FUNCTION_SIGN_IN = 210043,
		/// <summary>
		/// This member, at 210044, is the last of the consecutive run. The next member is 3 higher,
		/// and later steps are 7, 3, 2 and 3.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_ADVANCED_PVP", Value=210044)]
		FUNCTION_ADVANCED_PVP = 210044,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_DAILY_CHALLENGE", Value=210047)]
		FUNCTION_DAILY_CHALLENGE = 210047,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_CITY_RUIN", Value=210054)]
		FUNCTION_CITY_RUIN = 210054,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_VIRTUAL_BATTLE", Value=210057)]
		FUNCTION_VIRTUAL_BATTLE = 210057,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_WARE_FALLEN", Value=210059)]
		FUNCTION_WARE_FALLEN = 210059,
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_GUILD_WAR", Value=210062)]
		FUNCTION_GUILD_WAR = 210062
	}
	
	/// <summary>
	/// CreateGuildResult uses 0 for success and 1 and 2 for its two failure codes. A C# variable of
	/// this type that was never assigned therefore equals CREATE_GUILD_OK.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CreateGuildResult")]
	public enum CreateGuildResult
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"CREATE_GUILD_OK", Value=0)]
		CREATE_GUILD_OK = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"CREATE_GUILD_NAME_USED", Value=1)]
		CREATE_GUILD_NAME_USED = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"CREATE_GUILD_TIME_LIMIT", Value=2)]
		CREATE_GUILD_TIME_LIMIT = 2
	}
	
	/// <summary>
	/// ExchangeTimeType names 0 as NO_LIMIT. A variable of this type left at its C# default
	/// therefore equals NO_LIMIT, not an unnamed value.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ExchangeTimeType")]
	public enum ExchangeTimeType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"NO_LIMIT", Value=0)]
		NO_LIMIT = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTIVE_LIMIT", Value=1)]
		ACTIVE_LIMIT = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_LIMIT", Value=2)]
		DAILY_LIMIT = 2
	}
	
	/// <summary>
	/// ExpirationType numbers four members 0 through 3. EXPIRATIONTYPE_PERMANENT is the default 0.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ExpirationType")]
	public enum ExpirationType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"EXPIRATIONTYPE_PERMANENT", Value=0)]
		EXPIRATIONTYPE_PERMANENT = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"EXPIRATIONTYPE_FROMHAS", Value=1)]
		EXPIRATIONTYPE_FROMHAS = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"EXPIRATIONTYPE_FROMUSE", Value=2)]
		EXPIRATIONTYPE_FROMUSE = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"EXPIRATIONTYPE_TODATE", Value=3)]
		EXPIRATIONTYPE_TODATE = 3
	}
	
	/// <summary>
	/// CreatePlayerResult has two members. Success is 0, so an unassigned variable of this type
	/// equals CREATE_PLAYER_OK.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CreatePlayerResult")]
	public enum CreatePlayerResult
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"CREATE_PLAYER_OK", Value=0)]
		CREATE_PLAYER_OK = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"CREATE_PLAYER_NAME_USED", Value=1)]
		CREATE_PLAYER_NAME_USED = 1
	}
	
	/// <summary>
	/// CombatType numbers twenty-two members 0 through 21 consecutively, and COMBAT_CHAPTER_LEVEL
	/// is the default 0. Each value is below 128 and encodes in one varint byte.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CombatType")]
	public enum CombatType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_CHAPTER_LEVEL", Value=0)]
		COMBAT_CHAPTER_LEVEL = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_WILD_MONSTER", Value=1)]
		COMBAT_WILD_MONSTER = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_MAP_GUARDIAN", Value=2)]
		COMBAT_MAP_GUARDIAN = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_MAP_EXPLORATION", Value=3)]
		COMBAT_MAP_EXPLORATION = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_TASK", Value=4)]
		COMBAT_TASK = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_HUNT", Value=5)]
		COMBAT_HUNT = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_LUCKY_TRIP", Value=6)]
		COMBAT_LUCKY_TRIP = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_LADDER", Value=7)]
		COMBAT_LADDER = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_WORLD_BOSS", Value=8)]
		COMBAT_WORLD_BOSS = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_GUILD_TASK", Value=9)]
		COMBAT_GUILD_TASK = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_ACTIVITY", Value=10)]
		COMBAT_ACTIVITY = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_COMPARE_NOTES", Value=11)]
		COMBAT_COMPARE_NOTES = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_RARE_MONSTER", Value=12)]
		COMBAT_RARE_MONSTER = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_REAL_PVP", Value=13)]
		COMBAT_REAL_PVP = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_ADVANCED_PVP", Value=14)]
		COMBAT_ADVANCED_PVP = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_DAILY_CHALLENGE", Value=15)]
		COMBAT_DAILY_CHALLENGE = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_CITY_RUINS", Value=16)]
		COMBAT_CITY_RUINS = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_VIRTUAL_BATTLE", Value=17)]
		COMBAT_VIRTUAL_BATTLE = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_TREASURE_MAP", Value=18)]
		COMBAT_TREASURE_MAP = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_GUILD_BATTLE", Value=19)]
		COMBAT_GUILD_BATTLE = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_MONSTER_NIAN", Value=20)]
		COMBAT_MONSTER_NIAN = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"COMBAT_AION_BATTLE", Value=21)]
		COMBAT_AION_BATTLE = 21
	}
	
	/// <summary>
	/// ErrorCodeEnum names two codes, 1 and 2, and leaves 0 unnamed.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ErrorCodeEnum")]
	public enum ErrorCodeEnum
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"SERVER_ERROR", Value=1)]
		SERVER_ERROR = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"CLIENT_ERROR", Value=2)]
		CLIENT_ERROR = 2
	}
	
	/// <summary>
	/// EternalResultType numbers eleven members 1 through 11 consecutively, with no member for 0.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EternalResultType")]
	public enum EternalResultType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"ETERNAL_COMBAT_WIN", Value=1)]
		ETERNAL_COMBAT_WIN = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ETERNAL_COMBAT_NO_DIE", Value=2)]
		ETERNAL_COMBAT_NO_DIE = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ETERNAL_COMBAT_FIVE_MINITES", Value=3)]
		ETERNAL_COMBAT_FIVE_MINITES = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ETERNAL_COMBAT_ALIVE_NUM", Value=4)]
		ETERNAL_COMBAT_ALIVE_NUM = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"ETERNAL_COMBAT_LEFT_BLOOD", Value=5)]
		ETERNAL_COMBAT_LEFT_BLOOD = 5,
		/// <summary>
		/// HOST_KILL_GUEST_NUM_GT at 6 and HOST_KILL_GUEST_NUM_LT at 10 are separate, non-adjacent
		/// codes. Nothing in the numbering groups them, so code must match each value on its own.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ETERNAL_COMBAT_HOST_KILL_GUEST_NUM_GT", Value=6)]
		ETERNAL_COMBAT_HOST_KILL_GUEST_NUM_GT = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"ETERNAL_COMBAT_IS_SINGLE", Value=7)]
		ETERNAL_COMBAT_IS_SINGLE = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"ETERNAL_COMBAT_FIRST_KILL_GUEST_POSTION", Value=8)]
		ETERNAL_COMBAT_FIRST_KILL_GUEST_POSTION = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"ETERNAL_COMBAT_NOT_KILL_GUEST_POSTION", Value=9)]
		ETERNAL_COMBAT_NOT_KILL_GUEST_POSTION = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"ETERNAL_COMBAT_HOST_KILL_GUEST_NUM_LT", Value=10)]
		ETERNAL_COMBAT_HOST_KILL_GUEST_NUM_LT = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"ETERNAL_COMBAT_GUEST_KILL_HOST_NUM", Value=11)]
		ETERNAL_COMBAT_GUEST_KILL_HOST_NUM = 11
	}
	
	/// <summary>
	/// DeathSummonState has two members, 1 and 2, with no member for 0. Enum.IsDefined returns
	/// false for a variable of this type that was never assigned.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"DeathSummonState")]
	public enum DeathSummonState
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"DEATH_SUMMON_STATE_READY", Value=1)]
		DEATH_SUMMON_STATE_READY = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"DEATH_SUMMON_STATE_SUMMON", Value=2)]
		DEATH_SUMMON_STATE_SUMMON = 2
	}
	
	/// <summary>
	/// CombaterType numbers four members 1 through 4. No member name repeats across the enums in
	/// this file, short ones such as PLAYER and PET included. Protocol buffer enum value names
	/// share the scope of their package, so a new member in any enum here must not reuse an
	/// existing name.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CombaterType")]
	public enum CombaterType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER", Value=1)]
		PLAYER = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"PET", Value=2)]
		PET = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"MONSTER", Value=3)]
		MONSTER = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"BEAST", Value=4)]
		BEAST = 4
	}
	
}
