/*
 * Declares protobuf-net message contracts for pet and player data. PetDto carries a full pet
 * record and nests PetFeatureDto, PetSpiritDto and externally defined types such as
 * CombatPropertiesDto. SimplePetDto repeats part of the pet fields under its own tag numbers, and
 * PlayerDto gathers currencies, daily counters and equipped item ids around a PublicPlayerInfo.
 * Each class only holds backing fields behind properties; the serializer reads and writes them by
 * ProtoMember tag number, not by property name or declaration order. Every class implements
 * IExtensible so that fields with undeclared tags are kept rather than lost. Each non-required
 * member carries a DefaultValue, so a value equal to that default is left off the wire and reads
 * back as the default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoBuf
{
    
    
    /// <summary>宠物</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PetDto")]
    public class PetDto : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields start at the CLR defaults: 0 for the ints, false for the bool, and the
        /// zero value of PetProtectionStatus. The members marked IsRequired are written even while
        /// they still hold these values.
        /// </summary>
        private int _pet_id;
        private int _cfg_id;
        private bool _bound;
        private PetProtectionStatus _protection_status;
        private int _formation_slot;
        /// <summary>
        /// Starting at string.Empty matches the DefaultValue("") on name. A new instance read from
        /// a message without tag 7 therefore keeps an empty name rather than null, and an empty
        /// name is never sent.
        /// </summary>
        private string _name = string.Empty;
        /// <summary>
        /// The lists are created here once and never replaced, because the properties have no
        /// setter. The serializer adds decoded items to these same instances, and callers change
        /// the contents in place. Deserializing into an object that already holds items appends to
        /// them rather than clearing first.
        /// </summary>
        private readonly List<PetFeatureDto> _features = new List<PetFeatureDto>();
        private readonly List<SkillBookDto> _skill_books = new List<SkillBookDto>();
        private int _extra_qualification;
        private int _qualification_level;
        
        /// <summary>宠物ID</summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"pet_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_id
        {
            // Tag 1 is required and written as a plain varint even when it is 0. An id of 150 goes
            // out as 0x08 (field 1, varint) followed by the two bytes 0x96 0x01.
            get { return _pet_id; }
            set { _pet_id = value; }
        }
        
        /// <summary>cfgdata</summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"cfg_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int cfg_id
        {
            // Only the number 2 identifies this member on the wire. Renaming the property or its
            // Name string is invisible to a peer, but changing the number breaks reading on both
            // sides.
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }
        
        /// <summary>是否绑定</summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name=@"bound", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public bool bound
        {
            // A bool is sent as a one-byte varint, 0 or 1. Because the member is required, false
            // still costs two bytes: header 0x18 (tag 3) and 0x00.
            get { return _bound; }
            set { _bound = value; }
        }
        
        /// <summary>保护状态</summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name=@"protection_status", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public PetProtectionStatus protection_status
        {
            // The enum travels as its underlying integer in TwosComplement varint form. Both sides
            // must therefore agree on the numeric values of PetProtectionStatus members, not on
            // their names.
            get { return _protection_status; }
            set { _protection_status = value; }
        }
        
        /// <summary>阵型位置</summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired=true, Name=@"formation_slot", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
        public int formation_slot
        {
            // ZigZag maps signed values to unsigned ones before varint coding: 0→0, -1→1, 1→2,
            // -2→3. A slot of -1 therefore fits in one byte, where TwosComplement spends ten bytes
            // on any negative int. A peer must decode tag 6 with the same zigzag (sint32) rule or
            // the number comes out wrong. No member uses tag 5, so an incoming tag 5 is routed to
            // the extension object.
            get { return _formation_slot; }
            set { _formation_slot = value; }
        }
        
        /// <summary>名称</summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"name", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            // A string is written as length-delimited UTF-8 under header 0x3A (tag 7, wire type
            // 2). The header is followed by the byte length and then the text.
            get { return _name; }
            set { _name = value; }
        }
        
        /// <summary>附加资质</summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired=true, Name=@"extra_qualification", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int extra_qualification
        {
            // Required, so it is sent even at 0. A negative value under TwosComplement is
            // sign-extended to 64 bits and takes ten bytes.
            get { return _extra_qualification; }
            set { _extra_qualification = value; }
        }
        
        /// <summary>突破等级</summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired=true, Name=@"qualification_level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int qualification_level
        {
            // Tags 8 and 9 follow tag 7 in number. The serializer orders output by tag, so moving
            // declarations within the class does not change the bytes.
            get { return _qualification_level; }
            set { _qualification_level = value; }
        }
        
        /// <summary>特性</summary>
        [global::ProtoBuf.ProtoMember(10, Name=@"features", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public List<PetFeatureDto> features
        {
            // Repeated message field: each PetFeatureDto is written as its own length-delimited
            // entry under header 0x52 (tag 10, wire type 2), in list order. An empty list writes
            // nothing at all, and reading appends to the list already held.
            get { return _features; }
        }
        
        /// <summary>技能书</summary>
        [global::ProtoBuf.ProtoMember(11, Name=@"skill_books", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public List<SkillBookDto> skill_books
        {
            // SkillBookDto items follow the same repeated rules as features, under tag 11. The
            // list keeps the order in which items arrived.
            get { return _skill_books; }
        }
        
        /// <summary>
        /// Starts null, and DefaultValue(null) keeps tag 12 off the wire while unset. A reader of a
        /// message without it sees null, so code using combat_props has to handle null.
        /// </summary>
        private CombatPropertiesDto _combat_props = null;
        /// <summary>
        /// 战斗属性
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"combat_props", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CombatPropertiesDto combat_props
        {
            get { return _combat_props; }
            set { _combat_props = value; }
        }
        /// <summary>
        /// Holds a nested PetSpiritDto under tag 13. The same type is reused for sub_pet_spirit
        /// under tag 18, and both nested messages use PetSpiritDto's own inner tag numbers 1 to 7.
        /// </summary>
        private PetSpiritDto _pet_spirit = null;
        /// <summary>
        /// 宠物英魂
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"pet_spirit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PetSpiritDto pet_spirit
        {
            get { return _pet_spirit; }
            set { _pet_spirit = value; }
        }
        /// <summary>
        /// Initialized to 0 to match DefaultValue(default(int)). A 0 is not sent, so a reader
        /// cannot tell an explicit 0 from an absent field; both come back as 0.
        /// </summary>
        private int _next_qlevel_attack = default(int);
        /// <summary>
        /// 下一级突破产生的攻击资质加成
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"next_qlevel_attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int next_qlevel_attack
        {
            get { return _next_qlevel_attack; }
            set { _next_qlevel_attack = value; }
        }
        /// <summary>
        /// Follows the same omit-when-zero rule as next_qlevel_attack. The three next_qlevel
        /// members are independent tags 14 to 16, and any of them may be present without the
        /// others.
        /// </summary>
        private int _next_qlevel_defense = default(int);
        /// <summary>
        /// 下一级突破产生的防御资质加成
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"next_qlevel_defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int next_qlevel_defense
        {
            get { return _next_qlevel_defense; }
            set { _next_qlevel_defense = value; }
        }
        /// <summary>
        /// Tag 16 is the first tag here above 15, so its field header takes two bytes (0x80 0x01)
        /// instead of one whenever a nonzero value is sent.
        /// </summary>
        private int _next_qlevel_hp = default(int);
        /// <summary>
        /// 下一级突破产生的生命资质加成
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"next_qlevel_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int next_qlevel_hp
        {
            get { return _next_qlevel_hp; }
            set { _next_qlevel_hp = value; }
        }
        /// <summary>
        /// Null by default and left out of the message while null. Readers get null when the sender
        /// had no pokedex data.
        /// </summary>
        private PokeDexInfoDto _pokedex = null;
        /// <summary>
        /// 图鉴信息
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"pokedex", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PokeDexInfoDto pokedex
        {
            get { return _pokedex; }
            set { _pokedex = value; }
        }
        /// <summary>
        /// Separate from pet_spirit on the wire under tag 18. Setting or clearing one does not
        /// touch the other.
        /// </summary>
        private PetSpiritDto _sub_pet_spirit = null;
        /// <summary>
        /// 副属性
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"sub_pet_spirit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PetSpiritDto sub_pet_spirit
        {
            get { return _sub_pet_spirit; }
            set { _sub_pet_spirit = value; }
        }
        /// <summary>
        /// Filled lazily by Extensible.GetExtensionObject. It stays null until the serializer meets
        /// a tag this class does not declare, or a caller asks with createIfMissing true. It then
        /// holds those raw fields so they are written back out when the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference. The
        /// ref argument lets the library helper store a newly created extension in this instance's
        /// own field.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    
    /// <summary>宠物特性</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetFeatureDto")]
    public class PetFeatureDto : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// All three members are required. A feature with cfg_id 0 and both flags false is still
        /// written as three fields of two bytes each, six bytes in total.
        /// </summary>
        private int _cfg_id;
        private bool _is_fixed;
        private bool _is_ok;
        
        /// <summary>特性表格Id</summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cfg_id
        {
            // Tag numbers restart at 1 in every message type, so this tag 1 is unrelated to
            // PetDto's tag 1.
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }
        
        /// <summary>是否固有特性</summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"is_fixed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_fixed
        {
            get { return _is_fixed; }
            set { _is_fixed = value; }
        }
        
        /// <summary>现有特性是否有效</summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"is_ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_ok
        {
            // Required, so false is sent explicitly rather than being left for the reader to
            // assume.
            get { return _is_ok; }
            set { _is_ok = value; }
        }
        /// <summary>
        /// Uses the same lazy unknown-field store as PetDto; each PetFeatureDto instance keeps its
        /// own.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    
    /// <summary>宠物英魂</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetSpiritDto")]
    public class PetSpiritDto : global::ProtoBuf.IExtensible
    {
        
        private int _id;
        private int _cfg_id;
        private int _potential;
        /// <summary>
        /// This is a repeated int without IsPacked, so each id is written as its own tag-4 varint.
        /// For example, [5, 7] becomes 0x20 0x05 0x20 0x07. The list is read-only like the PetDto
        /// lists, and decoded ids are appended to it.
        /// </summary>
        private readonly List<int> _can_activate_skill_id = new List<int>();
        private bool _is_equipped;
        private bool _bound;
        /// <summary>
        /// Stored as a plain int with no bounds check here against can_activate_skill_id. Any
        /// relation between the two is kept by the code that sets them.
        /// </summary>
        private int _activate_index;
        
        /// <summary>宠物英魂ID</summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        /// <summary>宠物英魂表格ID</summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }
        
        /// <summary>生命潜力</summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"potential", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int potential
        {
            // Required TwosComplement int: sent even at 0, and ten bytes when negative.
            get { return _potential; }
            set { _potential = value; }
        }
        
        /// <summary>可激活技能ID</summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"can_activate_skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> can_activate_skill_id
        {
            get { return _can_activate_skill_id; }
        }
        
        /// <summary>是否装备</summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"is_equipped", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_equipped
        {
            get { return _is_equipped; }
            set { _is_equipped = value; }
        }
        
        /// <summary>是否绑定</summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"bound", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bound
        {
            get { return _bound; }
            set { _bound = value; }
        }
        
        /// <summary>已激活技能所在索引</summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"activate_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activate_index
        {
            get { return _activate_index; }
            set { _activate_index = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 精简版宠物信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SimplePetDto")]
    public class SimplePetDto : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// SimplePetDto repeats part of PetDto under its own numbering. pet_id and cfg_id keep tags
        /// 1 and 2, but bound, protection_status, name, extra_qualification and qualification_level
        /// move to 8, 7, 3, 4 and 5. Decoding one type's bytes as the other therefore misassigns
        /// every member past tag 2.
        /// </summary>
        private int _pet_id;
        private int _cfg_id;
        private string _name = string.Empty;
        private int _extra_qualification;
        /// <summary>
        /// The initializer changes nothing, because the field starts at 0 anyway. Being required,
        /// it is always written.
        /// </summary>
        private int _qualification_level = default(int);
        private int _stoneNum;
        private PetProtectionStatus _protection_status;
        private bool _bound;

        /// <summary>宠物ID</summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }

        /// <summary>cfgdata</summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }

        /// <summary>名称</summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            // Optional with default "" as in PetDto, but under tag 3 here. An empty name is
            // omitted, and a new instance read without it keeps string.Empty.
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>附加资质</summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"extra_qualification", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int extra_qualification
        {
            get { return _extra_qualification; }
            set { _extra_qualification = value; }
        }

        /// <summary>突破等级</summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"qualification_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int qualification_level
        {
            get { return _qualification_level; }
            set { _qualification_level = value; }
        }

        /// <summary>宝石数量</summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"stoneNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stoneNum
        {
            // Has no counterpart in PetDto. It is required, so a count of 0 is still sent as
            // header 0x30 and byte 0x00.
            get { return _stoneNum; }
            set { _stoneNum = value; }
        }

        /// <summary>保护状态</summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"protection_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PetProtectionStatus protection_status
        {
            // Same enum encoding as PetDto.protection_status, but under tag 7 instead of tag 4.
            get { return _protection_status; }
            set { _protection_status = value; }
        }

        /// <summary>绑定</summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"bound", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bound
        {
            get { return _bound; }
            set { _bound = value; }
        }

        /// <summary>
        /// Each SimplePetDto keeps its own unknown-field store, created on first need as in the
        /// other classes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>玩家基础信息</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerDto")]
    public class PlayerDto : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts null, and nothing in this class creates a PublicPlayerInfo. It exists only after
        /// deserialization or assignment.
        /// </summary>
        private PublicPlayerInfo _public_info;
        private int _xp;
        private int _blue_diamond;
        private int _red_diamond;
        private int _gold;
        private int _essence;
        private int _scene_id;
        private int _talent;
        /// <summary>
        /// The optional counters from here on start at default(int), matching their DefaultValue. A
        /// freshly built PlayerDto therefore writes none of them until they become nonzero.
        /// </summary>
        private int _stamina = default(int);
        private CombatPropertiesDto _properties_dto = null;
        private int _physical_power = default(int);
        private int _vip_level = default(int);
        private string _team_tag = string.Empty;
        private int _hunt_count = default(int);
        private int _daily_buy_specia_key_count = default(int);
        private int _daily_buy_physical_power_count = default(int);
        private int _daily_buy_gold_count = default(int);
        /// <summary>
        /// Has no initializer, but an int field is 0 without one, which is what its
        /// DefaultValue(default(int)) expects.
        /// </summary>
        private int _daily_buy_city_ruins_key_count;
        private bool _compete_is_closed = default(bool);
        private bool _refused_to_be_queried = default(bool);
        /// <summary>
        /// Read-only list filled in place. Each EquipmentSlotInfoDto becomes its own
        /// length-delimited tag-21 entry, and deserializing appends to the existing list.
        /// </summary>
        private readonly List<EquipmentSlotInfoDto> _slot_info = new List<EquipmentSlotInfoDto>();
        /// <summary>
        /// Read-only list of ints, sent unpacked under tag 22.
        /// </summary>
        private readonly List<int> _claimedLevelingActivityReward = new List<int>();
        private int _top_up_rmb;
        private int _auxiliary_pet_id = default(int);
        private int _equip_wing_id = default(int);
        private int _share_state_type = default(int);
        private int _advancedpvpScore = default(int);
        private int _virtualPvpScore = default(int);
        private int _use_normal_treasure_map_count = default(int);
        private int _use_golden_treasure_map_count = default(int);
        private int _daily_buy_guild_war_token_count = default(int);
        private int _fashion_weapon_id = default(int);
        private int _fashion_clothes_id = default(int);
        private int _pet_soul = default(int);
        private int _extra_hunt_reward_count = default(int);
        private MonthCardInfoDto _month_card_info;
        private int _eternal_tower_assist_count = default(int);
        private int _guild_contribution = default(int);
        private int _limit_blue_diamond = default(int);
        private int _equip_mount_id = default(int);
        private BackUserDto _back_info;
        private int _no_read_msg;
        private int _open_egg_one_count = default(int);
        private int _open_egg_ten_count = default(int);
        private int _secret_shop_refresh_count = default(int);

        /// <summary>
        /// 基础属性
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"public_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PublicPlayerInfo public_info
        {
            // Nested message under tag 1; it is the only required member here that holds a message
            // type rather than an int.
            get { return _public_info; }
            set { _public_info = value; }
        }
        /// <summary>
        /// 经验
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int xp
        {
            // Required, so sent even at 0. Values from 128 upward take more than one varint byte.
            get { return _xp; }
            set { _xp = value; }
        }
        /// <summary>
        /// 蓝钻
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"blue_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int blue_diamond
        {
            // Required like the other members on tags 2 to 8, so it is sent even at 0. An amount
            // of 1000 takes header 0x18 followed by the varint bytes 0xE8 0x07.
            get { return _blue_diamond; }
            set { _blue_diamond = value; }
        }
        /// <summary>
        /// 红钻
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"red_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int red_diamond
        {
            get { return _red_diamond; }
            set { _red_diamond = value; }
        }
        /// <summary>
        /// 金币
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        /// <summary>
        /// 武魂
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"essence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int essence
        {
            get { return _essence; }
            set { _essence = value; }
        }
        /// <summary>
        /// 角色所在场景Id
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scene_id
        {
            // Required scene id, written as a plain varint like the other required ints.
            get { return _scene_id; }
            set { _scene_id = value; }
        }
        /// <summary>
        /// 天赋
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"talent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int talent
        {
            get { return _talent; }
            set { _talent = value; }
        }
        /// <summary>
        /// 耐力--购买礼包后才有的
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"stamina", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stamina
        {
            // The DefaultValue attribute placed before ProtoMember makes no difference, since
            // attribute order is not significant. A stamina of 0 is omitted.
            get { return _stamina; }
            set { _stamina = value; }
        }
        /// <summary>
        /// 战斗属性
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"properties_dto", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CombatPropertiesDto properties_dto
        {
            // Null by default and skipped while null, like PetDto.combat_props under its own tag
            // 10 here.
            get { return _properties_dto; }
            set { _properties_dto = value; }
        }
        /// <summary>
        /// 体力
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"physical_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int physical_power
        {
            get { return _physical_power; }
            set { _physical_power = value; }
        }
        /// <summary>
        /// VIP等级
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip_level
        {
            // A vip_level of 0 is not sent. A level of 3 costs two bytes: header 0x60 (tag 12) and
            // 0x03.
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        /// <summary>
        /// 小队暗号
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"team_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string team_tag
        {
            // Starts at string.Empty to match DefaultValue(""). An empty tag is not written, and a
            // new instance read without tag 13 keeps it empty.
            get { return _team_tag; }
            set { _team_tag = value; }
        }
        /// <summary>
        /// 挑战BOSS次数
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"hunt_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hunt_count
        {
            // Tag 15 is the last number whose header fits in one byte. No member uses tag 14, so
            // an incoming tag 14 goes to the extension object.
            get { return _hunt_count; }
            set { _hunt_count = value; }
        }
        /// <summary>
        /// 每日购买特殊钥匙次数
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"daily_buy_specia_key_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int daily_buy_specia_key_count
        {
            // From this member on, every tag is 16 or above, so each field that is present costs a
            // two-byte header.
            get { return _daily_buy_specia_key_count; }
            set { _daily_buy_specia_key_count = value; }
        }
        /// <summary>
        /// 每日购买体力次数
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"daily_buy_physical_power_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int daily_buy_physical_power_count
        {
            get { return _daily_buy_physical_power_count; }
            set { _daily_buy_physical_power_count = value; }
        }
        /// <summary>
        /// 每日购买金币次数
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"daily_buy_gold_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int daily_buy_gold_count
        {
            get { return _daily_buy_gold_count; }
            set { _daily_buy_gold_count = value; }
        }
        /// <summary>
        /// 每日购买遗迹钥匙次数
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"daily_buy_city_ruins_key_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int daily_buy_city_ruins_key_count
        {
            // Declared among tags 16 to 20 but numbered 29. Output is ordered by tag, so this
            // value is written between virtualPvpScore (28) and use_normal_treasure_map_count
            // (30).
            get { return _daily_buy_city_ruins_key_count; }
            set { _daily_buy_city_ruins_key_count = value; }
        }
        /// <summary>
        /// 竞技场是否关闭
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"compete_is_closed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool compete_is_closed
        {
            // A false value equals the default and is omitted. Readers of a message without tag 19
            // get false.
            get { return _compete_is_closed; }
            set { _compete_is_closed = value; }
        }
        /// <summary>
        /// 是否拒绝被查询
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"refused_to_be_queried", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool refused_to_be_queried
        {
            get { return _refused_to_be_queried; }
            set { _refused_to_be_queried = value; }
        }
        /// <summary>
        /// 装备槽位信息
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, Name=@"slot_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EquipmentSlotInfoDto> slot_info
        {
            // Each entry is a length-delimited tag-21 message, written in list order. The list
            // object itself never changes, only its contents.
            get { return _slot_info; }
        }
        /// <summary>
        /// 等级礼包领取记录
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, Name=@"claimedLevelingActivityReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> claimedLevelingActivityReward
        {
            // Each claimed id appears as its own tag-22 varint entry. Duplicates are kept as sent,
            // because a List does no deduplication.
            get { return _claimedLevelingActivityReward; }
        }
        /// <summary>
        /// 充值总额
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"top_up_rmb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int top_up_rmb
        {
            // Required member placed among optional ones, so it is always written, even at 0.
            get { return _top_up_rmb; }
            set { _top_up_rmb = value; }
        }
        /// <summary>
        /// 执行英魂ID
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"auxiliary_pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int auxiliary_pet_id
        {
            // Zero is the default and is omitted, so "no pet set" and an explicit 0 read back the
            // same.
            get { return _auxiliary_pet_id; }
            set { _auxiliary_pet_id = value; }
        }
        /// <summary>
        /// 正在使用翅膀
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"equip_wing_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int equip_wing_id
        {
            get { return _equip_wing_id; }
            set { _equip_wing_id = value; }
        }
        /// <summary>
        /// 分享状态
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"share_state_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int share_state_type
        {
            get { return _share_state_type; }
            set { _share_state_type = value; }
        }
        /// <summary>
        /// 进阶pvp积分
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"advancedpvpScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int advancedpvpScore
        {
            get { return _advancedpvpScore; }
            set { _advancedpvpScore = value; }
        }
        /// <summary>
        /// 虚拟pvp积分
        /// </summary>
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"virtualPvpScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int virtualPvpScore
        {
            // Omitted at 0 like the other scores. A negative score under TwosComplement takes ten
            // bytes when sent.
            get { return _virtualPvpScore; }
            set { _virtualPvpScore = value; }
        }
        /// <summary>
        /// 今日已使用普通藏宝图的次数
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"use_normal_treasure_map_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int use_normal_treasure_map_count
        {
            get { return _use_normal_treasure_map_count; }
            set { _use_normal_treasure_map_count = value; }
        }
        /// <summary>
        /// 今日已使用金色藏宝图的次数
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"use_golden_treasure_map_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int use_golden_treasure_map_count
        {
            get { return _use_golden_treasure_map_count; }
            set { _use_golden_treasure_map_count = value; }
        }
        /// <summary>
        /// 每日购买的公会战勋章次数
        /// </summary>
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"daily_buy_guild_war_token_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int daily_buy_guild_war_token_count
        {
            // Tag 33 directly follows 31. No member uses tag 32, so such a field is kept only in
            // the extension object.
            get { return _daily_buy_guild_war_token_count; }
            set { _daily_buy_guild_war_token_count = value; }
        }
        /// <summary>
        /// 时装_武器
        /// </summary>
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"fashion_weapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fashion_weapon_id
        {
            get { return _fashion_weapon_id; }
            set { _fashion_weapon_id = value; }
        }
        /// <summary>
        /// 时装_衣服
        /// </summary>
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"fashion_clothes_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fashion_clothes_id
        {
            get { return _fashion_clothes_id; }
            set { _fashion_clothes_id = value; }
        }
        /// <summary>
        /// 宠物之魂
        /// </summary>
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"pet_soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pet_soul
        {
            get { return _pet_soul; }
            set { _pet_soul = value; }
        }
        /// <summary>
        /// 额外获得的猎妖战利品数量
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"extra_hunt_reward_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int extra_hunt_reward_count
        {
            get { return _extra_hunt_reward_count; }
            set { _extra_hunt_reward_count = value; }
        }
        /// <summary>
        /// 月卡信息，可为null
        /// </summary>
        [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"month_card_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MonthCardInfoDto month_card_info
        {
            // Nested message under tag 38. Assigning replaces the whole MonthCardInfoDto instance.
            get { return _month_card_info; }
            set { _month_card_info = value; }
        }
        /// <summary>
        /// 永恒塔协助次数
        /// </summary>
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"eternal_tower_assist_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int eternal_tower_assist_count
        {
            get { return _eternal_tower_assist_count; }
            set { _eternal_tower_assist_count = value; }
        }
        /// <summary>
        /// 公会贡献币
        /// </summary>
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"guild_contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guild_contribution
        {
            get { return _guild_contribution; }
            set { _guild_contribution = value; }
        }
        /// <summary>
        /// 金券
        /// </summary>
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"limit_blue_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int limit_blue_diamond
        {
            get { return _limit_blue_diamond; }
            set { _limit_blue_diamond = value; }
        }
        /// <summary>
        /// 正在使用的坐骑Id，为0表示未乘坐
        /// </summary>
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"equip_mount_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int equip_mount_id
        {
            // Because 0 is also the DefaultValue, a player who is not riding sends nothing for tag
            // 42.
            get { return _equip_mount_id; }
            set { _equip_mount_id = value; }
        }
        /// <summary>
        /// 回流玩家信息（signin_interval > 0 时存在，否则为null）
        /// </summary>
        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"back_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BackUserDto back_info
        {
            // Null by default and omitted while null. Readers must check for null before using it.
            get { return _back_info; }
            set { _back_info = value; }
        }
        /// <summary>
        /// 未读私聊消息条数
        /// </summary>
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"no_read_msg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int no_read_msg
        {
            // Zero unread messages is the default, so tag 44 is present only when the count is
            // nonzero.
            get { return _no_read_msg; }
            set { _no_read_msg = value; }
        }
        /// <summary>
        /// 今日翻牌一次次数
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"open_egg_one_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open_egg_one_count
        {
            get { return _open_egg_one_count; }
            set { _open_egg_one_count = value; }
        }
        /// <summary>
        /// 今日翻牌十次次数
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"open_egg_ten_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open_egg_ten_count
        {
            get { return _open_egg_ten_count; }
            set { _open_egg_ten_count = value; }
        }
        /// <summary>
        /// 神佑商店刷新次数
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"secret_shop_refresh_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int secret_shop_refresh_count
        {
            // Tag 47 is the highest number declared in PlayerDto. Any higher tag from a peer lands
            // in the extension object.
            get { return _secret_shop_refresh_count; }
            set { _secret_shop_refresh_count = value; }
        }
        /// <summary>
        /// Holds unknown PlayerDto fields, such as tags 14 and 32, once any appear. It is created
        /// lazily and written back on the next serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
