/*
 * Plain data holders that protobuf-net maps to protocol-buffer messages. Each class's
 * ProtoContract name and each property's ProtoMember tag set its wire layout, and no class holds
 * logic beyond storing fields. Some messages nest others: BuffTarget carries BuffInfo entries,
 * BuffInfo and DeathSummonCombaterDto carry CombaterDto, StartRunPush carries PassiveSkillBuffDto,
 * and SyncBuffEffectPush carries DeathSummonCombaterDto. Required members are always written,
 * optional members equal to their default are left off the wire, and repeated members are get-only
 * lists that the reader fills in place. Every class implements IExtensible, so fields arriving
 * with tags it does not map are kept and written back out.
 */
namespace ProtoBuf {
  /// <summary>
  /// Holds one target entry: a required position and damage, bool outcome flags, and many optional
  /// ints. Name=@"SkillTarget" is the contract name protobuf-net uses, so renaming the C# class
  /// alone leaves the message name unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillTarget")]
  public class SkillTarget : global::ProtoBuf.IExtensible {
    /// <summary>
    /// protobuf-net uses this parameterless constructor to create instances while reading; every
    /// field starts at its C# default of 0 or false.
    /// </summary>
    public SkillTarget() {}

    /// <summary>
    /// Has no initializer, so it stays 0 until it is set or read from the wire.
    /// </summary>
    private int _position_id;
    /// <summary>
    /// IsRequired = true makes protobuf-net write tag 1 even when the value is 0, so a reader
    /// always finds it. TwosComplement writes the int as a plain varint: 5 takes one byte, but any
    /// negative value such as -1 is sign-extended and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position_id {
      get { return _position_id; }
      set { _position_id = value; }
    }

    /// <summary>
    /// The flags at tags 2 through 6 start false and carry DefaultValue(false). A false value is
    /// left off the wire, and a reader that finds no tag keeps false, so false and absent cannot be
    /// told apart.
    /// </summary>
    private bool _dodge_ok = default(bool);
    /// <summary>
    /// DataFormat.Default writes a bool as a one-byte varint, 1 for true, after the tag key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dodge_ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool dodge_ok {
      get { return _dodge_ok; }
      set { _dodge_ok = value; }
    }

    private bool _parry_ok = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"parry_ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool parry_ok {
      get { return _parry_ok; }
      set { _parry_ok = value; }
    }

    private bool _crit_ok = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"crit_ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool crit_ok {
      get { return _crit_ok; }
      set { _crit_ok = value; }
    }

    private bool _pierce_ok = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pierce_ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool pierce_ok {
      get { return _pierce_ok; }
      set { _pierce_ok = value; }
    }

    private bool _iron_body_ok = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iron_body_ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool iron_body_ok {
      get { return _iron_body_ok; }
      set { _iron_body_ok = value; }
    }

    /// <summary>
    /// Like position_id, damage is required, so a damage of 0 is still written under tag 7.
    /// </summary>
    private int _damage;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int damage {
      get { return _damage; }
      set { _damage = value; }
    }

    /// <summary>
    /// Optional with default 0, so a tolerance_value of 0 costs nothing on the wire and reads back
    /// as 0.
    /// </summary>
    private int _tolerance_value = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tolerance_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tolerance_value {
      get { return _tolerance_value; }
      set { _tolerance_value = value; }
    }

    /// <summary>
    /// Unlike its neighbours, this field has no explicit initializer, but a C# bool field still
    /// starts false, which matches its DefaultValue, so the omit-when-false rule works the same
    /// way.
    /// </summary>
    private bool _kill_ok;
    /// <summary>
    /// No member uses tag 9. Incoming data with tag 9 is therefore kept in the extension object
    /// instead of being read into a property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"kill_ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool kill_ok {
      get { return _kill_ok; }
      set { _kill_ok = value; }
    }

    /// <summary>
    /// This field also lacks an initializer and starts at 0, the same value as its DefaultValue.
    /// </summary>
    private int _shielded_damage;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"shielded_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shielded_damage {
      get { return _shielded_damage; }
      set { _shielded_damage = value; }
    }

    /// <summary>
    /// The buff id members from tag 12 onward are optional with default 0. An id of 0 is never
    /// written, so a reader cannot tell a 0 id from an unset one.
    /// </summary>
    private int _trigger_add_damage_adjust_buff_id = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"trigger_add_damage_adjust_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trigger_add_damage_adjust_buff_id {
      get { return _trigger_add_damage_adjust_buff_id; }
      set { _trigger_add_damage_adjust_buff_id = value; }
    }

    private int _trigger_reduce_deadly_damage_buff_id = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"trigger_reduce_deadly_damage_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trigger_reduce_deadly_damage_buff_id {
      get { return _trigger_reduce_deadly_damage_buff_id; }
      set { _trigger_reduce_deadly_damage_buff_id = value; }
    }

    private int _resist_deadly_hit_buff_id = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"resist_deadly_hit_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resist_deadly_hit_buff_id {
      get { return _resist_deadly_hit_buff_id; }
      set { _resist_deadly_hit_buff_id = value; }
    }

    private int _resisted_deadly_hit_buff_id = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"resisted_deadly_hit_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resisted_deadly_hit_buff_id {
      get { return _resisted_deadly_hit_buff_id; }
      set { _resisted_deadly_hit_buff_id = value; }
    }

    private int _trigger_immune_buff_id = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"trigger_immune_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trigger_immune_buff_id {
      get { return _trigger_immune_buff_id; }
      set { _trigger_immune_buff_id = value; }
    }

    private int _trigger_add_hp_by_damage_buff_id = default(int);
    /// <summary>
    /// Tags jump from 16 to 18. Tag 17 is not mapped here, so data with that tag goes to the
    /// extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"trigger_add_hp_by_damage_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trigger_add_hp_by_damage_buff_id {
      get { return _trigger_add_hp_by_damage_buff_id; }
      set { _trigger_add_hp_by_damage_buff_id = value; }
    }

    /// <summary>
    /// Nothing in this class links a *_value member to its *_buff_id neighbour; each one is written
    /// and read on its own.
    /// </summary>
    private int _trigger_add_hp_by_damage_value = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"trigger_add_hp_by_damage_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trigger_add_hp_by_damage_value {
      get { return _trigger_add_hp_by_damage_value; }
      set { _trigger_add_hp_by_damage_value = value; }
    }

    private int _trigger_hit_by_other_add_energy_buff_id = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"trigger_hit_by_other_add_energy_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trigger_hit_by_other_add_energy_buff_id {
      get { return _trigger_hit_by_other_add_energy_buff_id; }
      set { _trigger_hit_by_other_add_energy_buff_id = value; }
    }

    private int _trigger_hit_by_other_add_energy_value = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"trigger_hit_by_other_add_energy_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trigger_hit_by_other_add_energy_value {
      get { return _trigger_hit_by_other_add_energy_value; }
      set { _trigger_hit_by_other_add_energy_value = value; }
    }

    /// <summary>
    /// Optional int. A 0 is omitted, and any negative value costs ten bytes under TwosComplement.
    /// </summary>
    private int _trigger_turn_back_progress_bar_value = default(int);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"trigger_turn_back_progress_bar_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trigger_turn_back_progress_bar_value {
      get { return _trigger_turn_back_progress_bar_value; }
      set { _trigger_turn_back_progress_bar_value = value; }
    }

    private int _protect_back_buff_id = default(int);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"protect_back_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int protect_back_buff_id {
      get { return _protect_back_buff_id; }
      set { _protect_back_buff_id = value; }
    }

    private int _trigger_energy_to_hp_when_die_buff_id = default(int);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"trigger_energy_to_hp_when_die_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trigger_energy_to_hp_when_die_buff_id {
      get { return _trigger_energy_to_hp_when_die_buff_id; }
      set { _trigger_energy_to_hp_when_die_buff_id = value; }
    }

    /// <summary>
    /// Tags 25 and 26 are optional flags with the same rule as tags 2 to 6: false is never sent.
    /// </summary>
    private bool _trigger_dead_fly = default(bool);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"trigger_dead_fly", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool trigger_dead_fly {
      get { return _trigger_dead_fly; }
      set { _trigger_dead_fly = value; }
    }

    private bool _trigger_juesha = default(bool);
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"trigger_juesha", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool trigger_juesha {
      get { return _trigger_juesha; }
      set { _trigger_juesha = value; }
    }

    /// <summary>
    /// This is a count, but it is stored as a signed int, and nothing here stops a negative value
    /// from being set or sent.
    /// </summary>
    private int _trigger_add_damage_adjust_count = default(int);
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"trigger_add_damage_adjust_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trigger_add_damage_adjust_count {
      get { return _trigger_add_damage_adjust_count; }
      set { _trigger_add_damage_adjust_count = value; }
    }

    private int _couple_save_buff_id = default(int);
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"couple_save_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int couple_save_buff_id {
      get { return _couple_save_buff_id; }
      set { _couple_save_buff_id = value; }
    }

    /// <summary>
    /// Holds fields read with tags this class does not map, so they survive a read-then-write round
    /// trip; it stays null until protobuf-net asks for it with createIfMissing true.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so the method can only be reached through an IExtensible reference.
    /// It passes the field by ref to Extensible.GetExtensionObject, which creates and stores a new
    /// extension object when createIfMissing is true and none exists yet.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds one target entry with a required position and damage, plus a repeated list of BuffInfo
  /// entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffTarget")]
  public class BuffTarget : global::ProtoBuf.IExtensible {
    public BuffTarget() {}

    /// <summary>
    /// Required, so it is written even when 0.
    /// </summary>
    private int _position_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position_id {
      get { return _position_id; }
      set { _position_id = value; }
    }

    /// <summary>
    /// Required like position_id; a damage of 0 is still written under tag 2.
    /// </summary>
    private int _damage;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int damage {
      get { return _damage; }
      set { _damage = value; }
    }

    /// <summary>
    /// The readonly list is created with the instance, so buff is never null. protobuf-net adds
    /// each tag-4 entry it reads into this same list, so reading into an existing object appends to
    /// its entries instead of replacing them. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BuffInfo> _buff = new global::System.Collections.Generic.List<BuffInfo>();
    /// <summary>
    /// Tag 3 is not mapped, so data with that tag goes to the extension object. Each BuffInfo in
    /// the list is written as its own length-prefixed sub-message under tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BuffInfo> buff {
      get { return _buff; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a required buff id plus optional effect ints and bools and three repeated lists. Any of
  /// these can be left at its default and will then be absent from the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffInfo")]
  public class BuffInfo : global::ProtoBuf.IExtensible {
    public BuffInfo() {}

    private int _buff_id;
    /// <summary>
    /// Required, so a buff_id of 0 is still written under tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_id {
      get { return _buff_id; }
      set { _buff_id = value; }
    }

    /// <summary>
    /// Optional with default 0. A positive hp_add of 100 takes two varint bytes after the key,
    /// while any negative value takes ten.
    /// </summary>
    private int _hp_add = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp_add {
      get { return _hp_add; }
      set { _hp_add = value; }
    }

    /// <summary>
    /// The list is get-only and never null. Without IsPacked, each element is written with its own
    /// tag-3 key, so three ids cost three keys plus their varints.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _cleared_buff_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"cleared_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> cleared_buff_id {
      get { return _cleared_buff_id; }
    }

    /// <summary>
    /// Tag 4 is not mapped by this class, so data with that tag goes to the extension object.
    /// </summary>
    private int _new_speed = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"new_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_speed {
      get { return _new_speed; }
      set { _new_speed = value; }
    }

    /// <summary>
    /// Optional int with default 0; a 0 is not sent.
    /// </summary>
    private int _mutiple_sucked_hp = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mutiple_sucked_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mutiple_sucked_hp {
      get { return _mutiple_sucked_hp; }
      set { _mutiple_sucked_hp = value; }
    }

    private int _hp_revive = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hp_revive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp_revive {
      get { return _hp_revive; }
      set { _hp_revive = value; }
    }

    /// <summary>
    /// Optional flag: false is omitted and reads back as false.
    /// </summary>
    private bool _immediately_remove = default(bool);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"immediately_remove", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool immediately_remove {
      get { return _immediately_remove; }
      set { _immediately_remove = value; }
    }

    /// <summary>
    /// Repeated ints under tag 9, written unpacked. Duplicates and order are kept exactly as added,
    /// because the list does nothing to remove repeats.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _clear_cd_skill_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(9, Name=@"clear_cd_skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> clear_cd_skill_id {
      get { return _clear_cd_skill_id; }
    }

    /// <summary>
    /// Each CombaterDto is written as a length-prefixed sub-message under tag 10. Reading appends
    /// to this existing list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CombaterDto> _elite_combater = new global::System.Collections.Generic.List<CombaterDto>();
    [global::ProtoBuf.ProtoMember(10, Name=@"elite_combater", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CombaterDto> elite_combater {
      get { return _elite_combater; }
    }

    /// <summary>
    /// Optional int with default 0, omitted when 0.
    /// </summary>
    private int _energy_add = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"energy_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energy_add {
      get { return _energy_add; }
      set { _energy_add = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a required buff id with one required nested CombaterDto.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeathSummonCombaterDto")]
  public class DeathSummonCombaterDto : global::ProtoBuf.IExtensible {
    public DeathSummonCombaterDto() {}

    private int _buff_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_id {
      get { return _buff_id; }
      set { _buff_id = value; }
    }

    /// <summary>
    /// This reference field starts null and stays null until it is set or read.
    /// </summary>
    private CombaterDto _monster_death_summon_combater;
    /// <summary>
    /// Required nested message under tag 2, written with a length prefix ahead of the CombaterDto's
    /// own fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"monster_death_summon_combater", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CombaterDto monster_death_summon_combater {
      get { return _monster_death_summon_combater; }
      set { _monster_death_summon_combater = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds four required ints, all of them always written. An instance with every value at 0 still
  /// serializes to four one-byte keys, each followed by a one-byte 0, which is 8 bytes in all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombaterInfo")]
  public class CombaterInfo : global::ProtoBuf.IExtensible {
    public CombaterInfo() {}

    private int _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position {
      get { return _position; }
      set { _position = value; }
    }

    /// <summary>
    /// Required, so a progress of 0 is sent explicitly and not left to the reader's default.
    /// </summary>
    private int _progress;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int progress {
      get { return _progress; }
      set { _progress = value; }
    }

    private int _hp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp {
      get { return _hp; }
      set { _hp = value; }
    }

    private int _energy;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int energy {
      get { return _energy; }
      set { _energy = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a required buff id plus a list of positions.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeammateBeKilledDto")]
  public class TeammateBeKilledDto : global::ProtoBuf.IExtensible {
    public TeammateBeKilledDto() {}

    private int _buff_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_id {
      get { return _buff_id; }
      set { _buff_id = value; }
    }

    /// <summary>
    /// Repeated ints under tag 2, kept in the order they were added. Reading appends to the
    /// existing list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _teammate_position = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"teammate_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> teammate_position {
      get { return _teammate_position; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds three required ints, all written even when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SecondSkillDto")]
  public class SecondSkillDto : global::ProtoBuf.IExtensible {
    public SecondSkillDto() {}

    private int _emitter_buff_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"emitter_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int emitter_buff_id {
      get { return _emitter_buff_id; }
      set { _emitter_buff_id = value; }
    }

    private int _target_buff_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_buff_id {
      get { return _target_buff_id; }
      set { _target_buff_id = value; }
    }

    private int _target_position;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_position {
      get { return _target_position; }
      set { _target_position = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a single required buff id. A buff_id of 1 encodes as two bytes: the key for tag 1 and
  /// the varint 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BecomeBossDto")]
  public class BecomeBossDto : global::ProtoBuf.IExtensible {
    public BecomeBossDto() {}

    private int _buff_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_id {
      get { return _buff_id; }
      set { _buff_id = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds an optional countdown, a list of per-position passive entries, and a required ready
  /// flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartRunPush")]
  public class StartRunPush : global::ProtoBuf.IExtensible {
    public StartRunPush() {}

    /// <summary>
    /// Optional with default 0, so a countdown_time of 0 is not sent and reads back as 0.
    /// </summary>
    private int _countdown_time = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"countdown_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int countdown_time {
      get { return _countdown_time; }
      set { _countdown_time = value; }
    }

    /// <summary>
    /// Each PassiveSkillBuffDto is a length-prefixed sub-message under tag 2; an empty list adds
    /// nothing to the output.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PassiveSkillBuffDto> _passive_skill_buff = new global::System.Collections.Generic.List<PassiveSkillBuffDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"passive_skill_buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PassiveSkillBuffDto> passive_skill_buff {
      get { return _passive_skill_buff; }
    }

    /// <summary>
    /// Required, so unlike the optional bools elsewhere, a false ready_state is still written as
    /// the key for tag 3 followed by 0.
    /// </summary>
    private bool _ready_state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ready_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ready_state {
      get { return _ready_state; }
      set { _ready_state = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds one required position and a list of buff ids.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PassiveSkillBuffDto")]
  public class PassiveSkillBuffDto : global::ProtoBuf.IExtensible {
    public PassiveSkillBuffDto() {}

    private int _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position {
      get { return _position; }
      set { _position = value; }
    }

    /// <summary>
    /// Despite the singular name, buff_id here is a repeated int list, written unpacked with one
    /// tag-2 key per id.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _buff_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> buff_id {
      get { return _buff_id; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no mapped fields. An instance with no extension data serializes to zero bytes, which is a
  /// valid encoding of an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SurrenderRequest")]
  public class SurrenderRequest : global::ProtoBuf.IExtensible {
    public SurrenderRequest() {}

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Likewise has no mapped fields, so it serializes to zero bytes unless extension data is held.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SurrenderResponse")]
  public class SurrenderResponse : global::ProtoBuf.IExtensible {
    public SurrenderResponse() {}

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only a list of positions. With an empty list it serializes to zero bytes, the same
  /// bytes as an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncCombatPush")]
  public class SyncCombatPush : global::ProtoBuf.IExtensible {
    public SyncCombatPush() {}

    private readonly global::System.Collections.Generic.List<int> _dead_position_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dead_position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> dead_position_id {
      get { return _dead_position_id; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// position (tag 1) and buff_id (tag 4) are required; every other member is optional or repeated
  /// and may be absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncBuffEffectPush")]
  public class SyncBuffEffectPush : global::ProtoBuf.IExtensible {
    public SyncBuffEffectPush() {}

    private int _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position {
      get { return _position; }
      set { _position = value; }
    }

    /// <summary>
    /// Optional with default 0. A negative hp_change is written as a ten-byte varint under
    /// TwosComplement.
    /// </summary>
    private int _hp_change = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp_change {
      get { return _hp_change; }
      set { _hp_change = value; }
    }

    private int _energy_change = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"energy_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energy_change {
      get { return _energy_change; }
      set { _energy_change = value; }
    }

    /// <summary>
    /// Required even though it sits between optional members. Field numbers come from the tags, not
    /// from declaration order.
    /// </summary>
    private int _buff_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_id {
      get { return _buff_id; }
      set { _buff_id = value; }
    }

    /// <summary>
    /// Optional, so a left_hp of 0 is omitted and cannot be told apart from an unset value.
    /// </summary>
    private int _left_hp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_hp {
      get { return _left_hp; }
      set { _left_hp = value; }
    }

    /// <summary>
    /// Each DeathSummonCombaterDto is a length-prefixed sub-message under tag 6, and each one in
    /// turn nests a CombaterDto.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DeathSummonCombaterDto> _death_summon_combater = new global::System.Collections.Generic.List<DeathSummonCombaterDto>();
    [global::ProtoBuf.ProtoMember(6, Name=@"death_summon_combater", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DeathSummonCombaterDto> death_summon_combater {
      get { return _death_summon_combater; }
    }

    private int _add_damage_when_low_hp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"add_damage_when_low_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int add_damage_when_low_hp {
      get { return _add_damage_when_low_hp; }
      set { _add_damage_when_low_hp = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a required position and buff id plus an optional speed and an optional flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncRemoveBuffPush")]
  public class SyncRemoveBuffPush : global::ProtoBuf.IExtensible {
    public SyncRemoveBuffPush() {}

    private int _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position {
      get { return _position; }
      set { _position = value; }
    }

    private int _buff_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_id {
      get { return _buff_id; }
      set { _buff_id = value; }
    }

    /// <summary>
    /// Optional with default 0, so a speed of 0 is not sent.
    /// </summary>
    private int _speed = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int speed {
      get { return _speed; }
      set { _speed = value; }
    }

    /// <summary>
    /// Optional flag: false is omitted and reads back as false.
    /// </summary>
    private bool _is_removed_by_event = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_removed_by_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_removed_by_event {
      get { return _is_removed_by_event; }
      set { _is_removed_by_event = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds three required ints. A new_hp of 0 is still written, so a reader can tell it from an
  /// absent field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncFakeDeathBuffPush")]
  public class SyncFakeDeathBuffPush : global::ProtoBuf.IExtensible {
    public SyncFakeDeathBuffPush() {}

    private int _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position {
      get { return _position; }
      set { _position = value; }
    }

    private int _new_hp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"new_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_hp {
      get { return _new_hp; }
      set { _new_hp = value; }
    }

    private int _buff_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_id {
      get { return _buff_id; }
      set { _buff_id = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds one required bool. A start of false still goes out as two bytes: the key for tag 1, then
  /// 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncCombatRunPush")]
  public class SyncCombatRunPush : global::ProtoBuf.IExtensible {
    public SyncCombatRunPush() {}

    private bool _start;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"start", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool start {
      get { return _start; }
      set { _start = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
