#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    /// <summary>
    /// Root combat message. On the wire, fields are matched only by the numbers in ProtoMember, so
    /// renaming a property or changing Name leaves the binary format intact. Renumbering a tag or
    /// changing its DataFormat breaks exchange with any peer still using the old layout.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombatDto")]
    public class CombatDto : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The serializer needs this public parameterless constructor to create the object before
        /// reading fields into it. Both team fields have no initializer, so they stay null until
        /// they are assigned or read.
        /// </summary>
        public CombatDto() {}
        
        /// <summary>
        /// Starts null, so code that reads host_team from a newly constructed CombatDto must set it
        /// or check it first.
        /// </summary>
        private CombatTeamDto _host_team;
        /// <summary>
        /// IsRequired = true makes the serializer write this nested message on every serialize
        /// instead of skipping it. DataFormat.Default on a message type writes it as a
        /// length-prefixed embedded message under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"host_team", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CombatTeamDto host_team
        {
          get { return _host_team; }
          set { _host_team = value; }
        }

        /// <summary>
        /// Same null-until-set rule as _host_team. The two teams are told apart only by their tags,
        /// 1 and 2, so swapping those numbers would swap the sides for any peer.
        /// </summary>
        private CombatTeamDto _guest_team;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"guest_team", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CombatTeamDto guest_team
        {
          get { return _guest_team; }
          set { _guest_team = value; }
        }

        /// <summary>
        /// Has no initializer, so it reads as 0 until set. Because the member is required, a value
        /// of 0 is still sent.
        /// </summary>
        private int _my_position;
        /// <summary>
        /// TwosComplement is a plain varint. With tag 3 the key byte is (3 &lt;&lt; 3) | 0 = 0x18,
        /// so a value of 0 is sent as 0x18 0x00 and a value of 300 as 0x18 0xAC 0x02. A negative
        /// value takes ten bytes under this format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"my_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int my_position
        {
          get { return _my_position; }
          set { _my_position = value; }
        }

        /// <summary>
        /// The initializer matches the DefaultValue below, so a missing field and a field holding 0
        /// both come out as 0 after a round trip.
        /// </summary>
        private int _init_guest_anger = default(int);
        /// <summary>
        /// IsRequired = false together with DefaultValue(0) means the serializer omits the field
        /// whenever it equals 0. A receiver cannot tell "sent as 0" from "not sent". A value such
        /// as -1 is written, but it costs ten varint bytes under TwosComplement.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"init_guest_anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int init_guest_anger
        {
          get { return _init_guest_anger; }
          set { _init_guest_anger = value; }
        }

        /// <summary>
        /// Same optional, omit-when-zero rule as init_guest_anger. Note that the tag order puts
        /// guest (4) before host (5), which is the reverse of the team tags 1 and 2.
        /// </summary>
        private int _init_host_anger = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"init_host_anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int init_host_anger
        {
          get { return _init_host_anger; }
          set { _init_host_anger = value; }
        }

        /// <summary>
        /// Optional, default 0. A beast id of 0 is never sent, so 0 cannot be used as a real id
        /// that differs from "none".
        /// </summary>
        private int _host_beast_id = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"host_beast_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int host_beast_id
        {
          get { return _host_beast_id; }
          set { _host_beast_id = value; }
        }

        /// <summary>
        /// Mirror of host_beast_id under tag 7, with the same zero-means-absent behaviour.
        /// </summary>
        private int _guest_beast_id = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guest_beast_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guest_beast_id
        {
          get { return _guest_beast_id; }
          set { _guest_beast_id = value; }
        }

        /// <summary>
        /// Readonly and created once with the object, so it is never null. Deserializing adds each
        /// incoming element to this existing list. Reading into an object that already holds
        /// watchers therefore appends rather than replaces.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WatcherDto> _watchers = new global::System.Collections.Generic.List<WatcherDto>();
        /// <summary>
        /// Has no IsRequired. An empty list writes nothing, and each element is written as its own
        /// length-delimited record under tag 8, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name=@"watchers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WatcherDto> watchers
        {
          // Exposed with a getter only. Callers change the contents through the list itself, since
          // the reference cannot be swapped.
          get { return _watchers; }
        }

        /// <summary>
        /// Created lazily through Extensible.GetExtensionObject. It holds fields whose tags this
        /// type does not declare, so that data from a newer peer is written back out on the next
        /// serialize instead of being lost.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it can only be reached through an IExtensible reference. With
        /// createIfMissing false it returns whatever is stored, which may be null. With true it
        /// creates and stores a new extension object first.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps the combatant list so that each side of CombatDto is one embedded message. A team with
    /// no combatants serializes as a zero-length message body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombatTeamDto")]
    public class CombatTeamDto : global::ProtoBuf.IExtensible
    {
        public CombatTeamDto() {}
        
        /// <summary>
        /// Readonly list under tag 1 that the deserializer adds into. Repeated reads into the same
        /// instance append combatants rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CombaterDto> _combater = new global::System.Collections.Generic.List<CombaterDto>();
        [global::ProtoBuf.ProtoMember(1, Name=@"combater", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CombaterDto> combater
        {
          get { return _combater; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Describes one combatant. Required members (type, position_id, hp, speed, energy, max_hp) are
    /// written even when zero. Optional members that equal their default are left off the wire, and
    /// the receiver then sees the field initializer's value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombaterDto")]
    public class CombaterDto : global::ProtoBuf.IExtensible
    {
        public CombaterDto() {}
        
        /// <summary>
        /// Required with no initializer, so it is 0 until set and a 0 is still sent.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }

        /// <summary>
        /// Optional, default 0. A 0 here is omitted, so "no profession" and "profession 0" look the
        /// same to a receiver.
        /// </summary>
        private int _profession_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"profession_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int profession_id
        {
          get { return _profession_id; }
          set { _profession_id = value; }
        }

        /// <summary>
        /// Optional, default 0. It is left off the wire whenever it is 0.
        /// </summary>
        private int _player_id = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int player_id
        {
          get { return _player_id; }
          set { _player_id = value; }
        }

        private int _config_id = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int config_id
        {
          get { return _config_id; }
          set { _config_id = value; }
        }

        /// <summary>
        /// Required, so position 0 is sent explicitly, unlike the optional ids above it.
        /// </summary>
        private int _position_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position_id
        {
          get { return _position_id; }
          set { _position_id = value; }
        }

        /// <summary>
        /// Required. An hp of 0 is still written under tag 6, so a receiver always gets an explicit
        /// value.
        /// </summary>
        private int _hp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
          get { return _hp; }
          set { _hp = value; }
        }

        private int _speed;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speed
        {
          get { return _speed; }
          set { _speed = value; }
        }

        private int _energy;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int energy
        {
          get { return _energy; }
          set { _energy = value; }
        }

        /// <summary>
        /// Required, whereas the neighbouring max_energy is optional. A zero max_hp is therefore
        /// sent, but a zero max_energy is not.
        /// </summary>
        private int _max_hp;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_hp
        {
          get { return _max_hp; }
          set { _max_hp = value; }
        }

        /// <summary>
        /// Optional, default 0. It is left off the wire when 0 and reads back as 0 from the
        /// initializer.
        /// </summary>
        private int _max_energy = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"max_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int max_energy
        {
          get { return _max_energy; }
          set { _max_energy = value; }
        }

        /// <summary>
        /// Optional, default 0. A receiver that gets no tag 11 sees 0.
        /// </summary>
        private int _weapon_cfg_id = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"weapon_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int weapon_cfg_id
        {
          get { return _weapon_cfg_id; }
          set { _weapon_cfg_id = value; }
        }

        /// <summary>
        /// Same omit-when-zero rule under tag 12.
        /// </summary>
        private int _clothes_cfg_id = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"clothes_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int clothes_cfg_id
        {
          get { return _clothes_cfg_id; }
          set { _clothes_cfg_id = value; }
        }

        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""). An empty name is not written, and a
        /// receiver that gets no tag 13 keeps the empty string rather than null.
        /// </summary>
        private string _name = string.Empty;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
          get { return _name; }
          set { _name = value; }
        }

        /// <summary>
        /// Optional, default 0. It differs from the required progress in CombaterStateDto, which is
        /// always sent.
        /// </summary>
        private int _initial_progress = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"initial_progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int initial_progress
        {
          get { return _initial_progress; }
          set { _initial_progress = value; }
        }

        /// <summary>
        /// Readonly, never null, and filled by appending during deserialize.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _multi_stage_hp = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Not marked packed, so each element goes out as its own tag-15 entry. For [100, 200, 300]
        /// that is three entries, each starting with key byte 0x78, and the 300 takes two varint
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name=@"multi_stage_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> multi_stage_hp
        {
          get { return _multi_stage_hp; }
        }

        /// <summary>
        /// Initialized to 0f to match DefaultValue(default(float)). A reduce_cd of exactly 0 is
        /// omitted.
        /// </summary>
        private float _reduce_cd = default(float);
        /// <summary>
        /// FixedSize writes the float as four raw bytes after a one-byte key. Any value other than
        /// 0 therefore costs five bytes whatever its size.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"reduce_cd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float reduce_cd
        {
          get { return _reduce_cd; }
          set { _reduce_cd = value; }
        }

        /// <summary>
        /// Optional, default 0, under tag 17. Because 17 is at least 16, its key needs two varint
        /// bytes.
        /// </summary>
        private int _pet_model_index = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"pet_model_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pet_model_index
        {
          get { return _pet_model_index; }
          set { _pet_model_index = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Every one of the twenty members is required. Each field is written on every serialize even
    /// when it holds 0 or 0f. Tags 1 to 4 and 15 are ints, and all the others are fixed-size
    /// floats.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombatPropertiesDto")]
    public class CombatPropertiesDto : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Used by the serializer to create the instance. All fields then start at 0 or 0f until
        /// they are read or set.
        /// </summary>
        public CombatPropertiesDto() {}
        
        /// <summary>
        /// Required varint under tag 1. Its one-byte key plus at least one value byte gives a
        /// minimum of two bytes.
        /// </summary>
        private int _attack;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {
          get { return _attack; }
          set { _attack = value; }
        }

        /// <summary>
        /// Required varint under tag 2, following the same pattern as attack.
        /// </summary>
        private int _defense;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defense
        {
          get { return _defense; }
          set { _defense = value; }
        }

        /// <summary>
        /// Required here, and numbered 3 rather than the 6 used for hp in CombaterDto. The two
        /// types cannot be read as each other.
        /// </summary>
        private int _hp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
          get { return _hp; }
          set { _hp = value; }
        }

        /// <summary>
        /// Required varint under tag 4. It is the last int before the float block.
        /// </summary>
        private int _speed;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speed
        {
          get { return _speed; }
          set { _speed = value; }
        }

        /// <summary>
        /// First of the float members. As a required float it is always written.
        /// </summary>
        private float _hit_odds;
        /// <summary>
        /// FixedSize float under a one-byte key costs exactly five bytes. Tags 5 to 14 hold ten
        /// such floats, so that block alone is 50 bytes per message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hit_odds", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float hit_odds
        {
          get { return _hit_odds; }
          set { _hit_odds = value; }
        }

        /// <summary>
        /// Required fixed-size float under tag 6, with the same five-byte cost as hit_odds.
        /// </summary>
        private float _dodge_odds;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"dodge_odds", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float dodge_odds
        {
          get { return _dodge_odds; }
          set { _dodge_odds = value; }
        }

        /// <summary>
        /// Required float under tag 7, written even when it is 0f.
        /// </summary>
        private float _critical_odds;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"critical_odds", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float critical_odds
        {
          get { return _critical_odds; }
          set { _critical_odds = value; }
        }

        /// <summary>
        /// Required float under tag 8.
        /// </summary>
        private float _toughness_odds;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"toughness_odds", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float toughness_odds
        {
          get { return _toughness_odds; }
          set { _toughness_odds = value; }
        }

        /// <summary>
        /// Required float under tag 9.
        /// </summary>
        private float _parry_odds;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"parry_odds", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float parry_odds
        {
          get { return _parry_odds; }
          set { _parry_odds = value; }
        }

        /// <summary>
        /// Required float under tag 10.
        /// </summary>
        private float _wreck_odds;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"wreck_odds", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float wreck_odds
        {
          get { return _wreck_odds; }
          set { _wreck_odds = value; }
        }

        /// <summary>
        /// Required float under tag 11.
        /// </summary>
        private float _criti_damage_factor;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"criti_damage_factor", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float criti_damage_factor
        {
          get { return _criti_damage_factor; }
          set { _criti_damage_factor = value; }
        }

        /// <summary>
        /// Required float under tag 12.
        /// </summary>
        private float _damage_add;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"damage_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float damage_add
        {
          get { return _damage_add; }
          set { _damage_add = value; }
        }

        /// <summary>
        /// Required float under tag 13.
        /// </summary>
        private float _damage_reduce;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"damage_reduce", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float damage_reduce
        {
          get { return _damage_reduce; }
          set { _damage_reduce = value; }
        }

        /// <summary>
        /// Required float under tag 14. It is the last float whose key fits in one byte.
        /// </summary>
        private float _remedy_adjust;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"remedy_adjust", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float remedy_adjust
        {
          get { return _remedy_adjust; }
          set { _remedy_adjust = value; }
        }

        /// <summary>
        /// The one int placed between the float blocks. It is a required varint under tag 15, which
        /// is the highest tag with a one-byte key.
        /// </summary>
        private int _pierce_level;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"pierce_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pierce_level
        {
          get { return _pierce_level; }
          set { _pierce_level = value; }
        }

        /// <summary>
        /// Tag 16 needs a two-byte key, since (16 &lt;&lt; 3) = 128. Each float at tags 16 to 20
        /// costs six bytes, 30 in all. An all-zero instance therefore takes at least 50 + 30 + 10 =
        /// 90 bytes.
        /// </summary>
        private float _damage_kill;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"damage_kill", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float damage_kill
        {
          get { return _damage_kill; }
          set { _damage_kill = value; }
        }

        /// <summary>
        /// Required float under tag 17, costing six bytes because of the two-byte key.
        /// </summary>
        private float _kill_fly;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"kill_fly", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float kill_fly
        {
          get { return _kill_fly; }
          set { _kill_fly = value; }
        }

        /// <summary>
        /// Required float under tag 18.
        /// </summary>
        private float _clean_buff;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"clean_buff", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float clean_buff
        {
          get { return _clean_buff; }
          set { _clean_buff = value; }
        }

        /// <summary>
        /// Required here under tag 19, while CombaterDto has an optional reduce_cd under tag 16.
        /// The same name carries different wire rules in the two types.
        /// </summary>
        private float _reduce_cd;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"reduce_cd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float reduce_cd
        {
          get { return _reduce_cd; }
          set { _reduce_cd = value; }
        }

        /// <summary>
        /// Required float under tag 20, the highest tag in this type.
        /// </summary>
        private float _attack_interval;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"attack_interval", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float attack_interval
        {
          get { return _attack_interval; }
          set { _attack_interval = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs a combatant with its changing state. The combatant is embedded whole, so each state
    /// message repeats the full CombaterDto rather than referring to it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombaterStateDto")]
    public class CombaterStateDto : global::ProtoBuf.IExtensible
    {
        public CombaterStateDto() {}
        
        /// <summary>
        /// No initializer, so it is null until set or read. Being required, it is always written
        /// when present.
        /// </summary>
        private CombaterDto _combater;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"combater", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CombaterDto combater
        {
          get { return _combater; }
          set { _combater = value; }
        }

        /// <summary>
        /// Required, so a progress of 0 is still sent.
        /// </summary>
        private int _progress;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int progress
        {
          get { return _progress; }
          set { _progress = value; }
        }

        /// <summary>
        /// Readonly list of ints, never null. Not packed, so each buff id is its own tag-3 varint
        /// entry, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _buff_id = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> buff_id
        {
          get { return _buff_id; }
        }

        /// <summary>
        /// Readonly list of embedded SkillCdInfo messages, each written separately under tag 4 in
        /// list order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SkillCdInfo> _skill_cd_info = new global::System.Collections.Generic.List<SkillCdInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"skill_cd_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SkillCdInfo> skill_cd_info
        {
          get { return _skill_cd_info; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One skill's cooldown entry. Both members are required, so a skill_cd of 0 is still sent
    /// rather than dropped.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillCdInfo")]
    public class SkillCdInfo : global::ProtoBuf.IExtensible
    {
        public SkillCdInfo() {}
        
        /// <summary>
        /// Required, so a skill id of 0 is still written under tag 1.
        /// </summary>
        private int _skill_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_id
        {
          get { return _skill_id; }
          set { _skill_id = value; }
        }

        /// <summary>
        /// Required varint under tag 2.
        /// </summary>
        private int _skill_cd;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_cd
        {
          get { return _skill_cd; }
          set { _skill_cd = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Spectator entry used by CombatDto.watchers. All five members are required, unlike the
    /// matching optional fields in CombaterDto.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WatcherDto")]
    public class WatcherDto : global::ProtoBuf.IExtensible
    {
        public WatcherDto() {}
        
        /// <summary>
        /// Required, so a player id of 0 is still written.
        /// </summary>
        private int _player_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
          get { return _player_id; }
          set { _player_id = value; }
        }

        private int _profession_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"profession_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int profession_id
        {
          get { return _profession_id; }
          set { _profession_id = value; }
        }

        /// <summary>
        /// Unlike CombaterDto._name, this starts null and has no DefaultValue. It stays null until
        /// set or read.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
          get { return _name; }
          set { _name = value; }
        }

        /// <summary>
        /// Required here, whereas CombaterDto.weapon_cfg_id is optional, so a 0 is sent for
        /// watchers.
        /// </summary>
        private int _weapon_cfg_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"weapon_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weapon_cfg_id
        {
          get { return _weapon_cfg_id; }
          set { _weapon_cfg_id = value; }
        }

        /// <summary>
        /// Required under tag 5, with the same contrast to the optional field in CombaterDto.
        /// </summary>
        private int _clothes_cfg_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"clothes_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int clothes_cfg_id
        {
          get { return _clothes_cfg_id; }
          set { _clothes_cfg_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The chapter-level result type. Only is_win is required, and star, drop_cfg_id, item_cfg_id
    /// and item_count are left off the wire when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChapterLevelCombatResultDto")]
    public class ChapterLevelCombatResultDto : global::ProtoBuf.IExtensible
    {
        public ChapterLevelCombatResultDto() {}
        
        /// <summary>
        /// Required bool sent as a varint. False goes out as 0x08 0x00 and true as 0x08 0x01.
        /// </summary>
        private bool _is_win;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_win
        {
          get { return _is_win; }
          set { _is_win = value; }
        }

        /// <summary>
        /// Optional, default 0. A star count of 0 is not sent and reads back as 0.
        /// </summary>
        private int _star = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int star
        {
          get { return _star; }
          set { _star = value; }
        }

        /// <summary>
        /// Optional under tag 3. A 0 is omitted, so a receiver sees 0 when nothing dropped under
        /// that id.
        /// </summary>
        private int _drop_cfg_id = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"drop_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int drop_cfg_id
        {
          get { return _drop_cfg_id; }
          set { _drop_cfg_id = value; }
        }

        /// <summary>
        /// Optional under tag 4, default 0.
        /// </summary>
        private int _item_cfg_id = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int item_cfg_id
        {
          get { return _item_cfg_id; }
          set { _item_cfg_id = value; }
        }

        /// <summary>
        /// Optional under tag 5. A count of 0 is not written.
        /// </summary>
        private int _item_count = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int item_count
        {
          get { return _item_count; }
          set { _item_count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Shares the is_win and star layout at tags 1 and 2 with the chapter-level result. Tag 3 here
    /// is process instead of drop_cfg_id, so the two types must not be read as each other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapGuardianCombatResultDto")]
    public class MapGuardianCombatResultDto : global::ProtoBuf.IExtensible
    {
        public MapGuardianCombatResultDto() {}
        
        private bool _is_win;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_win
        {
          get { return _is_win; }
          set { _is_win = value; }
        }

        /// <summary>
        /// Optional, default 0, under tag 2.
        /// </summary>
        private int _star = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int star
        {
          get { return _star; }
          set { _star = value; }
        }

        /// <summary>
        /// Optional, default 0. It is omitted when 0.
        /// </summary>
        private int _process = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"process", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int process
        {
          get { return _process; }
          set { _process = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Both members are required, so left_time is sent even when it is 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapExplorationCombatResultDto")]
    public class MapExplorationCombatResultDto : global::ProtoBuf.IExtensible
    {
        public MapExplorationCombatResultDto() {}
        
        private bool _is_win;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_win
        {
          get { return _is_win; }
          set { _is_win = value; }
        }

        /// <summary>
        /// Required varint under tag 2. A negative value would cost ten bytes under TwosComplement.
        /// </summary>
        private int _left_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_time
        {
          get { return _left_time; }
          set { _left_time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holding no extension data, this always serializes to two bytes: 0x08 followed by 0x00 or
    /// 0x01.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DefaultCombatResultDto")]
    public class DefaultCombatResultDto : global::ProtoBuf.IExtensible
    {
        public DefaultCombatResultDto() {}
        
        /// <summary>
        /// Required, so false is written explicitly rather than left off.
        /// </summary>
        private bool _is_win;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_win
        {
          get { return _is_win; }
          set { _is_win = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// All three members are required, including the nested WorldBossCombatDto.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldBossCombatResultDto")]
    public class WorldBossCombatResultDto : global::ProtoBuf.IExtensible
    {
        public WorldBossCombatResultDto() {}
        
        private bool _is_win;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_win
        {
          get { return _is_win; }
          set { _is_win = value; }
        }

        /// <summary>
        /// Stored as int, so the total is limited to int.MaxValue (2,147,483,647). Being required,
        /// a total of 0 is still sent.
        /// </summary>
        private int _combat_total_damage;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"combat_total_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int combat_total_damage
        {
          get { return _combat_total_damage; }
          set { _combat_total_damage = value; }
        }

        /// <summary>
        /// No initializer, so it is null until set or read. When set, it is written as a
        /// length-prefixed embedded message under tag 3.
        /// </summary>
        private WorldBossCombatDto _world_boss_combat_result;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"world_boss_combat_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WorldBossCombatDto world_boss_combat_result
        {
          get { return _world_boss_combat_result; }
          set { _world_boss_combat_result = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Both members are required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityCombatResultDto")]
    public class ActivityCombatResultDto : global::ProtoBuf.IExtensible
    {
        public ActivityCombatResultDto() {}
        
        private bool _is_win;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_win
        {
          get { return _is_win; }
          set { _is_win = value; }
        }

        /// <summary>
        /// Required, so a win_count of 0 is still written under tag 2.
        /// </summary>
        private int _win_count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"win_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int win_count
        {
          get { return _win_count; }
          set { _win_count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// All three members are required, so both ranks are sent even when they are 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderCombatResultDto")]
    public class LadderCombatResultDto : global::ProtoBuf.IExtensible
    {
        public LadderCombatResultDto() {}
        
        private bool _is_win;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_win
        {
          get { return _is_win; }
          set { _is_win = value; }
        }

        /// <summary>
        /// Required varint under tag 2.
        /// </summary>
        private int _new_rank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"new_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int new_rank
        {
          get { return _new_rank; }
          set { _new_rank = value; }
        }

        /// <summary>
        /// Required varint under tag 3.
        /// </summary>
        private int _best_rank;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"best_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int best_rank
        {
          get { return _best_rank; }
          set { _best_rank = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Result for the real-time PVP mode. It carries is_win plus one RealPVPPlayerRewardDto per
    /// entry in player_rewards.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RealPVPCombatResultDto")]
    public class RealPVPCombatResultDto : global::ProtoBuf.IExtensible
    {
        public RealPVPCombatResultDto() {}
        
        private bool _is_win;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_win
        {
          get { return _is_win; }
          set { _is_win = value; }
        }

        /// <summary>
        /// Readonly and never null. Each reward is written as a separate embedded message under tag
        /// 2, and deserializing appends to whatever the list already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RealPVPPlayerRewardDto> _player_rewards = new global::System.Collections.Generic.List<RealPVPPlayerRewardDto>();
        [global::ProtoBuf.ProtoMember(2, Name=@"player_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RealPVPPlayerRewardDto> player_rewards
        {
          get { return _player_rewards; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One player's rewards in the PVP result. Members 1 to 5 are required, common_rewards is a
    /// list, and vip_reward is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RealPVPPlayerRewardDto")]
    public class RealPVPPlayerRewardDto : global::ProtoBuf.IExtensible
    {
        public RealPVPPlayerRewardDto() {}
        
        private int _player_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
          get { return _player_id; }
          set { _player_id = value; }
        }

        /// <summary>
        /// Required under tag 2. It is named profession here, whereas the other types in this file
        /// use profession_id.
        /// </summary>
        private int _profession;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int profession
        {
          get { return _profession; }
          set { _profession = value; }
        }

        /// <summary>
        /// Required under tag 3. Its name differs from the clothes_cfg_id used in CombaterDto and
        /// WatcherDto, so go by this type's own tags when mapping values.
        /// </summary>
        private int _cloth_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cloth_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cloth_id
        {
          get { return _cloth_id; }
          set { _cloth_id = value; }
        }

        /// <summary>
        /// Required, so a level of 0 is still sent.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
          get { return _level; }
          set { _level = value; }
        }

        /// <summary>
        /// Required with no initializer, so it is null until set or read.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
          get { return _name; }
          set { _name = value; }
        }

        /// <summary>
        /// Readonly list of DropDto, never null. It is empty when no tag-6 entries arrive, and
        /// deserializing appends to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DropDto> _common_rewards = new global::System.Collections.Generic.List<DropDto>();
        [global::ProtoBuf.ProtoMember(6, Name=@"common_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DropDto> common_rewards
        {
          get { return _common_rewards; }
        }

        /// <summary>
        /// Starts null, and DefaultValue(null) together with IsRequired = false means a null reward
        /// is left off the wire. A receiver that gets no tag 7 keeps null, so readers must check
        /// for it.
        /// </summary>
        private DropDto _vip_reward;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vip_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DropDto vip_reward
        {
          get { return _vip_reward; }
          set { _vip_reward = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
