/*
 * Declares the integer codes that protobuf-net uses for enum fields in messages, one C# enum per
 * protocol enum. Each member carries a ProtoEnumAttribute whose Value is the number written to and
 * read from the wire, so both ends must agree on the numbers rather than on the member names. The
 * enums hold no state and call nothing; message types with fields of these enums rely on them when
 * they are serialized or read back. The result enums put their success code at 0, while the others
 * start at 1 or leave gaps in their numbering.
 */
using ProtoBuf;
namespace ProtoBuf {
    /// <summary>
    /// The Name here is the name the enum carries in protobuf-net's contract and in any schema
    /// generated from it. An enum field is encoded as its member's number alone, so this name never
    /// appears in the encoded bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AchievementType")]
    public enum AchievementType {
            
        /// <summary>
        /// Members run from 1 to 30 with no gaps and no zero member. A field of this type left at
        /// its C# default therefore holds 0, which matches none of the names here, and
        /// Enum.IsDefined returns false for it.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_CHAPTER_LEVEL_WIN", Value=1)]
        ACHIEVEMENT_CHAPTER_LEVEL_WIN = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_MAP_GUARDIAN_COMMON", Value=2)]
        ACHIEVEMENT_MAP_GUARDIAN_COMMON = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_MAP_GUARDIAN_PERFECT", Value=3)]
        ACHIEVEMENT_MAP_GUARDIAN_PERFECT = 3,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_MAP_GUARDIAN_USE_SPECIFIC_MAGIC_KEYS", Value=4)]
        ACHIEVEMENT_MAP_GUARDIAN_USE_SPECIFIC_MAGIC_KEYS = 4,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_MAP_GUARDIAN_TEAM_COMMON", Value=5)]
        ACHIEVEMENT_MAP_GUARDIAN_TEAM_COMMON = 5,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_LUCKY_TRIP_END_REWARD", Value=6)]
        ACHIEVEMENT_LUCKY_TRIP_END_REWARD = 6,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_LUCKY_TRIP_PAY_ROLL", Value=7)]
        ACHIEVEMENT_LUCKY_TRIP_PAY_ROLL = 7,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_LUCKY_TRIP_MID_REWARD", Value=8)]
        ACHIEVEMENT_LUCKY_TRIP_MID_REWARD = 8,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_LUCKY_TRIP_CHALLENGE_MYSELF", Value=9)]
        ACHIEVEMENT_LUCKY_TRIP_CHALLENGE_MYSELF = 9,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_HUNT_ROUND_REWARD", Value=10)]
        ACHIEVEMENT_HUNT_ROUND_REWARD = 10,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_HUNT_COMPLETE_TASK", Value=11)]
        ACHIEVEMENT_HUNT_COMPLETE_TASK = 11,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_WORLD_BOSS_DAMAGE", Value=12)]
        ACHIEVEMENT_WORLD_BOSS_DAMAGE = 12,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_PVP_BEST_RANK_1", Value=13)]
        ACHIEVEMENT_PVP_BEST_RANK_1 = 13,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_PVP_BEST_RANK_2", Value=14)]
        ACHIEVEMENT_PVP_BEST_RANK_2 = 14,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_PVP_ROUND_REWARD", Value=15)]
        ACHIEVEMENT_PVP_ROUND_REWARD = 15,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_PVP_REVENGE_WIN", Value=16)]
        ACHIEVEMENT_PVP_REVENGE_WIN = 16,
            
        /// <summary>
        /// Each attribute Name repeats its member name exactly as spelled. Changing a Value changes
        /// the number sent, so a peer still expecting 17 would read a different member. Renaming
        /// the member and its attribute Name together leaves the encoded bytes unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_PVP_CHANLLENGE", Value=17)]
        ACHIEVEMENT_PVP_CHANLLENGE = 17,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_OTHER_LOGIN", Value=18)]
        ACHIEVEMENT_OTHER_LOGIN = 18,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_OTHER_FRIENDS", Value=19)]
        ACHIEVEMENT_OTHER_FRIENDS = 19,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_OTHER_TRADE_BUY", Value=20)]
        ACHIEVEMENT_OTHER_TRADE_BUY = 20,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_OTHER_COST_ESSENCE", Value=21)]
        ACHIEVEMENT_OTHER_COST_ESSENCE = 21,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_PET_COMPOSE", Value=22)]
        ACHIEVEMENT_PET_COMPOSE = 22,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_PET_EVOLVE", Value=23)]
        ACHIEVEMENT_PET_EVOLVE = 23,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_PET_SKILL_BOOK_LEVEL_UP", Value=24)]
        ACHIEVEMENT_PET_SKILL_BOOK_LEVEL_UP = 24,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_EQUIPMENT_ENHANCE", Value=25)]
        ACHIEVEMENT_EQUIPMENT_ENHANCE = 25,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_EQUIPMENT_REFINE", Value=26)]
        ACHIEVEMENT_EQUIPMENT_REFINE = 26,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_EQUIPMENT_EQUIP_GEMS", Value=27)]
        ACHIEVEMENT_EQUIPMENT_EQUIP_GEMS = 27,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_BEAST_OWN", Value=28)]
        ACHIEVEMENT_BEAST_OWN = 28,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_BEAST_LEVEL", Value=29)]
        ACHIEVEMENT_BEAST_LEVEL = 29,
            
        /// <summary>
        /// The highest achievement code is 30. Numbers already exchanged must keep their member, so
        /// a new code takes an unused number instead of shifting the existing ones.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ACHIEVEMENT_BEAST_GHOST_COST", Value=30)]
        ACHIEVEMENT_BEAST_GHOST_COST = 30,
    }
    
    /// <summary>
    /// Seven states are numbered 1 through 7, and the numbers rise in the same order as the step
    /// names. Each waiting state sits one below the step it names: WAIT_ALL_COMBAT is 1 and STEP_1
    /// is 2, WAIT_STEP_2 is 4 and STEP_2 is 5, and WAIT_STEP_3 is 6 and STEP_3 is 7. There is no
    /// zero member.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AdvancedPvpStatue")]
    public enum AdvancedPvpStatue {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT", Value=1)]
        ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_STATUE_STEP_1", Value=2)]
        ADVANCED_PVP_STATUE_STEP_1 = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_STATUE_STEP_1_MATCH_END", Value=3)]
        ADVANCED_PVP_STATUE_STEP_1_MATCH_END = 3,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_STATUE_WAIT_STEP_2", Value=4)]
        ADVANCED_PVP_STATUE_WAIT_STEP_2 = 4,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_STATUE_STEP_2", Value=5)]
        ADVANCED_PVP_STATUE_STEP_2 = 5,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_STATUE_WAIT_STEP_3", Value=6)]
        ADVANCED_PVP_STATUE_WAIT_STEP_3 = 6,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_STATUE_STEP_3", Value=7)]
        ADVANCED_PVP_STATUE_STEP_3 = 7,
    }
    
    /// <summary>
    /// The three task codes run from 1 to 3. As with the enums above, 0 is not a member, so a
    /// default value names no task.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AdvancedPvpTaskEnum")]
    public enum AdvancedPvpTaskEnum {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_TASK_JOIN", Value=1)]
        ADVANCED_PVP_TASK_JOIN = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_TASK_WIN", Value=2)]
        ADVANCED_PVP_TASK_WIN = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_TASK_COBAO", Value=3)]
        ADVANCED_PVP_TASK_COBAO = 3,
    }
    
    /// <summary>
    /// Unlike the enums before it, this one has a zero member, ADVANCED_PVP_NO, so a
    /// default-initialized field of this type reads as that member. The numbers 1 and 4 have no
    /// member. For 2, 3 and 5 the number equals the digit in the name, and 6 through 8 continue on
    /// from 5. A cast such as (AdvancedPvpType)4 still compiles but names no member.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AdvancedPvpType")]
    public enum AdvancedPvpType {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_NO", Value=0)]
        ADVANCED_PVP_NO = 0,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_PET_2", Value=2)]
        ADVANCED_PVP_PET_2 = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_PET_3", Value=3)]
        ADVANCED_PVP_PET_3 = 3,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_PET_5", Value=5)]
        ADVANCED_PVP_PET_5 = 5,

        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_PVE", Value=6)]
        ADVANCED_PVP_PVE = 6,

        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_LIGHT_MARSHAL", Value=7)]
        ADVANCED_PVP_LIGHT_MARSHAL = 7,

        [global::ProtoBuf.ProtoEnumAttribute(Name="ADVANCED_PVP_DARK_MARSHAL", Value=8)]
        ADVANCED_PVP_DARK_MARSHAL = 8,
    }
    
    /// <summary>
    /// Success is code 0, so a result field left at its default reads as AGREE_APPLY_JOIN_GUILD_OK.
    /// Only the non-zero values 1 to 3 are failure codes.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AgreeApplyJoinGuildResult")]
    public enum AgreeApplyJoinGuildResult {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="AGREE_APPLY_JOIN_GUILD_OK", Value=0)]
        AGREE_APPLY_JOIN_GUILD_OK = 0,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="AGREE_APPLY_JOIN_GUILD_HAD_JOIN", Value=1)]
        AGREE_APPLY_JOIN_GUILD_HAD_JOIN = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="AGREE_APPLY_JOIN_GUILD_LEAVE_TIME", Value=2)]
        AGREE_APPLY_JOIN_GUILD_LEAVE_TIME = 2,
            
        /// <summary>
        /// This highest code, 3, has no counterpart in AgreeInviteJoinGuildResult, which stops at
        /// 2.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="AGREE_APPLY_JOIN_GUILD_MEMBER_OVERFLOWER", Value=3)]
        AGREE_APPLY_JOIN_GUILD_MEMBER_OVERFLOWER = 3,
    }
    
    /// <summary>
    /// This enum has the same shape as the apply result: 0 for success, and the members at 1 and 2
    /// end with the same suffixes, HAD_JOIN and LEAVE_TIME, as those in AgreeApplyJoinGuildResult.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AgreeInviteJoinGuildResult")]
    public enum AgreeInviteJoinGuildResult {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="AGREE_INVITE_JOIN_GUIL_OK", Value=0)]
        AGREE_INVITE_JOIN_GUIL_OK = 0,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="AGREE_INVITE_JOIN_GUIL_HAD_JOIN", Value=1)]
        AGREE_INVITE_JOIN_GUIL_HAD_JOIN = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="AGREE_INVITE_JOIN_LEAVE_TIME", Value=2)]
        AGREE_INVITE_JOIN_LEAVE_TIME = 2,
    }
    
    /// <summary>
    /// Here LEAVE_TIME is code 1, not 2 as in the two agree results. Casting the number across
    /// enums therefore changes its meaning: AGREE_APPLY_JOIN_GUILD_LEAVE_TIME is 2, which names no
    /// member of this type.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="ApplyJoinGuildResult")]
    public enum ApplyJoinGuildResult {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="APPLY_JOIN_GUILD_OK", Value=0)]
        APPLY_JOIN_GUILD_OK = 0,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="APPLY_JOIN_GUILD_LEAVE_TIME", Value=1)]
        APPLY_JOIN_GUILD_LEAVE_TIME = 1,
    }
    
    /// <summary>
    /// There are two effect codes, 1 and 2, and no zero member, so a default value of 0 matches
    /// neither.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AuxiliaryEffectType")]
    public enum AuxiliaryEffectType {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADD_GOLD_WHEN_COMBAT", Value=1)]
        ADD_GOLD_WHEN_COMBAT = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ADD_XP_WHEN_COMVAT", Value=2)]
        ADD_XP_WHEN_COMVAT = 2,
    }
    
    /// <summary>
    /// The three timing codes run from 1 to 3 in the order of their names, with no zero member.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="BuffEmitTimingType")]
    public enum BuffEmitTimingType {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="BUFF_EMIT_TIMING_ONE", Value=1)]
        BUFF_EMIT_TIMING_ONE = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="BUFF_EMIT_TIMING_TWO", Value=2)]
        BUFF_EMIT_TIMING_TWO = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="BUFF_EMIT_TIMING_THREE", Value=3)]
        BUFF_EMIT_TIMING_THREE = 3,
    }
    
    /// <summary>
    /// The trigger codes use the same numbers 1 to 3 as BuffEmitTimingType, but the two are
    /// distinct types. Converting between them needs an explicit cast, which keeps the number, so
    /// BUFF_TRIGGER_DELAYED (3) would become BUFF_EMIT_TIMING_THREE.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="BuffTriggerType")]
    public enum BuffTriggerType {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="BUFF_TRIGGER_IMMEDIATE", Value=1)]
        BUFF_TRIGGER_IMMEDIATE = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="BUFF_TRIGGER_NEXT_TIME", Value=2)]
        BUFF_TRIGGER_NEXT_TIME = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="BUFF_TRIGGER_DELAYED", Value=3)]
        BUFF_TRIGGER_DELAYED = 3,
    }
}
