/*
 * Declares enumerations that protobuf-net maps between C# members and integer codes, covering
 * combat challenge results, buff kinds, NPC changes, purchase results, chat channels and links,
 * capsule toy kinds and share kinds. Each member's ProtoEnum Value equals its C# constant and its
 * Name repeats the member's spelling, and each ProtoContract Name repeats the enum's own name.
 * Because of this, the integer written to a message and the name used in a schema stay in step. No
 * code runs here, so the only rule to keep is that these numbers match whatever else reads or
 * writes the same messages.
 */
namespace ProtoBuf
{
  
    /// <summary>
    /// The ProtoContract Name is a separate copy of the type name, so renaming the C# enum does not
    /// change the name protobuf-net reports for it. The same holds for each ProtoEnum Name when a
    /// member is renamed. Values here run from 0 to 19 with no gaps, and every code fits in a
    /// single varint byte on the wire. The Serializable attribute marks the type for .NET runtime
    /// serialization in addition to protobuf-net.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombatChallengeFailType")]
    public enum CombatChallengeFailType
    {
            
      /// <summary>
      /// Being the zero member, this is what default(CombatChallengeFailType) and any unassigned
      /// field of this type hold. Code that reads an unset value therefore sees this member rather
      /// than an unnamed number.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CHALLENGE_OK", Value=0)]
      CHALLENGE_OK = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GURADIAN_NOT_READY", Value=1)]
      GURADIAN_NOT_READY = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GURADIAN_KEYS_NOT_ENOUGH", Value=2)]
      GURADIAN_KEYS_NOT_ENOUGH = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GUARDIAN_OFFLINE", Value=3)]
      GUARDIAN_OFFLINE = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MAP_NOT_OPEN", Value=4)]
      MAP_NOT_OPEN = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"WILD_LOCK_FAIL", Value=5)]
      WILD_LOCK_FAIL = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EXPLORING", Value=6)]
      EXPLORING = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PHYSICAL_POWER_NOT_ENOUGH", Value=7)]
      PHYSICAL_POWER_NOT_ENOUGH = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHAPTER_NO_LEFT_TIMES", Value=8)]
      CHAPTER_NO_LEFT_TIMES = 8,
            
      /// <summary>
      /// Values keep climbing by one from here, so a cast such as (CombatChallengeFailType)9 lands
      /// on this member. A value outside 0 to 19 casts to an unnamed number that Enum.IsDefined
      /// rejects.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"HUNT_NOT_ENOUGH_MEMBERS", Value=9)]
      HUNT_NOT_ENOUGH_MEMBERS = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LADDER_LOCK_FAIL", Value=10)]
      LADDER_LOCK_FAIL = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_NOT_OPEN", Value=11)]
      ACTIVITY_NOT_OPEN = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_TIME_LIMIT", Value=12)]
      ACTIVITY_TIME_LIMIT = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_LEVEL_NOT_ENOUGH", Value=13)]
      ACTIVITY_LEVEL_NOT_ENOUGH = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MONSTER_IS_COMBAT", Value=14)]
      MONSTER_IS_COMBAT = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MONSTER_IS_MISS", Value=15)]
      MONSTER_IS_MISS = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_OFFLINE", Value=16)]
      PLAYER_OFFLINE = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_IS_COMBAT", Value=17)]
      PLAYER_IS_COMBAT = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EXPLORING_ENDS", Value=18)]
      EXPLORING_ENDS = 18,
            
      /// <summary>
      /// This is the last member and has no trailing comma, so a new member needs a comma added
      /// here. The next unused value is 20, which keeps the run contiguous.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"HUNT_TEAMATE_OFFLINE", Value=19)]
      HUNT_TEAMATE_OFFLINE = 19
    }
  
    /// <summary>
    /// There is no zero member, so default(CityRuinsNpcChangeType) is 0, which has no name.
    /// Enum.IsDefined returns false for it and ToString gives "0". A switch over this type sees
    /// that unnamed value for any variable or field never assigned one of the three codes below.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityRuinsNpcChangeType")]
    public enum CityRuinsNpcChangeType
    {
            
      /// <summary>
      /// The first code is 1, so an unset variable of this type never equals this member without an
      /// explicit assignment.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CITY_RUINS_NPC_IDLE", Value=1)]
      CITY_RUINS_NPC_IDLE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CITY_RUINS_NPC_REMOVE", Value=2)]
      CITY_RUINS_NPC_REMOVE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CITY_RUINS_NPC_COMBATING", Value=3)]
      CITY_RUINS_NPC_COMBATING = 3
    }
  
    /// <summary>
    /// This is the largest enum here, and its values ascend but are not contiguous: 30, 31, 100 and
    /// 107 to 110 have no member, so casting those integers gives unnamed values. It has no Flags
    /// attribute, so the codes are not bits. For example, BUFF_DROP_HP | BUFF_EXHAUST_ENERGY is 1 |
    /// 2 = 3, which is BUFF_HP_SHIELD, not a combination of the two. Codes up to 127 take one
    /// varint byte on the wire, and 128 and above take two.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffType")]
    public enum BuffType
    {
            
      /// <summary>
      /// As the zero member, this is the value of default(BuffType) and of any field of this type
      /// that was never set.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_NONE", Value=0)]
      BUFF_NONE = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_DROP_HP", Value=1)]
      BUFF_DROP_HP = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_EXHAUST_ENERGY", Value=2)]
      BUFF_EXHAUST_ENERGY = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_HP_SHIELD", Value=3)]
      BUFF_HP_SHIELD = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_SPEED_UP", Value=4)]
      BUFF_SPEED_UP = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_CLEAR_CD", Value=5)]
      BUFF_CLEAR_CD = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADJUST_DEFENSE", Value=6)]
      BUFF_ADJUST_DEFENSE = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADJUST_DAMAGE", Value=7)]
      BUFF_ADJUST_DAMAGE = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADJUST_HIT", Value=8)]
      BUFF_ADJUST_HIT = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADJUST_DODGE", Value=9)]
      BUFF_ADJUST_DODGE = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADJUST_PARRY", Value=10)]
      BUFF_ADJUST_PARRY = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADJUST_CRIT_DAMAGE", Value=11)]
      BUFF_ADJUST_CRIT_DAMAGE = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADJUST_CRITICAL", Value=12)]
      BUFF_ADJUST_CRITICAL = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADJUST_TOUGHNESS", Value=13)]
      BUFF_ADJUST_TOUGHNESS = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_SNEER", Value=14)]
      BUFF_SNEER = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_HIDE", Value=15)]
      BUFF_HIDE = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_CONNECT_SOUL", Value=16)]
      BUFF_CONNECT_SOUL = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_REVIVE", Value=17)]
      BUFF_REVIVE = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_TOLERATE", Value=18)]
      BUFF_TOLERATE = 18,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_RECOVER_HP", Value=19)]
      BUFF_RECOVER_HP = 19,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_USE_TOLERANCE", Value=20)]
      BUFF_USE_TOLERANCE = 20,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_BOUNCE_DAMAGE", Value=21)]
      BUFF_BOUNCE_DAMAGE = 21,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_LIMIT_SKILL", Value=22)]
      BUFF_LIMIT_SKILL = 22,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_INCREASE_NEXT_DAMAGE", Value=23)]
      BUFF_INCREASE_NEXT_DAMAGE = 23,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_CLEAR_BUFF", Value=24)]
      BUFF_CLEAR_BUFF = 24,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_FIGHT_BACK", Value=25)]
      BUFF_FIGHT_BACK = 25,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_DOUBLE_ATTACK", Value=26)]
      BUFF_DOUBLE_ATTACK = 26,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_MUTIPLE_SUCK_HP", Value=27)]
      BUFF_MUTIPLE_SUCK_HP = 27,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_IRON_BODY", Value=28)]
      BUFF_IRON_BODY = 28,
            
      /// <summary>
      /// This is the last code before the gap, since 30 and 31 are skipped and the next member is
      /// 32. A lookup keyed on consecutive integers from 0 would find no member at those two
      /// values.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADJUST_REMEDY", Value=29)]
      BUFF_ADJUST_REMEDY = 29,
            
      /// <summary>
      /// The numbering resumes here at 32 after the unused 30 and 31. A new member placed in that
      /// gap must take one of those two values to avoid colliding with an existing code.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_HIT_OTHER_ADD_ENERGY", Value=32)]
      BUFF_HIT_OTHER_ADD_ENERGY = 32,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_HIT_BY_OTHER_ADD_ENERGY", Value=33)]
      BUFF_HIT_BY_OTHER_ADD_ENERGY = 33,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_DEATH_SUMMON", Value=34)]
      BUFF_DEATH_SUMMON = 34,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_RESIST_DEADLY_HIT", Value=35)]
      BUFF_RESIST_DEADLY_HIT = 35,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_CONTROL_ENEMY", Value=36)]
      BUFF_CONTROL_ENEMY = 36,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_FAKE_DEATH", Value=37)]
      BUFF_FAKE_DEATH = 37,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_ATTACK_PERCENT", Value=38)]
      BUFF_ADD_BASEPRO_ATTACK_PERCENT = 38,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_DEFENCE_PERCENT", Value=39)]
      BUFF_ADD_BASEPRO_DEFENCE_PERCENT = 39,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_MAX_HP_PERCENT", Value=40)]
      BUFF_ADD_BASEPRO_MAX_HP_PERCENT = 40,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_SPEED_PERCENT", Value=41)]
      BUFF_ADD_BASEPRO_SPEED_PERCENT = 41,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_CRIT_WHEN_MISS", Value=42)]
      BUFF_ADD_CRIT_WHEN_MISS = 42,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_REDUCE_DEADLY_DAMAGE", Value=43)]
      BUFF_REDUCE_DEADLY_DAMAGE = 43,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_IGNORE_CD", Value=44)]
      BUFF_IGNORE_CD = 44,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_NEXT_ATTACK_ADD_DAMAGE", Value=45)]
      BUFF_NEXT_ATTACK_ADD_DAMAGE = 45,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_NEXT_ATTACK_ADD_CRIT", Value=46)]
      BUFF_NEXT_ATTACK_ADD_CRIT = 46,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_AVOID_NEXT_DAMAGE", Value=47)]
      BUFF_AVOID_NEXT_DAMAGE = 47,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_MONSTER_DEATH_SUMMON", Value=48)]
      BUFF_MONSTER_DEATH_SUMMON = 48,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_HP_OR_REVIVE", Value=49)]
      BUFF_ADD_HP_OR_REVIVE = 49,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_IMMEDIATE_SKILL_AFTER_KILL", Value=50)]
      BUFF_IMMEDIATE_SKILL_AFTER_KILL = 50,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_DAMAGE_ADJUST_N", Value=51)]
      BUFF_ADD_DAMAGE_ADJUST_N = 51,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_MORE_DAMAGE_ON_CRIT", Value=52)]
      BUFF_MORE_DAMAGE_ON_CRIT = 52,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_MORE_DAMAGE_TO_LOW_HP_RATIO", Value=53)]
      BUFF_MORE_DAMAGE_TO_LOW_HP_RATIO = 53,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_TURN_BACK_PROGRESS_BAR", Value=54)]
      BUFF_TURN_BACK_PROGRESS_BAR = 54,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_RECOVER_ENERGY", Value=55)]
      BUFF_RECOVER_ENERGY = 55,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_MORE_DAMAGE_BY_HP_RATIO", Value=56)]
      BUFF_MORE_DAMAGE_BY_HP_RATIO = 56,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_LESS_DAMAGE_BY_HP_RATIO", Value=57)]
      BUFF_LESS_DAMAGE_BY_HP_RATIO = 57,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_LESS_SPEED_BY_HP_RATIO", Value=58)]
      BUFF_LESS_SPEED_BY_HP_RATIO = 58,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_HP_BY_DAMAGE", Value=59)]
      BUFF_ADD_HP_BY_DAMAGE = 59,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADJUST_WRECK", Value=60)]
      BUFF_ADJUST_WRECK = 60,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_HIT", Value=61)]
      BUFF_ADD_BASEPRO_HIT = 61,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_DODGE", Value=62)]
      BUFF_ADD_BASEPRO_DODGE = 62,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_CRITICAL", Value=63)]
      BUFF_ADD_BASEPRO_CRITICAL = 63,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_TOUGHNESS", Value=64)]
      BUFF_ADD_BASEPRO_TOUGHNESS = 64,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_PARRY", Value=65)]
      BUFF_ADD_BASEPRO_PARRY = 65,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_WRECK", Value=66)]
      BUFF_ADD_BASEPRO_WRECK = 66,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_CRIT_DAMAGE", Value=67)]
      BUFF_ADD_BASEPRO_CRIT_DAMAGE = 67,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_VAMPIRE_HP", Value=68)]
      BUFF_VAMPIRE_HP = 68,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_KILL_ODDS", Value=69)]
      BUFF_KILL_ODDS = 69,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_CRIT_DROP_HP", Value=70)]
      BUFF_CRIT_DROP_HP = 70,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_SILENCE", Value=71)]
      BUFF_SILENCE = 71,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_ATTACK_VALUE", Value=72)]
      BUFF_ADD_BASEPRO_ATTACK_VALUE = 72,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_DEFENCE_VALUE", Value=73)]
      BUFF_ADD_BASEPRO_DEFENCE_VALUE = 73,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_MAX_HP_VALUE", Value=74)]
      BUFF_ADD_BASEPRO_MAX_HP_VALUE = 74,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_REPLACE_AUTO_SKILL", Value=75)]
      BUFF_REPLACE_AUTO_SKILL = 75,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_SINGLE_SUCK_HP", Value=76)]
      BUFF_SINGLE_SUCK_HP = 76,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_BASEPRO_ENERY", Value=77)]
      BUFF_ADD_BASEPRO_ENERY = 77,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_TEAMMATE_BE_KILLED", Value=78)]
      BUFF_TEAMMATE_BE_KILLED = 78,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_SECOND_SKILL_TARGET", Value=79)]
      BUFF_SECOND_SKILL_TARGET = 79,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_SECOND_SKILL_EMITTER", Value=80)]
      BUFF_SECOND_SKILL_EMITTER = 80,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_EVENT_ATTACK", Value=81)]
      BUFF_EVENT_ATTACK = 81,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_MULTI_STAGE_BOSS", Value=82)]
      BUFF_MULTI_STAGE_BOSS = 82,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_CHANGE_IDLE", Value=83)]
      BUFF_CHANGE_IDLE = 83,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_REPLACE_AI_SKILL", Value=84)]
      BUFF_REPLACE_AI_SKILL = 84,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_PASSIVE_SKILL", Value=85)]
      BUFF_ADD_PASSIVE_SKILL = 85,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_REMOVE_BOSS_DEFENSE_WHEN_DEATH", Value=86)]
      BUFF_REMOVE_BOSS_DEFENSE_WHEN_DEATH = 86,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_SPECIAL_SKILL_WHEN_DEATH", Value=87)]
      BUFF_SPECIAL_SKILL_WHEN_DEATH = 87,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_REPLACE_PASSIVE_SKILL", Value=88)]
      BUFF_REPLACE_PASSIVE_SKILL = 88,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_INIT_PROGRESS", Value=89)]
      BUFF_ADD_INIT_PROGRESS = 89,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_TURN_TO_ELITE_MONSTER", Value=90)]
      BUFF_TURN_TO_ELITE_MONSTER = 90,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_FOUTH_GUARDIAN_BOSS_REMOVE_DEFENSE", Value=91)]
      BUFF_FOUTH_GUARDIAN_BOSS_REMOVE_DEFENSE = 91,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_F_DEFENSE_ADJUST", Value=92)]
      BUFF_ADD_F_DEFENSE_ADJUST = 92,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_WILL_KILL_CRAZY_IN_FUTURE", Value=93)]
      BUFF_WILL_KILL_CRAZY_IN_FUTURE = 93,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_WILL_BE_KILLED_IN_FUTURE", Value=94)]
      BUFF_WILL_BE_KILLED_IN_FUTURE = 94,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_WILL_BREAK_BOSS_ON_DEATH", Value=95)]
      BUFF_WILL_BREAK_BOSS_ON_DEATH = 95,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_PROPERTY_BY_ADD", Value=96)]
      BUFF_ADD_PROPERTY_BY_ADD = 96,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_ATTACK_PER_ATTACK", Value=97)]
      BUFF_ADD_ATTACK_PER_ATTACK = 97,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_PROTECT_BACK_COMBATER", Value=98)]
      BUFF_PROTECT_BACK_COMBATER = 98,
            
      /// <summary>
      /// This is the last member before 100, which has no member, so the next defined code is 101.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_TRIGGER_SPECIFIC_BUFF_ON_ATTACKED", Value=99)]
      BUFF_TRIGGER_SPECIFIC_BUFF_ON_ATTACKED = 99,
            
      /// <summary>
      /// The numbering resumes at 101, leaving 100 unassigned. The members from here to 106 form a
      /// contiguous block.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_WEEK", Value=101)]
      BUFF_WEEK = 101,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_SUNDER_ARMOR", Value=102)]
      BUFF_SUNDER_ARMOR = 102,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_SLOW_SPEED", Value=103)]
      BUFF_SLOW_SPEED = 103,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_FROZEN", Value=104)]
      BUFF_FROZEN = 104,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_STUN", Value=105)]
      BUFF_STUN = 105,
            
      /// <summary>
      /// This is the end of the 101 to 106 block. The values 107 to 110 are unused, and the next
      /// member starts at 111.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_BURN", Value=106)]
      BUFF_BURN = 106,
            
      /// <summary>
      /// The numbering resumes at 111 after the unused 107 to 110, and it then runs without gaps up
      /// to 133.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_OR_REMOVE_ENERGY", Value=111)]
      BUFF_ADD_OR_REMOVE_ENERGY = 111,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_CREATE_NEW_MONSTER", Value=112)]
      BUFF_CREATE_NEW_MONSTER = 112,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_DAMAGE_WHEN_KILL", Value=113)]
      BUFF_ADD_DAMAGE_WHEN_KILL = 113,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ENERGY_TO_HP_WHEN_DIE", Value=114)]
      BUFF_ENERGY_TO_HP_WHEN_DIE = 114,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_ATTACK_BY_HP", Value=115)]
      BUFF_ADD_ATTACK_BY_HP = 115,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_PROPERTY_DURATION_BY_ADD", Value=116)]
      BUFF_ADD_PROPERTY_DURATION_BY_ADD = 116,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_RUN_TO_NEXT_STAGE", Value=117)]
      BUFF_RUN_TO_NEXT_STAGE = 117,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_EMIT_SKILL_WHEN_STOP", Value=118)]
      BUFF_EMIT_SKILL_WHEN_STOP = 118,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_END_COMBAT_WHEN_DIE", Value=119)]
      BUFF_END_COMBAT_WHEN_DIE = 119,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_EMIT_SKILL_WHEN_REACH_DEATH_COUNT", Value=120)]
      BUFF_EMIT_SKILL_WHEN_REACH_DEATH_COUNT = 120,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_REPLACE_IF_CONFLICT", Value=121)]
      BUFF_REPLACE_IF_CONFLICT = 121,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_CREATE_NEW_MONSTER_AND_INIT_AI", Value=122)]
      BUFF_CREATE_NEW_MONSTER_AND_INIT_AI = 122,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_CREATE_NEW_UNTARGETABLE_MONSTER", Value=123)]
      BUFF_CREATE_NEW_UNTARGETABLE_MONSTER = 123,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_REMOVE_HP_BY_RATIO", Value=124)]
      BUFF_REMOVE_HP_BY_RATIO = 124,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_HP", Value=125)]
      BUFF_ADD_HP = 125,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_EMIT_BUFF_WHEN_DEATH", Value=126)]
      BUFF_EMIT_BUFF_WHEN_DEATH = 126,
            
      /// <summary>
      /// This code, 127, is the largest that still fits in one varint byte, encoded as 0x7F.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_ALL_DAMAGE_WHEN_LOW_HP", Value=127)]
      BUFF_ADD_ALL_DAMAGE_WHEN_LOW_HP = 127,
            
      /// <summary>
      /// This is the first member needing two varint bytes. Its value 128 has low seven bits of 0,
      /// written with the continuation bit as 0x80, followed by the remaining 1 written as 0x01.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_DAMAGE_BY_TARGET_COUNT", Value=128)]
      BUFF_ADD_DAMAGE_BY_TARGET_COUNT = 128,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_PARALYSIS", Value=129)]
      BUFF_PARALYSIS = 129,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_COUPLE_SAVE", Value=130)]
      BUFF_COUPLE_SAVE = 130,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_ADD_F_DEFENSE_ADJUST_2", Value=131)]
      BUFF_ADD_F_DEFENSE_ADJUST_2 = 131,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_CONVERGE", Value=132)]
      BUFF_CONVERGE = 132,
            
      /// <summary>
      /// This is the highest code at 133, the final member with no trailing comma. It encodes as
      /// 0x85 0x01: the low seven bits give 5, set with the continuation bit to 0x85, followed by
      /// 1. A new member appended after it would take 134 unless it fills one of the gaps.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUFF_MARK", Value=133)]
      BUFF_MARK = 133
    }
  
    /// <summary>
    /// There is no zero member, so default(BuyFashionResult) is an unnamed 0. The success code sits
    /// in the middle of the failure codes at 3. Code checking for success must compare against
    /// BUY_FASHION_SUCCESS explicitly, not test for zero or for the first member.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyFashionResult")]
    public enum BuyFashionResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"DIAMOND_NO_ENOUGH", Value=1)]
      DIAMOND_NO_ENOUGH = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GLAMOUR_NO_ENOUGH", Value=2)]
      GLAMOUR_NO_ENOUGH = 2,
            
      /// <summary>
      /// The success value is 3, with failure codes both below (1, 2) and above (4, 5). A range
      /// check such as "less than 3 means failure" would miss FASHION_NOT_MATCH and LEVEL_TOO_LOW.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUY_FASHION_SUCCESS", Value=3)]
      BUY_FASHION_SUCCESS = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FASHION_NOT_MATCH", Value=4)]
      FASHION_NOT_MATCH = 4,
            
      /// <summary>
      /// This is the last member at 5, and the codes 1 to 5 have no gaps.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"LEVEL_TOO_LOW", Value=5)]
      LEVEL_TOO_LOW = 5
    }
  
    /// <summary>
    /// Channel codes run contiguously from 1 to 8 with no zero member. An unset ChannelType
    /// variable therefore holds 0, which matches no channel, and Enum.IsDefined returns false for
    /// it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChannelType")]
    public enum ChannelType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_WORLD", Value=1)]
      CHANNEL_WORLD = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_PRIVATE", Value=2)]
      CHANNEL_PRIVATE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_MAP", Value=3)]
      CHANNEL_MAP = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_FRIEND", Value=4)]
      CHANNEL_FRIEND = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_SYSTEM", Value=5)]
      CHANNEL_SYSTEM = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_TEAM", Value=6)]
      CHANNEL_TEAM = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_GUILD", Value=7)]
      CHANNEL_GUILD = 7,
            
      /// <summary>
      /// This is the highest channel code and has no trailing comma. Casting any integer above 8 to
      /// ChannelType gives an unnamed value.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_TEAM_MATCH", Value=8)]
      CHANNEL_TEAM_MATCH = 8
    }
  
    /// <summary>
    /// This enum has a zero member, so default(CapsuleToysType) is CAPSULE_TOYS_TYPE_KEY. An
    /// unassigned field of this type reads as that kind rather than as an absent value. The codes
    /// run contiguously from 0 to 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CapsuleToysType")]
    public enum CapsuleToysType
    {
            
      /// <summary>
      /// Because this member is 0, code cannot tell an explicitly chosen CAPSULE_TOYS_TYPE_KEY from
      /// a field left at its default.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CAPSULE_TOYS_TYPE_KEY", Value=0)]
      CAPSULE_TOYS_TYPE_KEY = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CAPSULE_TOYS_TYPE_SINGLE", Value=1)]
      CAPSULE_TOYS_TYPE_SINGLE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CAPSULE_TOYS_TYPE_SUM", Value=2)]
      CAPSULE_TOYS_TYPE_SUM = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CAPSULE_TOYS_TYPE_CIRCLE", Value=3)]
      CAPSULE_TOYS_TYPE_CIRCLE = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CAPSULE_TOYS_TYPE_NORMAL", Value=4)]
      CAPSULE_TOYS_TYPE_NORMAL = 4
    }
  
    /// <summary>
    /// Link kinds run from 1 to 5 with no zero member, so default(ChatHyperlinkType) is an unnamed
    /// 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatHyperlinkType")]
    public enum ChatHyperlinkType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHAT_HYPERLINK_PET", Value=1)]
      CHAT_HYPERLINK_PET = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHAT_HYPERLINK_PET_SPIRIT", Value=2)]
      CHAT_HYPERLINK_PET_SPIRIT = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHAT_HYPERLINK_TRADE", Value=3)]
      CHAT_HYPERLINK_TRADE = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHAT_HYPERLINK_TEAM", Value=4)]
      CHAT_HYPERLINK_TEAM = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHAT_HYPERLINK_SIGNET", Value=5)]
      CHAT_HYPERLINK_SIGNET = 5
    }
  
    /// <summary>
    /// This type's name differs in letter case from ChatHyperlinkType above, and the ProtoContract
    /// Name keeps that exact spelling. The two are distinct types and schema names. It holds only
    /// codes 1 and 2, and default(ChatHyperLinkQuickFunction) is an unnamed 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatHyperLinkQuickFunction")]
    public enum ChatHyperLinkQuickFunction
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"TEAM_APPLICATION", Value=1)]
      TEAM_APPLICATION = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TEAM_INVITATION", Value=2)]
      TEAM_INVITATION = 2
    }
  
    /// <summary>
    /// Success here is code 1, not 0, and there is no zero member. An unset BuyFromMarketResult
    /// therefore equals neither of the two named results.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyFromMarketResult")]
    public enum BuyFromMarketResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUY_FROM_MARKET_OK", Value=1)]
      BUY_FROM_MARKET_OK = 1,
            
      /// <summary>
      /// This is the only non-success code currently named. Any value other than 1 or 2 casts to an
      /// unnamed number.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BUY_FROM_MARKET_TODAY_REACH_MAX", Value=2)]
      BUY_FROM_MARKET_TODAY_REACH_MAX = 2
    }
  
    /// <summary>
    /// There is a single member with value 1 and no zero member. The only named value is SHARE_PET,
    /// and default(ClientShareType) is an unnamed 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientShareType")]
    public enum ClientShareType
    {
            
      /// <summary>
      /// This member has no trailing comma, so adding a second member needs one here. The next
      /// unused value is 2.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SHARE_PET", Value=1)]
      SHARE_PET = 1
    }
}
