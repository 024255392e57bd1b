/*
 * Defines protobuf-net message contracts for guild actions, guild-fight rankings and inventory
 * records, each a plain class whose properties map to numbered wire fields. The classes hold no
 * logic of their own: a protobuf-net serializer reads the ProtoContract and ProtoMember attributes
 * to write and read instances, so the field numbers, not the property names, fix the wire format.
 * Every class implements IExtensible through a lazily created extension object, which lets the
 * serializer keep fields it does not recognize so they survive a read-then-write round trip.
 * Repeated fields are read-only List properties created with the object, so both callers and the
 * deserializer fill them in place. EquipmentDto nests lists of RefinedPropertyDto; the other
 * messages carry only numbers, bools, strings and string lists.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System.Diagnostics;
using System;

namespace ProtoBuf {
  
  /// <summary>
  /// Four required fields numbered 1 to 4. Because each is marked IsRequired, protobuf-net writes
  /// all four on every serialize, even when an int is 0, so a reader always finds every tag present
  /// in output from this class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildScienceLevelUpDto")]
  public class GuildScienceLevelUpDto : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Backing fields start at 0 or null and keep that value until a setter or the deserializer
    /// assigns them; nothing here checks ranges or null.
    /// </summary>
    private int _science_type;
    private int _new_level;
    private int _guild_gold;
    private string _operater_name;
    
    /// <summary>
    /// Null until the serializer first asks for it with createIfMissing true; it then holds any
    /// unknown fields read from the wire so they can be written back unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// The explicit interface implementation keeps this off the public surface; only code holding
    /// the object as IExtensible, such as the serializer, calls it. DebuggerNonUserCode makes the
    /// debugger step over it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// TwosComplement means a plain varint: a value of 5 takes one byte after the tag and 300 takes
    /// two, but any negative int is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"science_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int science_type {
      get { return _science_type; }
      set { _science_type = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"new_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_level {
      get { return _new_level; }
      set { _new_level = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"guild_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guild_gold {
      get { return _guild_gold; }
      set { _guild_gold = value; }
    }
    
    /// <summary>
    /// Default format for a string is UTF-8 bytes behind a length prefix, so an empty string still
    /// costs a tag and a zero-length byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"operater_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string operater_name {
      get { return _operater_name; }
      set { _operater_name = value; }
    }
  }
  
  /// <summary>
  /// Carries a single required int at field 1; an instance left untouched still serializes as that
  /// field with value 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuildEnoughToLevelUpDto")]
  public class BuildEnoughToLevelUpDto : global::ProtoBuf.IExtensible {
    private int _new_level;
    
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"new_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_level {
      get { return _new_level; }
      set { _new_level = value; }
    }
  }
  
  /// <summary>
  /// Fields 1 and 2 are required, while guild_status is optional and may be absent from the encoded
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperatedGuildMemberDto")]
  public class OperatedGuildMemberDto : global::ProtoBuf.IExtensible {
    private int _player_id;
    private string _name;
    private int _guild_status;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_id {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    
    /// <summary>
    /// With IsRequired false and DefaultValue 0, protobuf-net skips writing this field when it
    /// equals 0, and a reader leaves it at 0 when absent, so a sent 0 and a missing field look the
    /// same after deserialization.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_status {
      get { return _guild_status; }
      set { _guild_status = value; }
    }
  }
  
  /// <summary>
  /// Two required ints, field 1 and field 2; both are written even when zero, so the encoded form
  /// is at least four bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildLevelUpDto")]
  public class GuildLevelUpDto : global::ProtoBuf.IExtensible {
    private int _new_level;
    private int _build_degree;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"new_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_level {
      get { return _new_level; }
      set { _new_level = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"build_degree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int build_degree {
      get { return _build_degree; }
      set { _build_degree = value; }
    }
  }
  
  /// <summary>
  /// Two required strings; the serializer does not compare or validate the two names, so equal or
  /// empty values pass through as given.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MergeGuildDto")]
  public class MergeGuildDto : global::ProtoBuf.IExtensible {
    private string _host_guild_name;
    private string _be_merged_guild_name;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"host_guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string host_guild_name {
      get { return _host_guild_name; }
      set { _host_guild_name = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"be_merged_guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string be_merged_guild_name {
      get { return _be_merged_guild_name; }
      set { _be_merged_guild_name = value; }
    }
  }
  
  /// <summary>
  /// Shares its shape with UpdateGuildNoticeDto: field 1 and field 2 are strings in both, and since
  /// the wire carries numbers, not names, bytes written from either class parse into the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateGuildManifestoDto")]
  public class UpdateGuildManifestoDto : global::ProtoBuf.IExtensible {
    private string _name;
    private string _manifesto;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"manifesto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string manifesto {
      get { return _manifesto; }
      set { _manifesto = value; }
    }
  }
  
  /// <summary>
  /// Same numbering as UpdateGuildManifestoDto; only the property name of field 2 differs, which
  /// has no effect on the encoded bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateGuildNoticeDto")]
  public class UpdateGuildNoticeDto : global::ProtoBuf.IExtensible {
    private string _name;
    private string _notice;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string notice {
      get { return _notice; }
      set { _notice = value; }
    }
  }
  
  /// <summary>
  /// Four repeated string fields with no IsRequired; an empty list writes nothing, so a fresh
  /// instance serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildTitleDto")]
  public class GuildTitleDto : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is created once and has no setter, so callers fill it with Add or Clear and
    /// protobuf-net appends to the existing list when reading rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _president = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// Each string in the list is written as its own field-1 entry with a tag and length prefix, in
    /// list order, and read back in that order; duplicates are kept.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"president")]
    public global::System.Collections.Generic.List<string> president {
      get { return _president; }
    }
    
    private readonly global::System.Collections.Generic.List<string> _vice_president = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"vice_president")]
    public global::System.Collections.Generic.List<string> vice_president {
      get { return _vice_president; }
    }
    
    private readonly global::System.Collections.Generic.List<string> _elite = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"elite")]
    public global::System.Collections.Generic.List<string> elite {
      get { return _elite; }
    }
    
    private readonly global::System.Collections.Generic.List<string> _member = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"member")]
    public global::System.Collections.Generic.List<string> member {
      get { return _member; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One required string field; an instance with name unset is still serialized as field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildCampFireDto")]
  public class GuildCampFireDto : global::ProtoBuf.IExtensible {
    private string _name;
    
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
  }
  
  /// <summary>
  /// From here on the attributes use short names, which the using directives at the top resolve to
  /// the same ProtoBuf and System types as the global:: forms above.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildFightRivalDto")]
  public class GuildFightRivalDto : global::ProtoBuf.IExtensible {
    /// <summary>
    /// group and guild_id are plain varints like the other ints, so negative values cost ten bytes
    /// each.
    /// </summary>
    private int _group;
    private int _guild_id;
    private string _guild_name;
    private bool _is_host;
    private bool _is_win;
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
    public int group {
      get { return _group; }
      set { _group = value; }
    }
    
    [ProtoMember(2, IsRequired = true, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
    public int guild_id {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    
    [ProtoMember(3, IsRequired = true, Name=@"guild_name", DataFormat = DataFormat.Default)]
    public string guild_name {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    
    /// <summary>
    /// A bool with Default format is a varint of 0 or 1; being required, false is still written as
    /// an explicit 0.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"is_host", DataFormat = DataFormat.Default)]
    public bool is_host {
      get { return _is_host; }
      set { _is_host = value; }
    }
    
    [ProtoMember(5, IsRequired = true, Name=@"is_win", DataFormat = DataFormat.Default)]
    public bool is_win {
      get { return _is_win; }
      set { _is_win = value; }
    }
  }
  
  /// <summary>
  /// Five required fields, three of them ints; total_point and win_count are independent values and
  /// nothing here keeps them consistent with each other.
  /// </summary>
  [Serializable, ProtoContract(Name=@"GuildFightTopGuildDto")]
  public class GuildFightTopGuildDto : IExtensible {
    private int _guild_id;
    private string _guild_name;
    private int _guild_lv;
    private int _win_count;
    private int _total_point;
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
    public int guild_id {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    
    [ProtoMember(2, IsRequired = true, Name=@"guild_name", DataFormat = DataFormat.Default)]
    public string guild_name {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    
    [ProtoMember(3, IsRequired = true, Name=@"guild_lv", DataFormat = DataFormat.TwosComplement)]
    public int guild_lv {
      get { return _guild_lv; }
      set { _guild_lv = value; }
    }
    
    [ProtoMember(4, IsRequired = true, Name=@"win_count", DataFormat = DataFormat.TwosComplement)]
    public int win_count {
      get { return _win_count; }
      set { _win_count = value; }
    }
    
    [ProtoMember(5, IsRequired = true, Name=@"total_point", DataFormat = DataFormat.TwosComplement)]
    public int total_point {
      get { return _total_point; }
      set { _total_point = value; }
    }
  }
  
  /// <summary>
  /// Ranking row for a player, with five required fields; position is an int stored as given, with
  /// no check that entries in a set are unique or contiguous.
  /// </summary>
  [Serializable, ProtoContract(Name=@"GuildFightTopMemberDto")]
  public class GuildFightTopMemberDto : IExtensible {
    private int _player_id;
    private string _player_name;
    private int _player_lv;
    private int _position;
    private int _player_point;
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    [ProtoMember(2, IsRequired = true, Name=@"player_name", DataFormat = DataFormat.Default)]
    public string player_name {
      get { return _player_name; }
      set { _player_name = value; }
    }
    
    [ProtoMember(3, IsRequired = true, Name=@"player_lv", DataFormat = DataFormat.TwosComplement)]
    public int player_lv {
      get { return _player_lv; }
      set { _player_lv = value; }
    }
    
    [ProtoMember(4, IsRequired = true, Name=@"position", DataFormat = DataFormat.TwosComplement)]
    public int position {
      get { return _position; }
      set { _position = value; }
    }
    
    [ProtoMember(5, IsRequired = true, Name=@"player_point", DataFormat = DataFormat.TwosComplement)]
    public int player_point {
      get { return _player_point; }
      set { _player_point = value; }
    }
  }
  
  /// <summary>
  /// A reduced form of GuildFightTopMemberDto holding only three required fields, numbered 1 to 3
  /// rather than reusing that class's numbers.
  /// </summary>
  [Serializable, ProtoContract(Name=@"GuildFightPointDto")]
  public class GuildFightPointDto : IExtensible {
    private int _player_id;
    private string _player_name;
    private int _player_point;
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    [ProtoMember(2, IsRequired = true, Name=@"player_name", DataFormat = DataFormat.Default)]
    public string player_name {
      get { return _player_name; }
      set { _player_name = value; }
    }
    
    [ProtoMember(3, IsRequired = true, Name=@"player_point", DataFormat = DataFormat.TwosComplement)]
    public int player_point {
      get { return _player_point; }
      set { _player_point = value; }
    }
  }
  
  /// <summary>
  /// Two required ints at fields 1 and 2, the same wire layout as GemDto, so bytes from one
  /// deserialize into the other.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ItemDto")]
  public class ItemDto : IExtensible {
    private int _cfg_id;
    private int _count;
    
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = DataFormat.TwosComplement)]
    public int cfg_id {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    
    [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
  }
  
  /// <summary>
  /// Field numbers jump from 4 to 7, leaving 5 and 6 unassigned in this class; any data arriving
  /// under those numbers lands in the extension object instead of a property.
  /// </summary>
  [Serializable, ProtoContract(Name=@"EquipmentDto")]
  public class EquipmentDto : IExtensible {
    private int _id;
    private bool _equipped;
    private int _config_id;
    private int _type;
    /// <summary>
    /// These two lists hold the same message type under separate field numbers, 7 and 8, so a
    /// reader tells them apart only by number; each element is written as a nested, length-prefixed
    /// RefinedPropertyDto.
    /// </summary>
    private readonly List<RefinedPropertyDto> _saved_refined_property = new List<RefinedPropertyDto>();
    private readonly List<RefinedPropertyDto> _unsaved_refined_property = new List<RefinedPropertyDto>();
    /// <summary>
    /// Both int lists are created at construction and exposed without setters, so deserializing
    /// into a reused instance adds to whatever the lists already contain.
    /// </summary>
    private readonly List<int> _achievement = new List<int>();
    private readonly List<int> _equipped_gem = new List<int>();
    
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    
    [ProtoMember(2, IsRequired = true, Name=@"equipped", DataFormat = DataFormat.Default)]
    public bool equipped {
      get { return _equipped; }
      set { _equipped = value; }
    }
    
    [ProtoMember(3, IsRequired = true, Name=@"config_id", DataFormat = DataFormat.TwosComplement)]
    public int config_id {
      get { return _config_id; }
      set { _config_id = value; }
    }
    
    [ProtoMember(4, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    
    [ProtoMember(7, DataFormat = DataFormat.Default, Name=@"saved_refined_property")]
    public List<RefinedPropertyDto> saved_refined_property {
      get { return _saved_refined_property; }
    }
    
    [ProtoMember(8, DataFormat = DataFormat.Default, Name=@"unsaved_refined_property")]
    public List<RefinedPropertyDto> unsaved_refined_property {
      get { return _unsaved_refined_property; }
    }
    
    /// <summary>
    /// IsPacked is not set, so each int is written as a separate field-9 entry with its own tag;
    /// three achievements produce three tag and varint pairs.
    /// </summary>
    [ProtoMember(9, DataFormat = DataFormat.TwosComplement, Name=@"achievement")]
    public List<int> achievement {
      get { return _achievement; }
    }
    
    [ProtoMember(10, DataFormat = DataFormat.TwosComplement, Name=@"equipped_gem")]
    public List<int> equipped_gem {
      get { return _equipped_gem; }
    }
  }
  
  /// <summary>
  /// Nested inside EquipmentDto's two lists; all three fields are required, so every element
  /// carries property_id, quality and value.
  /// </summary>
  [Serializable, ProtoContract(Name=@"RefinedPropertyDto")]
  public class RefinedPropertyDto : IExtensible {
    private int _property_id;
    private int _quality;
    private float _value;
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"property_id", DataFormat = DataFormat.TwosComplement)]
    public int property_id {
      get { return _property_id; }
      set { _property_id = value; }
    }
    
    [ProtoMember(2, IsRequired = true, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
    public int quality {
      get { return _quality; }
      set { _quality = value; }
    }
    
    /// <summary>
    /// FixedSize stores the float as four bytes regardless of magnitude; the value keeps single
    /// precision, so 0.1 is stored as the nearest float, not exactly 0.1.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = DataFormat.FixedSize)]
    public float value {
      get { return _value; }
      set { _value = value; }
    }
  }
  
  /// <summary>
  /// id, config_id and count are required, while equiped is optional; the same optional-bool
  /// pattern appears in SkillBookDto.
  /// </summary>
  [Serializable, ProtoContract(Name=@"MaterialDto")]
  public class MaterialDto : IExtensible {
    private int _id;
    private bool _equiped;
    private int _config_id;
    private int _count;
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    
    /// <summary>
    /// Optional with default false: false is not written, and a reader leaves the property false
    /// when the field is absent.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"equiped", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool equiped {
      get { return _equiped; }
      set { _equiped = value; }
    }
    
    [ProtoMember(3, IsRequired = true, Name=@"config_id", DataFormat = DataFormat.TwosComplement)]
    public int config_id {
      get { return _config_id; }
      set { _config_id = value; }
    }
    
    [ProtoMember(4, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
  }
  
  /// <summary>
  /// Three required ints followed by an optional bool at field 4, which is omitted from the output
  /// when false.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CombatItemDto")]
  public class CombatItemDto : IExtensible {
    private int _id;
    private int _config_id;
    private int _count;
    private bool _is_common;
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    
    [ProtoMember(2, IsRequired = true, Name=@"config_id", DataFormat = DataFormat.TwosComplement)]
    public int config_id {
      get { return _config_id; }
      set { _config_id = value; }
    }
    
    [ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    /// <summary>
    /// A reader given bytes without field 4 leaves is_common false, which matches the value an
    /// unset instance would send.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"is_common", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_common
    {
      get { return _is_common; }
      set { _is_common = value; }
    }
  }
  
  /// <summary>
  /// Seven fields; equiped at 2 and slot at 7 are optional and disappear from the bytes at their
  /// defaults, while the other five are always written.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SkillBookDto")]
  public class SkillBookDto : IExtensible {
    private int _id;
    private bool _equiped;
    private int _config_id;
    private int _type;
    private int _star;
    private int _xp;
    private int _slot;
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    
    [ProtoMember(2, IsRequired = false, Name=@"equiped", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool equiped {
      get { return _equiped; }
      set { _equiped = value; }
    }
    
    [ProtoMember(3, IsRequired = true, Name=@"config_id", DataFormat = DataFormat.TwosComplement)]
    public int config_id {
      get { return _config_id; }
      set { _config_id = value; }
    }
    
    [ProtoMember(4, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    
    [ProtoMember(5, IsRequired = true, Name=@"star", DataFormat = DataFormat.TwosComplement)]
    public int star {
      get { return _star; }
      set { _star = value; }
    }
    
    [ProtoMember(6, IsRequired = true, Name=@"xp", DataFormat = DataFormat.TwosComplement)]
    public int xp {
      get { return _xp; }
      set { _xp = value; }
    }
    
    /// <summary>
    /// Optional with default 0, so slot 0 is not sent and an absent slot reads back as 0; a
    /// receiver cannot tell the two cases apart.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int slot {
      get { return _slot; }
      set { _slot = value; }
    }
  }
  
  /// <summary>
  /// Two required ints; config_id and count are numbered 1 and 2, matching ItemDto's layout.
  /// </summary>
  [Serializable, ProtoContract(Name=@"GemDto")]
  public class GemDto : IExtensible {
    private int _config_id;
    private int _count;
    
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"config_id", DataFormat = DataFormat.TwosComplement)]
    public int config_id {
      get { return _config_id; }
      set { _config_id = value; }
    }
    
    [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
  }
  
  /// <summary>
  /// The four gem ids are separate required fields rather than a repeated list, so all four are
  /// written even when some are 0, and exactly four slots exist.
  /// </summary>
  [Serializable, ProtoContract(Name=@"GemRecipeDto")]
  public class GemRecipeDto : IExtensible {
    private int _cfg_id;
    private int _quality;
    private int _gem1_cfg;
    private int _gem2_cfg;
    private int _gem3_cfg;
    private int _gem4_cfg;
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = DataFormat.TwosComplement)]
    public int cfg_id {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    
    [ProtoMember(2, IsRequired = true, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
    public int quality {
      get { return _quality; }
      set { _quality = value; }
    }
    
    [ProtoMember(3, IsRequired = true, Name=@"gem1_cfg", DataFormat = DataFormat.TwosComplement)]
    public int gem1_cfg {
      get { return _gem1_cfg; }
      set { _gem1_cfg = value; }
    }
  
    [ProtoMember(4, IsRequired = true, Name=@"gem2_cfg", DataFormat = DataFormat.TwosComplement)]
    public int gem2_cfg {
      get { return _gem2_cfg; }
      set { _gem2_cfg = value; }
    }
    
    [ProtoMember(5, IsRequired = true, Name=@"gem3_cfg", DataFormat = DataFormat.TwosComplement)]
    public int gem3_cfg {
      get { return _gem3_cfg; }
      set { _gem3_cfg = value; }
    }
    
    [ProtoMember(6, IsRequired = true, Name=@"gem4_cfg", DataFormat = DataFormat.TwosComplement)]
    public int gem4_cfg {
      get { return _gem4_cfg; }
      set { _gem4_cfg = value; }
    }
  }
  /// <summary>
  /// Only id and cfg_id are required; the remaining three ints are optional and omitted from the
  /// bytes when they equal 0.
  /// </summary>
  [Serializable, ProtoContract(Name=@"AuxiliaryPetDto")]
  public class AuxiliaryPetDto : IExtensible {
    private int _id;
    private int _cfg_id;
    private int _expiration;
    private int _useState;
    private int _expire_type;
    
    private IExtension extensionObject;
    
    [DebuggerNonUserCode()]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    
    [ProtoMember(2, IsRequired = true, Name=@"cfg_id", DataFormat = DataFormat.TwosComplement)]
    public int cfg_id {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    
    /// <summary>
    /// A value of 0 is skipped on write and restored as 0 on read, so an expiration of 0 and a
    /// missing expiration arrive identically.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"expiration", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int expiration {
      get { return _expiration; }
      set { _expiration = value; }
    }
    
    /// <summary>
    /// The wire name keeps the casing shown here; since only field number 4 is encoded, the name
    /// affects generated schemas but not the bytes.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"useState", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int useState {
      get { return _useState; }
      set { _useState = value; }
    }

    /// <summary>
    /// Same optional rule as the two fields above: zero is not written, and absence reads back as
    /// zero.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"expire_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int expire_type {
        get { return _expire_type; }
        set { _expire_type = value; }
    }
  }
  
}
