#pragma warning disable CS1591, CS0612, CS3021
#region Designer generated code

namespace ProtoBuf
{

    #region Enums
    /// <summary>
    /// Values run from 1 to 108 with gaps, and zero has no member. So default(NoticeType), or any
    /// integer not listed here such as 15, casts without error but has no name, and Enum.IsDefined
    /// returns false for it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"NoticeType")]
    public enum NoticeType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"WORLD_BOSS_BE_KILLED", Value = 1)]
        WORLD_BOSS_BE_KILLED = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"WORLD_BOSS_TIME_OUT", Value = 2)]
        WORLD_BOSS_TIME_OUT = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"GM_SEND_NOTICE", Value = 3)]
        GM_SEND_NOTICE = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"ADVANCED_PVP_FRONT_4", Value = 5)]
        ADVANCED_PVP_FRONT_4 = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"ADVANCED_PVP_FRONT_2", Value = 6)]
        ADVANCED_PVP_FRONT_2 = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"ADVANCED_PVP_FRONT_1", Value = 7)]
        ADVANCED_PVP_FRONT_1 = 7,

        /// <summary>
        /// Declared after ADVANCED_PVP_FRONT_1 although its value 4 is lower. Enum.GetValues
        /// returns members sorted by value, so there this member comes right after GM_SEND_NOTICE
        /// (3), not in source order.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ADVANCED_PVP_MAX_COMBO_5", Value = 4)]
        ADVANCED_PVP_MAX_COMBO_5 = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"ADVANCED_PVP_MAX_COMBO_10", Value = 8)]
        ADVANCED_PVP_MAX_COMBO_10 = 8,

        [global::ProtoBuf.ProtoEnum(Name = @"ADVANCED_PVP_MAX_COMBO_10X", Value = 9)]
        ADVANCED_PVP_MAX_COMBO_10X = 9,

        [global::ProtoBuf.ProtoEnum(Name = @"GUILD_BUILDING", Value = 10)]
        GUILD_BUILDING = 10,

        [global::ProtoBuf.ProtoEnum(Name = @"GUILD_BUILD_SUCCESS", Value = 11)]
        GUILD_BUILD_SUCCESS = 11,

        [global::ProtoBuf.ProtoEnum(Name = @"FIRST_RECHARGE", Value = 12)]
        FIRST_RECHARGE = 12,

        [global::ProtoBuf.ProtoEnum(Name = @"GUILD_LEVEL_UP_NOTICE", Value = 13)]
        GUILD_LEVEL_UP_NOTICE = 13,

        [global::ProtoBuf.ProtoEnum(Name = @"LADDER_RANK_CHANGE", Value = 14)]
        LADDER_RANK_CHANGE = 14,

        [global::ProtoBuf.ProtoEnum(Name = @"VIP_BUY_WING", Value = 16)]
        VIP_BUY_WING = 16,

        [global::ProtoBuf.ProtoEnum(Name = @"ADVANCED_END_IN_A_ROW", Value = 17)]
        ADVANCED_END_IN_A_ROW = 17,

        [global::ProtoBuf.ProtoEnum(Name = @"VIRTUAL_BATTLE_ALL_GIFT", Value = 20)]
        VIRTUAL_BATTLE_ALL_GIFT = 20,

        [global::ProtoBuf.ProtoEnum(Name = @"FLOWER_SEND_NOTICE", Value = 30)]
        FLOWER_SEND_NOTICE = 30,

        [global::ProtoBuf.ProtoEnum(Name = @"SNOW_LEVEL_UP", Value = 31)]
        SNOW_LEVEL_UP = 31,

        [global::ProtoBuf.ProtoEnum(Name = @"GUILD_WAR", Value = 32)]
        GUILD_WAR = 32,

        [global::ProtoBuf.ProtoEnum(Name = @"GUILD_RENAME", Value = 41)]
        GUILD_RENAME = 41,

        [global::ProtoBuf.ProtoEnum(Name = @"POKEDEX_EIGHT", Value = 42)]
        POKEDEX_EIGHT = 42,

        /// <summary>
        /// Only the integer Value is encoded, so renaming the C# member does not change the bytes
        /// sent. Changing 57 would make a peer still using the old number read a different or
        /// undefined notice.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"POKEDEX_TWEVE", Value = 57)]
        POKEDEX_TWEVE = 57,

        [global::ProtoBuf.ProtoEnum(Name = @"ETERNAL_LIMIT_REWARD", Value = 108)]
        ETERNAL_LIMIT_REWARD = 108
    }


    /// <summary>
    /// Success is 1, not 0, so an unset result reads as 0 and matches none of the three members.
    /// Success must be tested against OPERATE_MAIL_OK, not against the default value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OperateMailResultType")]
    public enum OperateMailResultType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"OPERATE_MAIL_OK", Value = 1)]
        OPERATE_MAIL_OK = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"OPERATE_MAIL_NOT_EXIST", Value = 2)]
        OPERATE_MAIL_NOT_EXIST = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"OPERATE_MAIL_FAIL", Value = 3)]
        OPERATE_MAIL_FAIL = 3
    }


    /// <summary>
    /// Numbered from 0, so the default value is GAIN_SKILL. Its numbers are independent of
    /// PetSkillType, where the gain and halo names are 3 and 4. A cast between the two types
    /// therefore changes meaning: for example, HALO_SKILL (1) cast to PetSkillType gives PS_ATTACK.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PassiveSkillType")]
    public enum PassiveSkillType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"GAIN_SKILL", Value = 0)]
        GAIN_SKILL = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"HALO_SKILL", Value = 1)]
        HALO_SKILL = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"ADD_BASE_PROPERTY", Value = 2)]
        ADD_BASE_PROPERTY = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"INIT_COMBAT_SKILL", Value = 3)]
        INIT_COMBAT_SKILL = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"MAKE_STRONGER_SKILL", Value = 4)]
        MAKE_STRONGER_SKILL = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"OVERLYING_HALO_SKILL", Value = 5)]
        OVERLYING_HALO_SKILL = 5
    }


    /// <summary>
    /// Four contiguous values from 1 to 4 and no zero member, so a value outside 1 to 4, including
    /// the default, has no name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PetFeatureConditionType")]
    public enum PetFeatureConditionType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"PFC_T_SKILL_BOOK_COUNT", Value = 1)]
        PFC_T_SKILL_BOOK_COUNT = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"PFC_T_SKILL_BOOK_STAR", Value = 2)]
        PFC_T_SKILL_BOOK_STAR = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"PFC_T_QUALIFICATION", Value = 3)]
        PFC_T_QUALIFICATION = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"PFC_T_PET_LEVEL", Value = 4)]
        PFC_T_PET_LEVEL = 4
    }


    /// <summary>
    /// ALL is 0, so any unset PetListType field or default variable reads as ALL.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PetListType")]
    public enum PetListType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"ALL", Value = 0)]
        ALL = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"FRONT", Value = 1)]
        FRONT = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"NPC", Value = 2)]
        NPC = 2
    }


    /// <summary>
    /// PET_PROTECTION_FREE is 0, so a fresh or default value means free. The two lock states are 1
    /// and 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PetProtectionStatus")]
    public enum PetProtectionStatus
    {
        [global::ProtoBuf.ProtoEnum(Name = @"PET_PROTECTION_FREE", Value = 0)]
        PET_PROTECTION_FREE = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_PROTECTION_AUTO_LOCK", Value = 1)]
        PET_PROTECTION_AUTO_LOCK = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_PROTECTION_LOCK", Value = 2)]
        PET_PROTECTION_LOCK = 2
    }


    /// <summary>
    /// Values rise from PET_Q_D = 1 to PET_Q_SSS = 7 in declaration order, so ordinary &lt; and
    /// &gt; comparisons on this enum follow that order; for example, PET_Q_S (5) &gt; PET_Q_A (4)
    /// is true. Zero has no member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PetQuality")]
    public enum PetQuality
    {
        [global::ProtoBuf.ProtoEnum(Name = @"PET_Q_D", Value = 1)]
        PET_Q_D = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_Q_C", Value = 2)]
        PET_Q_C = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_Q_B", Value = 3)]
        PET_Q_B = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_Q_A", Value = 4)]
        PET_Q_A = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_Q_S", Value = 5)]
        PET_Q_S = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_Q_SS", Value = 6)]
        PET_Q_SS = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_Q_SSS", Value = 7)]
        PET_Q_SSS = 7
    }


    /// <summary>
    /// Starts at 1, while PetSavePlace starts at 0 for the matching places, so the two are not
    /// interchangeable by cast. PET_TO_BAG (1) cast to PetSavePlace becomes PET_SAVE_NPC, and
    /// PET_TO_NPC (2) has no PetSavePlace member at all.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PetSaveOption")]
    public enum PetSaveOption
    {
        [global::ProtoBuf.ProtoEnum(Name = @"PET_TO_BAG", Value = 1)]
        PET_TO_BAG = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_TO_NPC", Value = 2)]
        PET_TO_NPC = 2
    }


    /// <summary>
    /// PET_SAVE_BAG is 0, so it is the value of any unset PetSavePlace.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PetSavePlace")]
    public enum PetSavePlace
    {
        [global::ProtoBuf.ProtoEnum(Name = @"PET_SAVE_BAG", Value = 0)]
        PET_SAVE_BAG = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_SAVE_NPC", Value = 1)]
        PET_SAVE_NPC = 1
    }


    /// <summary>
    /// SAVE_OK is 0, so a default-initialized PetSaveRESULT reads as success. Reporting a failure
    /// needs one of the nonzero members to be assigned explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PetSaveRESULT")]
    public enum PetSaveRESULT
    {
        [global::ProtoBuf.ProtoEnum(Name = @"SAVE_OK", Value = 0)]
        SAVE_OK = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_NO_EXIST", Value = 1)]
        PET_NO_EXIST = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"PET_IS_FRONT", Value = 2)]
        PET_IS_FRONT = 2
    }


    /// <summary>
    /// Four values from 1 to 4 and no zero member. The numbering differs from PassiveSkillType even
    /// where the names are alike.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PetSkillType")]
    public enum PetSkillType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"PS_ATTACK", Value = 1)]
        PS_ATTACK = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"PS_RECOVER", Value = 2)]
        PS_RECOVER = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"PS_GAIN", Value = 3)]
        PS_GAIN = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"PS_HALO", Value = 4)]
        PS_HALO = 4
    }


    /// <summary>
    /// PLAYER_STATE_FREE is 0 and therefore the default. The other four states take 1 to 4.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PlayerState")]
    public enum PlayerState
    {
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_STATE_FREE", Value = 0)]
        PLAYER_STATE_FREE = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_STATE_COMBAT", Value = 1)]
        PLAYER_STATE_COMBAT = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_STATE_EXPLORATION", Value = 2)]
        PLAYER_STATE_EXPLORATION = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_STATE_OBSERVER", Value = 3)]
        PLAYER_STATE_OBSERVER = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_STATE_PROTECTED", Value = 4)]
        PLAYER_STATE_PROTECTED = 4
    }


    /// <summary>
    /// Each _FEMALE member equals its counterpart plus 10; for example, MAGICIAN is 3 and
    /// MAGICIAN_FEMALE is 13. Values 5 to 10 and 0 have no member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProfessionId")]
    public enum ProfessionId
    {
        [global::ProtoBuf.ProtoEnum(Name = @"WARRIOR", Value = 1)]
        WARRIOR = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"ASSASSIN", Value = 2)]
        ASSASSIN = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"MAGICIAN", Value = 3)]
        MAGICIAN = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"ASSISTANT", Value = 4)]
        ASSISTANT = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"WARRIOR_FEMALE", Value = 11)]
        WARRIOR_FEMALE = 11,

        [global::ProtoBuf.ProtoEnum(Name = @"ASSASSIN_FEMALE", Value = 12)]
        ASSASSIN_FEMALE = 12,

        [global::ProtoBuf.ProtoEnum(Name = @"MAGICIAN_FEMALE", Value = 13)]
        MAGICIAN_FEMALE = 13,

        [global::ProtoBuf.ProtoEnum(Name = @"ASSISTANT_FEMALE", Value = 14)]
        ASSISTANT_FEMALE = 14
    }


    /// <summary>
    /// Values fall into the blocks 1–13, 21–24, 31–33 and 41–64, and the numbers between blocks are
    /// unnamed. A loop over the integers 1 to 64 therefore meets undefined values, while
    /// Enum.GetValues visits only the named members.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PropertyType")]
    public enum PropertyType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"ATTACK", Value = 1)]
        ATTACK = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"DEFENSE", Value = 2)]
        DEFENSE = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"MAX_HP", Value = 3)]
        MAX_HP = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"SPEED", Value = 4)]
        SPEED = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"HIT_VALUE", Value = 5)]
        HIT_VALUE = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"DODGE_VALUE", Value = 6)]
        DODGE_VALUE = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"CRITICAL_VALUE", Value = 7)]
        CRITICAL_VALUE = 7,

        [global::ProtoBuf.ProtoEnum(Name = @"TOUGHNESS_VALUE", Value = 8)]
        TOUGHNESS_VALUE = 8,

        [global::ProtoBuf.ProtoEnum(Name = @"PARRY_VALUE", Value = 9)]
        PARRY_VALUE = 9,

        [global::ProtoBuf.ProtoEnum(Name = @"WRECK_VALUE", Value = 10)]
        WRECK_VALUE = 10,

        [global::ProtoBuf.ProtoEnum(Name = @"CRIT_DAMAGE_VALUE", Value = 11)]
        CRIT_DAMAGE_VALUE = 11,

        [global::ProtoBuf.ProtoEnum(Name = @"KILL_ODDS", Value = 12)]
        KILL_ODDS = 12,

        [global::ProtoBuf.ProtoEnum(Name = @"KILL_DAMAGE_MULTIPLES", Value = 13)]
        KILL_DAMAGE_MULTIPLES = 13,

        /// <summary>
        /// The block from 21 to 24 holds the four _ADJUST members. It is separate from
        /// EXTRA_DAMAGE_ADJUST and EXTRA_DEFENSE_ADJUST, which sit at 43 and 44.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"DAMAGE_ADJUST", Value = 21)]
        DAMAGE_ADJUST = 21,

        [global::ProtoBuf.ProtoEnum(Name = @"DEFENSE_ADJUST", Value = 22)]
        DEFENSE_ADJUST = 22,

        [global::ProtoBuf.ProtoEnum(Name = @"RECOVER_ADJUST", Value = 23)]
        RECOVER_ADJUST = 23,

        [global::ProtoBuf.ProtoEnum(Name = @"REMEDY_ADJUST", Value = 24)]
        REMEDY_ADJUST = 24,

        /// <summary>
        /// ENERGY, HP and MAX_ENERGY take 31 to 33. HP here is a distinct member from MAX_HP, which
        /// is 3.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ENERGY", Value = 31)]
        ENERGY = 31,

        [global::ProtoBuf.ProtoEnum(Name = @"HP", Value = 32)]
        HP = 32,

        [global::ProtoBuf.ProtoEnum(Name = @"MAX_ENERGY", Value = 33)]
        MAX_ENERGY = 33,

        [global::ProtoBuf.ProtoEnum(Name = @"HIT_OTHER_RECOVER_ENERGY_ODDS", Value = 41)]
        HIT_OTHER_RECOVER_ENERGY_ODDS = 41,

        [global::ProtoBuf.ProtoEnum(Name = @"HIT_BY_OTHER_RECOVER_ENERGY_ODDS", Value = 42)]
        HIT_BY_OTHER_RECOVER_ENERGY_ODDS = 42,

        [global::ProtoBuf.ProtoEnum(Name = @"EXTRA_DAMAGE_ADJUST", Value = 43)]
        EXTRA_DAMAGE_ADJUST = 43,

        [global::ProtoBuf.ProtoEnum(Name = @"EXTRA_DEFENSE_ADJUST", Value = 44)]
        EXTRA_DEFENSE_ADJUST = 44,

        /// <summary>
        /// COURAGE, WISDOM and JUSTICE share their words with ScienceType's tree levels, but they
        /// use 45 to 47 here against 1 to 3 there, so the two types do not convert by cast.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"COURAGE", Value = 45)]
        COURAGE = 45,

        [global::ProtoBuf.ProtoEnum(Name = @"WISDOM", Value = 46)]
        WISDOM = 46,

        [global::ProtoBuf.ProtoEnum(Name = @"JUSTICE", Value = 47)]
        JUSTICE = 47,

        [global::ProtoBuf.ProtoEnum(Name = @"F_DEFENSE_ADJUST", Value = 48)]
        F_DEFENSE_ADJUST = 48,

        /// <summary>
        /// Each _PERCENT member from here to CRIT_DAMAGE_PERCENT sits 44 above the matching _VALUE
        /// member: HIT_VALUE 5 → 49, DODGE_VALUE 6 → 50, through CRIT_DAMAGE_VALUE 11 → 55.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"HIT_PERCENT", Value = 49)]
        HIT_PERCENT = 49,

        [global::ProtoBuf.ProtoEnum(Name = @"DODGE_PERCENT", Value = 50)]
        DODGE_PERCENT = 50,

        [global::ProtoBuf.ProtoEnum(Name = @"CRITICAL_PERCENT", Value = 51)]
        CRITICAL_PERCENT = 51,

        [global::ProtoBuf.ProtoEnum(Name = @"TOUGHNESS_PERCENT", Value = 52)]
        TOUGHNESS_PERCENT = 52,

        [global::ProtoBuf.ProtoEnum(Name = @"PARRY_PERCENT", Value = 53)]
        PARRY_PERCENT = 53,

        [global::ProtoBuf.ProtoEnum(Name = @"WRECK_PERCENT", Value = 54)]
        WRECK_PERCENT = 54,

        [global::ProtoBuf.ProtoEnum(Name = @"CRIT_DAMAGE_PERCENT", Value = 55)]
        CRIT_DAMAGE_PERCENT = 55,

        /// <summary>
        /// From here to EXTRA_SPEED_PARAM the values run without gaps from 56 to 64, which is the
        /// largest value in this enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"FLY_ENEMY_WHEN_DEAD", Value = 56)]
        FLY_ENEMY_WHEN_DEAD = 56,

        [global::ProtoBuf.ProtoEnum(Name = @"ADD_DAMAGE_WHEN_CAN_KILL", Value = 57)]
        ADD_DAMAGE_WHEN_CAN_KILL = 57,

        [global::ProtoBuf.ProtoEnum(Name = @"REDUCE_NEGATIVE_BUFF_DURATION", Value = 58)]
        REDUCE_NEGATIVE_BUFF_DURATION = 58,

        [global::ProtoBuf.ProtoEnum(Name = @"REDUCE_CIRT_DAMAGE", Value = 59)]
        REDUCE_CIRT_DAMAGE = 59,

        [global::ProtoBuf.ProtoEnum(Name = @"REDUCE_CD", Value = 60)]
        REDUCE_CD = 60,

        [global::ProtoBuf.ProtoEnum(Name = @"REDUCE_DAMAGE_FROM_BOUNCE", Value = 61)]
        REDUCE_DAMAGE_FROM_BOUNCE = 61,

        [global::ProtoBuf.ProtoEnum(Name = @"IGNORE_ICON_BODY", Value = 62)]
        IGNORE_ICON_BODY = 62,

        [global::ProtoBuf.ProtoEnum(Name = @"PENETRATE", Value = 63)]
        PENETRATE = 63,

        [global::ProtoBuf.ProtoEnum(Name = @"EXTRA_SPEED_PARAM", Value = 64)]
        EXTRA_SPEED_PARAM = 64
    }


    /// <summary>
    /// Values 2 and 3 are unused and there is no zero member. The named values are 1 and then 4 to
    /// 15.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"QuicklyBuyType")]
    public enum QuicklyBuyType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_PHYSICAL_POWER", Value = 1)]
        QUICKLY_BUY_PHYSICAL_POWER = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_GOLD", Value = 4)]
        QUICKLY_BUY_GOLD = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_LUCKLY_TRIP_COUNT", Value = 5)]
        QUICKLY_BUY_LUCKLY_TRIP_COUNT = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_CHAPTER_LEVEL", Value = 6)]
        QUICKLY_BUY_CHAPTER_LEVEL = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_HARD_CHAPTER_LEVEL", Value = 7)]
        QUICKLY_BUY_HARD_CHAPTER_LEVEL = 7,

        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_PVP", Value = 8)]
        QUICKLY_BUY_PVP = 8,

        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_SPECIALKEY", Value = 9)]
        QUICKLY_BUY_SPECIALKEY = 9,

        /// <summary>
        /// Sits at 10 between the QUICKLY_BUY_ members; its name stands as declared and is used as
        /// is.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"BUY_RMB_TEST", Value = 10)]
        BUY_RMB_TEST = 10,

        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_CITY_RUINS_KEY", Value = 11)]
        QUICKLY_BUY_CITY_RUINS_KEY = 11,

        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_NPC_BUG", Value = 12)]
        QUICKLY_BUY_NPC_BUG = 12,

        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_GUILD_TOKEN", Value = 13)]
        QUICKLY_BUY_GUILD_TOKEN = 13,

        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_FLOWER", Value = 14)]
        QUICKLY_BUY_FLOWER = 14,

        [global::ProtoBuf.ProtoEnum(Name = @"QUICKLY_BUY_MARRY_FIREWORKS", Value = 15)]
        QUICKLY_BUY_MARRY_FIREWORKS = 15
    }


    /// <summary>
    /// Members prefixed RANK_PLAYER_ take 1 to 8, and those prefixed RANK_GUILD_ take 11 and 12.
    /// The values 0, 9 and 10 are unnamed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RankType")]
    public enum RankType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_PLAYER_LEVEL", Value = 1)]
        RANK_PLAYER_LEVEL = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"RANK_PLAYER_CHAPTER_STAR", Value = 2)]
        RANK_PLAYER_CHAPTER_STAR = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"RANK_PLAYER_BATTLE_SCORE", Value = 3)]
        RANK_PLAYER_BATTLE_SCORE = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"RANK_PLAYER_GLAMOUR_SCORE", Value = 4)]
        RANK_PLAYER_GLAMOUR_SCORE = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"RANK_PLAYER_GLAMOUR_SCORE_FOR_MAN", Value = 5)]
        RANK_PLAYER_GLAMOUR_SCORE_FOR_MAN = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"RANK_PLAYER_GLAMOUR_SCORE_FOR_WOMEN", Value = 6)]
        RANK_PLAYER_GLAMOUR_SCORE_FOR_WOMEN = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"RANK_PLAYER_COMBAT_VALUE", Value = 7)]
        RANK_PLAYER_COMBAT_VALUE = 7,

        [global::ProtoBuf.ProtoEnum(Name = @"RANK_PLAYER_PERSONAL_POPULARITY", Value = 8)]
        RANK_PLAYER_PERSONAL_POPULARITY = 8,

        [global::ProtoBuf.ProtoEnum(Name = @"RANK_GUILD_LEVEL", Value = 11)]
        RANK_GUILD_LEVEL = 11,

        [global::ProtoBuf.ProtoEnum(Name = @"RANK_GUILD_ADVANCE_CREDITS", Value = 12)]
        RANK_GUILD_ADVANCE_CREDITS = 12
    }


    /// <summary>
    /// Only 1 and 2 are named, so the default 0 matches neither member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RareMonsterType")]
    public enum RareMonsterType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"RARE_MONSTER", Value = 1)]
        RARE_MONSTER = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"RARE_MONSTER_ACTIVE", Value = 2)]
        RARE_MONSTER_ACTIVE = 2
    }


    /// <summary>
    /// Contiguous from 1 to 14, giving fourteen members, with no zero member. The last three use
    /// the ACTIVITY_ prefix instead of RECHARGE_ACTIVITY_ but continue the same numbering.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RechargeActivityType")]
    public enum RechargeActivityType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"RECHARGE_ACTIVITY_PERSONAL_REBATE", Value = 1)]
        RECHARGE_ACTIVITY_PERSONAL_REBATE = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"RECHARGE_ACTIVITY_RANK_REBATE", Value = 2)]
        RECHARGE_ACTIVITY_RANK_REBATE = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"RECHARGE_ACTIVITY_WING", Value = 3)]
        RECHARGE_ACTIVITY_WING = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"RECHARGE_ACTIVITY_MONTH_CARD", Value = 4)]
        RECHARGE_ACTIVITY_MONTH_CARD = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"RECHARGE_ACTIVITY_LIMIT", Value = 5)]
        RECHARGE_ACTIVITY_LIMIT = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"RECHARGE_ACTIVITY_NEW_GIFT", Value = 6)]
        RECHARGE_ACTIVITY_NEW_GIFT = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"RECHARGE_ACTIVITY_COST", Value = 7)]
        RECHARGE_ACTIVITY_COST = 7,

        [global::ProtoBuf.ProtoEnum(Name = @"RECHARGE_ACTIVITY_EGG", Value = 8)]
        RECHARGE_ACTIVITY_EGG = 8,

        [global::ProtoBuf.ProtoEnum(Name = @"RECHARGE_ACTIVITY_GOLD", Value = 9)]
        RECHARGE_ACTIVITY_GOLD = 9,

        [global::ProtoBuf.ProtoEnum(Name = @"RECHARGE_ACTIVITY_BLESS", Value = 10)]
        RECHARGE_ACTIVITY_BLESS = 10,

        [global::ProtoBuf.ProtoEnum(Name = @"RECHARGE_ACTIVITY_MONEY_PURCHASE", Value = 11)]
        RECHARGE_ACTIVITY_MONEY_PURCHASE = 11,

        [global::ProtoBuf.ProtoEnum(Name = @"ACTIVITY_ROULATE", Value = 12)]
        ACTIVITY_ROULATE = 12,

        [global::ProtoBuf.ProtoEnum(Name = @"ACTIVITY_NORMAL_SHOP", Value = 13)]
        ACTIVITY_NORMAL_SHOP = 13,

        [global::ProtoBuf.ProtoEnum(Name = @"ACTIVITY_GROUP_BUY", Value = 14)]
        ACTIVITY_GROUP_BUY = 14
    }


    /// <summary>
    /// Rises from WHITE = 1 to GOLD = 5, so comparisons on this enum rank WHITE lowest and GOLD
    /// highest. Zero is unnamed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RefinedPropertyQuality")]
    public enum RefinedPropertyQuality
    {
        [global::ProtoBuf.ProtoEnum(Name = @"WHITE", Value = 1)]
        WHITE = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"GREEN", Value = 2)]
        GREEN = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"BLUE", Value = 3)]
        BLUE = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"PURPLE", Value = 4)]
        PURPLE = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"GOLD", Value = 5)]
        GOLD = 5
    }


    /// <summary>
    /// SUCCESSFUL is 1 and each failure reason takes 2 to 4, so a zero result names none of them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RenameResult")]
    public enum RenameResult
    {
        [global::ProtoBuf.ProtoEnum(Name = @"SUCCESSFUL", Value = 1)]
        SUCCESSFUL = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"OLD_NEW_SAME", Value = 2)]
        OLD_NEW_SAME = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"NAME_USED", Value = 3)]
        NAME_USED = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"NAME_INVALID", Value = 4)]
        NAME_INVALID = 4
    }


    /// <summary>
    /// OK is 0 and FAIL is 1, so an unset value reads as OK.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RespondMergeGuildResult")]
    public enum RespondMergeGuildResult
    {
        [global::ProtoBuf.ProtoEnum(Name = @"RESPOND_MERGE_GUILD_OK", Value = 0)]
        RESPOND_MERGE_GUILD_OK = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"RESPOND_MERGE_GUILD_FAIL", Value = 1)]
        RESPOND_MERGE_GUILD_FAIL = 1
    }


    /// <summary>
    /// OK is 0, so an unset value reads as OK. The two nonzero members are 1 and 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RespondToGuildResult")]
    public enum RespondToGuildResult
    {
        [global::ProtoBuf.ProtoEnum(Name = @"RESPOND_TO_GUILD_OK", Value = 0)]
        RESPOND_TO_GUILD_OK = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"RESPOND_TO_GUILD_IS_FINISHED", Value = 1)]
        RESPOND_TO_GUILD_IS_FINISHED = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"RESPOND_GUILD_TIME_LIMIT", Value = 2)]
        RESPOND_GUILD_TIME_LIMIT = 2
    }


    /// <summary>
    /// AGREE is 1 and REJECT is 2, so a zero value names neither answer.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResponseChallengeActivityType")]
    public enum ResponseChallengeActivityType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"AGREE", Value = 1)]
        AGREE = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"REJECT", Value = 2)]
        REJECT = 2
    }


    /// <summary>
    /// Five values from 1 to 5 and no zero member. The first member's Name string matches its
    /// identifier exactly, spelling included, as every other member's does.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResumeCombatResultType")]
    public enum ResumeCombatResultType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"RESUME_COBMAT_SEND_START", Value = 1)]
        RESUME_COBMAT_SEND_START = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"RESUME_COMBAT_SEND_END_ROUND", Value = 2)]
        RESUME_COMBAT_SEND_END_ROUND = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"RESUME_COMBAT_SEND_GET_RESULT", Value = 3)]
        RESUME_COMBAT_SEND_GET_RESULT = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"RESUME_COMBAT_TIME_OUT", Value = 4)]
        RESUME_COMBAT_TIME_OUT = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"RESUME_COMBAT_SYNC_STATE", Value = 5)]
        RESUME_COMBAT_SYNC_STATE = 5
    }


    /// <summary>
    /// The three tree levels take 1 to 3, and zero is unnamed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ScienceType")]
    public enum ScienceType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"COURAGE_TREE_LEVEL", Value = 1)]
        COURAGE_TREE_LEVEL = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"WISDOM_TREE_LEVEL", Value = 2)]
        WISDOM_TREE_LEVEL = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"JUSTICE_TREE_LEVEL", Value = 3)]
        JUSTICE_TREE_LEVEL = 3
    }


    /// <summary>
    /// SUCCESS is 3 and comes after the two failure members. Success therefore cannot be tested as
    /// value 1 or as nonzero; it must be compared with SUCCESS.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SendFlowerResult")]
    public enum SendFlowerResult
    {
        [global::ProtoBuf.ProtoEnum(Name = @"TO_PLAYER_OFF_LINE", Value = 1)]
        TO_PLAYER_OFF_LINE = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"FLOWER_NOT_ENOUGH", Value = 2)]
        FLOWER_NOT_ENOUGH = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"SUCCESS", Value = 3)]
        SUCCESS = 3
    }


    /// <summary>
    /// NOT_SHARE is 0 and so the default. The values rise 0 → 1 → 2 from not shared, to shared, to
    /// reward claimed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ShareStateType")]
    public enum ShareStateType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"NOT_SHARE", Value = 0)]
        NOT_SHARE = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"SHARE_SUCCESS", Value = 1)]
        SHARE_SUCCESS = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"SHARE_HAS_CLAIMED_REWARD", Value = 2)]
        SHARE_HAS_CLAIMED_REWARD = 2
    }


    /// <summary>
    /// SIGN_IN_STATUS_NO is 0 and therefore the default. Values 1 to 3 name the other three
    /// statuses.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SignInStatus")]
    public enum SignInStatus
    {
        [global::ProtoBuf.ProtoEnum(Name = @"SIGN_IN_STATUS_NO", Value = 0)]
        SIGN_IN_STATUS_NO = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"SIGN_IN_STATUS_SIGN", Value = 1)]
        SIGN_IN_STATUS_SIGN = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"SIGN_IN_STATUS_RMB_SIGN", Value = 2)]
        SIGN_IN_STATUS_RMB_SIGN = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"SIGN_IN_STATUS_FAKE_SIGN", Value = 3)]
        SIGN_IN_STATUS_FAKE_SIGN = 3
    }


    /// <summary>
    /// Declared from the highest value to the lowest, 5 down to 2, with no member for 0 or 1.
    /// Enum.GetValues still returns them in ascending order, GREEN first. Values 2 to 5 equal
    /// RefinedPropertyQuality's GREEN through GOLD, but the two are distinct types and need an
    /// explicit cast between them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SignetColor")]
    public enum SignetColor
    {
        [global::ProtoBuf.ProtoEnum(Name = @"SIGNET_COLOR_GOLD", Value = 5)]
        SIGNET_COLOR_GOLD = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"SIGNET_COLOR_PURPLE", Value = 4)]
        SIGNET_COLOR_PURPLE = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"SIGNET_COLOR_BLUE", Value = 3)]
        SIGNET_COLOR_BLUE = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"SIGNET_COLOR_GREEN", Value = 2)]
        SIGNET_COLOR_GREEN = 2
    }
    #endregion

}

#endregion
