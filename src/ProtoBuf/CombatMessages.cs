#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    /// <summary>
    /// Carries a combat outcome. combat_type is always written, relation_score is a repeated list,
    /// and twelve optional per-mode result objects stay null and off the wire unless set. Nothing
    /// here links combat_type to which result object is filled, so any number of them may be
    /// non-null at once, and readers must pick the one they need.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCombatResultResponse")]
    public class GetCombatResultResponse : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Starts at the enum's zero value; because the member is required, that zero is still
        /// written when nothing assigns it.
        /// </summary>
        private ProtoBuf.CombatType _combat_type;

        /// <summary>
        /// TwosComplement writes the enum's integer as a plain varint, so a negative member would
        /// cost ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"combat_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ProtoBuf.CombatType combat_type
        {
            get { return _combat_type; }
            set { _combat_type = value; }
        }
        /// <summary>
        /// Created eagerly and readonly so the getter never returns null; callers fill it with Add
        /// rather than assigning, and deserializing into an existing instance appends to what is
        /// already there.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProtoBuf.FriendRelationScoreDto> _relation_score = new global::System.Collections.Generic.List<ProtoBuf.FriendRelationScoreDto>();
        /// <summary>
        /// Field 18 sits first in the source, but only the number fixes its wire identity; an empty
        /// list writes nothing, and a new member must take a number no other member of this class
        /// uses.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, Name=@"relation_score", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoBuf.FriendRelationScoreDto> relation_score
        {
            get { return _relation_score; }
        }
    
        /// <summary>
        /// Null means absent: with DefaultValue(null) a null result is skipped on write, and a
        /// reader that never saw field 3 keeps null here.
        /// </summary>
        private ProtoBuf.ChapterLevelCombatResultDto _chapter_level_combat_result;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chapter_level_combat_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.ChapterLevelCombatResultDto chapter_level_combat_result
        {
            get { return _chapter_level_combat_result; }
            set { _chapter_level_combat_result = value; }
        }
        private ProtoBuf.MapGuardianCombatResultDto _map_guardian_combat_result;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"map_guardian_combat_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.MapGuardianCombatResultDto map_guardian_combat_result
        {
            get { return _map_guardian_combat_result; }
            set { _map_guardian_combat_result = value; }
        }
        private ProtoBuf.MapExplorationCombatResultDto _map_exploration_combat_result;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"map_exploration_combat_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.MapExplorationCombatResultDto map_exploration_combat_result
        {
            get { return _map_exploration_combat_result; }
            set { _map_exploration_combat_result = value; }
        }
        private ProtoBuf.WorldBossCombatResultDto _world_boss_combat_result;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"world_boss_combat_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.WorldBossCombatResultDto world_boss_combat_result
        {
            get { return _world_boss_combat_result; }
            set { _world_boss_combat_result = value; }
        }
        private ProtoBuf.DefaultCombatResultDto _default_combat_result;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"default_combat_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.DefaultCombatResultDto default_combat_result
        {
            get { return _default_combat_result; }
            set { _default_combat_result = value; }
        }
        private ProtoBuf.ActivityCombatResultDto _activity_combat_result;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"activity_combat_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.ActivityCombatResultDto activity_combat_result
        {
            get { return _activity_combat_result; }
            set { _activity_combat_result = value; }
        }
        /// <summary>
        /// DefaultValue(0) makes a zero reward go unwritten, so a reader sees 0 both when the
        /// sender set 0 and when it never set the field; the two cases cannot be told apart.
        /// </summary>
        private int _guild_team_reward = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guild_team_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guild_team_reward
        {
            get { return _guild_team_reward; }
            set { _guild_team_reward = value; }
        }
        private ProtoBuf.RealPVPCombatResultDto _real_pvp_combat_result;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"real_pvp_combat_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.RealPVPCombatResultDto real_pvp_combat_result
        {
            get { return _real_pvp_combat_result; }
            set { _real_pvp_combat_result = value; }
        }
        /// <summary>
        /// Same rule for a bool: false is never written, so absence and an explicit false both read
        /// back as false.
        /// </summary>
        private bool _auxiliary_pet_reward = default(bool);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"auxiliary_pet_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool auxiliary_pet_reward
        {
            get { return _auxiliary_pet_reward; }
            set { _auxiliary_pet_reward = value; }
        }
        private ProtoBuf.LadderCombatResultDto _ladder_combat_result;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ladder_combat_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.LadderCombatResultDto ladder_combat_result
        {
            get { return _ladder_combat_result; }
            set { _ladder_combat_result = value; }
        }
        private ProtoBuf.CityRuinsCombatResultDto _city_ruins_result;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"city_ruins_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.CityRuinsCombatResultDto city_ruins_result
        {
            get { return _city_ruins_result; }
            set { _city_ruins_result = value; }
        }
        private ProtoBuf.VirtualCombatResultDto _virtual_battle_result;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"virtual_battle_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.VirtualCombatResultDto virtual_battle_result
        {
            get { return _virtual_battle_result; }
            set { _virtual_battle_result = value; }
        }
        private ProtoBuf.GuildFightCombatResultDto _guild_fight_result;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"guild_fight_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.GuildFightCombatResultDto guild_fight_result
        {
            get { return _guild_fight_result; }
            set { _guild_fight_result = value; }
        }
        private ProtoBuf.MonsterNianCombatResultDto _monster_nian_result;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"monster_nian_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.MonsterNianCombatResultDto monster_nian_result
        {
            get { return _monster_nian_result; }
            set { _monster_nian_result = value; }
        }
        private ProtoBuf.EternalCombatResultDto _eternal_combat_result;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"eternal_combat_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.EternalCombatResultDto eternal_combat_result
        {
            get { return _eternal_combat_result; }
            set { _eternal_combat_result = value; }
        }
        /// <summary>
        /// Holds wire fields this class does not declare, so they are written back out again; stays
        /// null until the library asks for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Delegates to Extensible.GetExtensionObject, which creates the store only when
        /// createIfMissing is true and the field is still null; a read-only probe with false gets
        /// null back instead of a new object.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no members, so its body serializes to zero bytes unless extension data was kept;
    /// whatever tells the receiver which message this is must travel outside the body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCombatStateRequest")]
    public class GetCombatStateRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Returns the list of combater states and nothing else; an empty list writes no bytes, giving
    /// an empty body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCombatStateResponse")]
    public class GetCombatStateResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly list like the others: fill it in place, and expect a reused instance to
        /// accumulate entries across reads.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProtoBuf.CombaterStateDto> _combater_state = new global::System.Collections.Generic.List<ProtoBuf.CombaterStateDto>();
        [global::ProtoBuf.ProtoMember(1, Name=@"combater_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoBuf.CombaterStateDto> combater_state
        {
            get { return _combater_state; }
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both members are required, so stage and join_combat_type are written even when they are
    /// zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResumeCombatRequest")]
    public class ResumeCombatRequest : global::ProtoBuf.IExtensible
    {

        private int _stage;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stage
        {
            get { return _stage; }
            set { _stage = value; }
        }
        /// <summary>
        /// Typed as int rather than an enum, so any integer passes through unchecked at this layer.
        /// </summary>
        private int _join_combat_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"join_combat_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int join_combat_type
        {
            get { return _join_combat_type; }
            set { _join_combat_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// result (field 1) is the one required member; the state list is field 2 and the other four
    /// fields are optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResumeCombatResponse")]
    public class ResumeCombatResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 2 though declared before result; an empty list leaves the field off entirely.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProtoBuf.CombaterStateDto> _combater_state = new global::System.Collections.Generic.List<ProtoBuf.CombaterStateDto>();
        [global::ProtoBuf.ProtoMember(2, Name=@"combater_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoBuf.CombaterStateDto> combater_state
        {
            get { return _combater_state; }
        }
    
        /// <summary>
        /// Only _result lacks an initializer, since its required property is always written; the
        /// optional ints start at 0 and _guest_team at null, matching their DefaultValue attributes
        /// so an untouched field is skipped on write.
        /// </summary>
        private ProtoBuf.ResumeCombatResultType _result;
        private int _current_stage = default(int);
        private int _countdown_time = default(int);
        private int _combat_cfg_id = default(int);
        private ProtoBuf.CombatTeamDto _guest_team;

        /// <summary>
        /// Enum written as a varint of its integer value; its zero value is still sent because the
        /// member is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ProtoBuf.ResumeCombatResultType result
        {
            get { return _result; }
            set { _result = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"current_stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int current_stage
        {
            get { return _current_stage; }
            set { _current_stage = value; }
        }
        /// <summary>
        /// A countdown of 0 is not written, so a reader cannot tell a zero countdown from one that
        /// was never set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"countdown_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int countdown_time
        {
            get { return _countdown_time; }
            set { _countdown_time = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"combat_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int combat_cfg_id
        {
            get { return _combat_cfg_id; }
            set { _combat_cfg_id = value; }
        }
        /// <summary>
        /// A nested message: null is skipped on write, and a reader keeps null when field 6 is
        /// missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guest_team", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.CombatTeamDto guest_team
        {
            get { return _guest_team; }
            set { _guest_team = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps one BarrageDto as required field 1, the same shape as SendBarragePush, so bytes
    /// written from either class parse cleanly as the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendBarrageRequest")]
    public class SendBarrageRequest : global::ProtoBuf.IExtensible
    {

        private ProtoBuf.BarrageDto _barrage;

        /// <summary>
        /// Required, so the serializer always writes this field; it is a nested message written
        /// with its own length prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"barrage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoBuf.BarrageDto barrage
        {
            get { return _barrage; }
            set { _barrage = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Empty acknowledgement; like the other memberless messages its body is zero bytes when no
    /// extension data is held.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendBarrageResponse")]
    public class SendBarrageResponse : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same single-field layout as SendBarrageRequest: one required BarrageDto at field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendBarragePush")]
    public class SendBarragePush : global::ProtoBuf.IExtensible
    {

        private ProtoBuf.BarrageDto _barrage;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"barrage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoBuf.BarrageDto barrage
        {
            get { return _barrage; }
            set { _barrage = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The barrage payload itself: a text string and a colour id, both required and so both always
    /// written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BarrageDto")]
    public class BarrageDto : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Written as a length-delimited UTF-8 string under field 1.
        /// </summary>
        private string _text;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        private int _color_id;
        /// <summary>
        /// Required int, so a colour id of 0 is still put on the wire rather than dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"color_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color_id
        {
            get { return _color_id; }
            set { _color_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Empty request; carries nothing beyond its identity.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartCombatRequest")]
    public class StartCombatRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Empty response; body is zero bytes unless extension data was kept.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartCombatResponse")]
    public class StartCombatResponse : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Empty push; holds only the extension store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamStartCombatPush")]
    public class TeamStartCombatPush : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Describes one round: a required skill_emitter (field 1), optional round_id (field 4) and
    /// four repeated lists at fields 2, 3, 5 and 7, all eager and readonly.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartRoundPush")]
    public class StartRoundPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Skill targets for the round; the list is never null and an empty one writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProtoBuf.SkillTarget> _skill_target = new global::System.Collections.Generic.List<ProtoBuf.SkillTarget>();
        [global::ProtoBuf.ProtoMember(2, Name=@"skill_target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoBuf.SkillTarget> skill_target
        {
            get { return _skill_target; }
        }
    
        /// <summary>
        /// Buff targets, field 3, with the same never-null, append-on-read list rules.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProtoBuf.BuffTarget> _buff_target = new global::System.Collections.Generic.List<ProtoBuf.BuffTarget>();
        [global::ProtoBuf.ProtoMember(3, Name=@"buff_target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoBuf.BuffTarget> buff_target
        {
            get { return _buff_target; }
        }
    
        private ProtoBuf.SkillEmitter _skill_emitter;
        /// <summary>
        /// Optional: a round_id of 0 is not written and reads back as 0 either way.
        /// </summary>
        private int _round_id = default(int);
        /// <summary>
        /// Backing lists for fields 5 and 7, declared here apart from their properties further
        /// down.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProtoBuf.DeathSummonCombaterDto> _death_summon_combater = new global::System.Collections.Generic.List<ProtoBuf.DeathSummonCombaterDto>();
        private readonly global::System.Collections.Generic.List<ProtoBuf.CombaterInfo> _sync_combater = new global::System.Collections.Generic.List<ProtoBuf.CombaterInfo>();

        /// <summary>
        /// Required nested message, always written under field 1 as a length-delimited body.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skill_emitter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoBuf.SkillEmitter skill_emitter
        {
            get { return _skill_emitter; }
            set { _skill_emitter = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"round_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int round_id
        {
            get { return _round_id; }
            set { _round_id = value; }
        }
        /// <summary>
        /// Field 5; elements are nested messages, each written under its own field-5 entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"death_summon_combater", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoBuf.DeathSummonCombaterDto> death_summon_combater
        {
            get { return _death_summon_combater; }
        }
    
        /// <summary>
        /// Field 7; same never-null, append-on-read list handling as the other lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name=@"sync_combater", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoBuf.CombaterInfo> sync_combater
        {
            get { return _sync_combater; }
        }
    
        /// <summary>
        /// Extension store for this push, created on demand by the method below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The acting side of a round: five required members (is_beast, position_id, skill_id,
    /// skill_type, energy_cost), one repeated int list and many optional ints, bools and two nested
    /// messages. Every optional member defaults to 0, false or null and is then left off the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillEmitter")]
    public class SkillEmitter : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated int at field 22 without packing, so each id gets its own key: field 22 as a
        /// varint has key (22 &lt;&lt; 3) | 0 = 176, written as bytes 0xB0 0x01, and [3, 5] writes
        /// that key twice, once before each value.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _add_energy_position_id = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(22, Name=@"add_energy_position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> add_energy_position_id
        {
            get { return _add_energy_position_id; }
        }
    
        /// <summary>
        /// Backing fields for the required members carry no initializer since they are always
        /// written; the optional ones below are set to their defaults to match their DefaultValue
        /// attributes.
        /// </summary>
        private bool _is_beast;
        private int _position_id;
        private int _skill_id;
        private ProtoBuf.SkillEmitPriorityType _skill_type;
        private int _energy_cost;
        /// <summary>
        /// From here each optional int is skipped on write when 0, so a reader cannot tell an
        /// explicit 0 from an unset field.
        /// </summary>
        private int _tolerance_value = default(int);
        private int _tolerance_buff_id = default(int);
        private int _bounced_damage = default(int);
        private int _single_sucked_hp = default(int);
        private int _control_enemy_buff_id = default(int);
        private int _cfg_id = default(int);
        private int _combater_type = default(int);
        private int _trigger_add_crit_when_miss_buff_id = default(int);
        private int _trigger_ignore_cd_buff_id = default(int);
        /// <summary>
        /// Nested optional messages: null means field 17 or 18 is absent, and a reader leaves them
        /// null when it is.
        /// </summary>
        private ProtoBuf.TeammateBeKilledDto _trigger_teammate_be_killed_buff;
        private ProtoBuf.SecondSkillDto _emit_second_skill_buff;
        private int _multi_stage_boss_index = default(int);
        private int _host_anger = default(int);
        private int _guest_anger = default(int);
        private int _trigger_hit_other_add_energy_value = default(int);
        private int _add_attack_count = default(int);
        private int _trigger_add_damage_when_kill_buff_id = default(int);
        private int _add_crit_count = default(int);
        /// <summary>
        /// Optional flags: false is not written and absence reads back as false.
        /// </summary>
        private bool _run_away = default(bool);
        private bool _skill_cd_double = default(bool);

        /// <summary>
        /// Required bool, always written as a varint of 0 or 1 under field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_beast", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_beast
        {
            get { return _is_beast; }
            set { _is_beast = value; }
        }
        /// <summary>
        /// Field 3; field 2 is unused by this class, and whatever arrives under it would land in
        /// the extension store, not in any property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position_id
        {
            get { return _position_id; }
            set { _position_id = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }
        /// <summary>
        /// Enum written as its integer value; required, so the zero value is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"skill_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ProtoBuf.SkillEmitPriorityType skill_type
        {
            get { return _skill_type; }
            set { _skill_type = value; }
        }
        /// <summary>
        /// The one ZigZag member here: it maps -1 to 1, 1 to 2 and -2 to 3, so a small negative
        /// cost stays one byte instead of the ten a TwosComplement varint needs. Both ends must use
        /// ZigZag for the same field, or the value is misread.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"energy_cost", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int energy_cost
        {
            get { return _energy_cost; }
            set { _energy_cost = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tolerance_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tolerance_value
        {
            get { return _tolerance_value; }
            set { _tolerance_value = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tolerance_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tolerance_buff_id
        {
            get { return _tolerance_buff_id; }
            set { _tolerance_buff_id = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"bounced_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bounced_damage
        {
            get { return _bounced_damage; }
            set { _bounced_damage = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"single_sucked_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int single_sucked_hp
        {
            get { return _single_sucked_hp; }
            set { _single_sucked_hp = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"control_enemy_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int control_enemy_buff_id
        {
            get { return _control_enemy_buff_id; }
            set { _control_enemy_buff_id = value; }
        }
        /// <summary>
        /// Field 13; like the other optional ints, 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cfg_id
        {
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"combater_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int combater_type
        {
            get { return _combater_type; }
            set { _combater_type = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"trigger_add_crit_when_miss_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int trigger_add_crit_when_miss_buff_id
        {
            get { return _trigger_add_crit_when_miss_buff_id; }
            set { _trigger_add_crit_when_miss_buff_id = value; }
        }
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"trigger_ignore_cd_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int trigger_ignore_cd_buff_id
        {
            get { return _trigger_ignore_cd_buff_id; }
            set { _trigger_ignore_cd_buff_id = value; }
        }
        /// <summary>
        /// Nested message at field 17, written with its own length prefix when non-null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"trigger_teammate_be_killed_buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.TeammateBeKilledDto trigger_teammate_be_killed_buff
        {
            get { return _trigger_teammate_be_killed_buff; }
            set { _trigger_teammate_be_killed_buff = value; }
        }
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"emit_second_skill_buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProtoBuf.SecondSkillDto emit_second_skill_buff
        {
            get { return _emit_second_skill_buff; }
            set { _emit_second_skill_buff = value; }
        }
        /// <summary>
        /// Optional index at field 19; index 0 is not distinguishable from an unset field on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"multi_stage_boss_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int multi_stage_boss_index
        {
            get { return _multi_stage_boss_index; }
            set { _multi_stage_boss_index = value; }
        }
        /// <summary>
        /// host_anger and guest_anger are separate optional fields 20 and 21, each left off when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"host_anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int host_anger
        {
            get { return _host_anger; }
            set { _host_anger = value; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"guest_anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guest_anger
        {
            get { return _guest_anger; }
            set { _guest_anger = value; }
        }
        /// <summary>
        /// Field 23 follows field 22, the list declared at the top, so numbers stay unique even
        /// though declaration order differs.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"trigger_hit_other_add_energy_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int trigger_hit_other_add_energy_value
        {
            get { return _trigger_hit_other_add_energy_value; }
            set { _trigger_hit_other_add_energy_value = value; }
        }
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"add_attack_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int add_attack_count
        {
            get { return _add_attack_count; }
            set { _add_attack_count = value; }
        }
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"trigger_add_damage_when_kill_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int trigger_add_damage_when_kill_buff_id
        {
            get { return _trigger_add_damage_when_kill_buff_id; }
            set { _trigger_add_damage_when_kill_buff_id = value; }
        }
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"add_crit_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int add_crit_count
        {
            get { return _add_crit_count; }
            set { _add_crit_count = value; }
        }
        /// <summary>
        /// Optional flag at field 27; only true is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"run_away", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool run_away
        {
            get { return _run_away; }
            set { _run_away = value; }
        }
        /// <summary>
        /// Field 28 is the highest number in this class; a new member must take a number not yet
        /// used.
        /// </summary>
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"skill_cd_double", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool skill_cd_double
        {
            get { return _skill_cd_double; }
            set { _skill_cd_double = value; }
        }
        /// <summary>
        /// Holds fields this class does not declare, so they pass through a read and re-write of a
        /// SkillEmitter.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
