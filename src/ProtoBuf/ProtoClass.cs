/*
 * Defines protobuf-net message contracts for guild data: the full guild view, its basic header,
 * member records, applicant and shop-item records, and an event record whose optional sub-messages
 * carry per-event details. Each class is a plain property bag, and protobuf-net reads the
 * ProtoMember attributes to map each property to a numbered field, so the tag numbers define the
 * wire format rather than property names or declaration order. Messages nest by reference:
 * GuildDto holds a GuildBasicInfoDto, a list of GuildMemberBasicDto and a GuildMemberDto, which
 * itself wraps a GuildMemberBasicDto, and GuildEventDto points at per-event payloads. Every class
 * implements IExtensible, so wire fields a class does not declare are kept in a lazily created
 * extension object instead of being dropped.
 */
namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildDto")]
  public partial class GuildDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this public parameterless constructor to create an empty instance before
    /// it fills in the fields it decodes. Any field absent from the input keeps the initial value
    /// given to its backing field.
    /// </summary>
    public GuildDto() {}
    
    /// <summary>
    /// Nested message at tag 1, written length-prefixed. It starts null, and nothing in this class
    /// creates it, so the caller must assign it before building a message.
    /// </summary>
    private ProtoBuf.GuildBasicInfoDto _basic_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"basic_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoBuf.GuildBasicInfoDto basic_info
    {
      get { return _basic_info; }
      set { _basic_info = value; }
    }
    /// <summary>
    /// Repeated field at tag 2 with no setter. protobuf-net adds each decoded GuildMemberBasicDto
    /// to this existing list, so reading a second message into the same instance appends to the
    /// entries already here rather than replacing them. The list is created up front so it is never
    /// null, and an empty list writes no bytes for tag 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoBuf.GuildMemberBasicDto> _member = new global::System.Collections.Generic.List<ProtoBuf.GuildMemberBasicDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoBuf.GuildMemberBasicDto> member
    {
      get { return _member; }
    }
  
    /// <summary>
    /// Tag 4 follows tag 2 in this class, and nothing here is declared at tag 3 or 5, so data
    /// arriving under those tags goes to the extension object. Renumbering any tag changes the wire
    /// format and breaks compatibility with peers that use the old numbers.
    /// </summary>
    private ProtoBuf.GuildMemberDto _my_guild_info;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"my_guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoBuf.GuildMemberDto my_guild_info
    {
      get { return _my_guild_info; }
      set { _my_guild_info = value; }
    }
    /// <summary>
    /// TwosComplement writes the int as a plain varint: 300 takes two bytes, while any negative
    /// value is sign-extended to 64 bits and takes ten. Because the field is required, a zero is
    /// still written as the one-byte key (6 &lt;&lt; 3 = 48) followed by a single zero byte.
    /// </summary>
    private int _update_status_time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"update_status_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int update_status_time
    {
      get { return _update_status_time; }
      set { _update_status_time = value; }
    }
    /// <summary>
    /// The three tree levels at tags 7 to 9 mirror the tree levels in GuildMemberDto, where they
    /// sit at tags 4 to 6. Each class keeps its own numbering, so values cannot be moved between
    /// the two by tag.
    /// </summary>
    private int _courage_tree_level;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"courage_tree_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int courage_tree_level
    {
      get { return _courage_tree_level; }
      set { _courage_tree_level = value; }
    }
    private int _wisdom_tree_level;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"wisdom_tree_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wisdom_tree_level
    {
      get { return _wisdom_tree_level; }
      set { _wisdom_tree_level = value; }
    }
    private int _justice_tree_level;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"justice_tree_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int justice_tree_level
    {
      get { return _justice_tree_level; }
      set { _justice_tree_level = value; }
    }
    /// <summary>
    /// guild_gold and build_degree are signed 32-bit ints, so a value above 2147483647 cannot be
    /// carried, and a negative value costs ten bytes on the wire.
    /// </summary>
    private int _guild_gold;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"guild_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guild_gold
    {
      get { return _guild_gold; }
      set { _guild_gold = value; }
    }
    private int _build_degree;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"build_degree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int build_degree
    {
      get { return _build_degree; }
      set { _build_degree = value; }
    }
    /// <summary>
    /// Optional field: the initializer and the DefaultValue attribute must agree. protobuf-net
    /// skips writing a value equal to the declared default, and a reader that sees no tag 12 leaves
    /// the field at its initial value. With both set to false, an unset flag and an omitted one
    /// both read back as false.
    /// </summary>
    private bool _can_rename = default(bool);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"can_rename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool can_rename
    {
      get { return _can_rename; }
      set { _can_rename = value; }
    }
    /// <summary>
    /// Starts as the empty string to match DefaultValue(""), so an empty notice is not written, and
    /// a message without tag 13 leaves the property empty rather than null. Non-empty strings are
    /// written as length-prefixed UTF-8.
    /// </summary>
    private string _notice = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    /// <summary>
    /// Optional count at tag 14. Zero is the default and is never written, so a reader cannot tell
    /// an explicit zero from an absent field.
    /// </summary>
    private int _merge_count = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"merge_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int merge_count
    {
      get { return _merge_count; }
      set { _merge_count = value; }
    }
    /// <summary>
    /// Optional nested message whose default is null. It is written only when set, and after a read
    /// it stays null unless tag 15 was present, so callers must check for null before using it.
    /// </summary>
    private ProtoBuf.GuildTitleDto _guild_title = default(ProtoBuf.GuildTitleDto);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"guild_title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.GuildTitleDto))]
    public ProtoBuf.GuildTitleDto guild_title
    {
      get { return _guild_title; }
      set { _guild_title = value; }
    }

    /// <summary>
    /// Tag 16 is the first tag in this class whose field key no longer fits in one byte. The key is
    /// the tag shifted left three bits plus the wire type: (16 &lt;&lt; 3) | 0 = 128 needs a
    /// two-byte varint, while tag 15 with wire type 2 gives 122 in one byte.
    /// </summary>
    private bool _auto_approval = default(bool);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"auto_approval", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool auto_approval
    {
      get { return _auto_approval; }
      set { _auto_approval = value; }
    }
    
    /// <summary>
    /// Holds fields read from the stream that this class does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation, reachable only through the interface.
    /// Extensible.GetExtensionObject returns the current object and, when it is null and
    /// createIfMissing is true, creates one and stores it back through the ref parameter. The same
    /// pattern closes each class in this file.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBasicInfoDto")]
  public partial class GuildBasicInfoDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Header data for one guild, nested at tag 1 of GuildDto. Every field except guild_fight_sign
    /// is required, and the string fields start null rather than empty, unlike the optional strings
    /// elsewhere in this file.
    /// </summary>
    public GuildBasicInfoDto() {}
    
    /// <summary>
    /// Ids and counts are TwosComplement varints, so small non-negative values stay short: an id of
    /// 5 takes one byte after its one-byte key (1 &lt;&lt; 3 = 8).
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Required strings with no initializer start null, so the sender must assign name, manifesto,
    /// creator_name and president_name before writing.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _member_num;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int member_num
    {
      get { return _member_num; }
      set { _member_num = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _manifesto;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"manifesto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string manifesto
    {
      get { return _manifesto; }
      set { _manifesto = value; }
    }
    private string _creator_name;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"creator_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string creator_name
    {
      get { return _creator_name; }
      set { _creator_name = value; }
    }
    private int _trainee_num;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"trainee_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int trainee_num
    {
      get { return _trainee_num; }
      set { _trainee_num = value; }
    }
    private string _president_name;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"president_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string president_name
    {
      get { return _president_name; }
      set { _president_name = value; }
    }
    /// <summary>
    /// The only optional field in this class. Its false default is never written, so a reader
    /// treats an absent tag 9 as false.
    /// </summary>
    private bool _guild_fight_sign = default(bool);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guild_fight_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool guild_fight_sign
    {
      get { return _guild_fight_sign; }
      set { _guild_fight_sign = value; }
    }
    /// <summary>
    /// A required int declared after an optional one. Declaration order does not matter, because
    /// protobuf-net writes members in ascending tag order.
    /// </summary>
    private int _guild_status;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"guild_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guild_status
    {
      get { return _guild_status; }
      set { _guild_status = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMemberBasicDto")]
  public partial class GuildMemberBasicDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// One member's record. The same type fills GuildDto.member, GuildMemberDto.member_basic_info
    /// and GuildMemberJoinDto.new_member, so a change to its tags alters all three on the wire.
    /// </summary>
    public GuildMemberBasicDto() {}
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    private int _profession;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// position is a plain int. Nothing in this file maps its values to meanings, so producers and
    /// readers must agree on them elsewhere.
    /// </summary>
    private int _position;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    /// <summary>
    /// The weekly and total gold and build-degree counters at tags 6, 7, 10 and 11 are independent
    /// fields. Nothing here derives one from another, so the sender must fill each one.
    /// </summary>
    private int _weekly_get_guild_gold;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"weekly_get_guild_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weekly_get_guild_gold
    {
      get { return _weekly_get_guild_gold; }
      set { _weekly_get_guild_gold = value; }
    }
    private int _weekly_get_build_degree;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"weekly_get_build_degree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weekly_get_build_degree
    {
      get { return _weekly_get_build_degree; }
      set { _weekly_get_build_degree = value; }
    }
    /// <summary>
    /// Required bool, written as a one-byte varint 0 or 1 after its key, even when false.
    /// </summary>
    private bool _online;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool online
    {
      get { return _online; }
      set { _online = value; }
    }
    /// <summary>
    /// offline_time and join_time are signed 32-bit ints, so values beyond int.MaxValue
    /// (2147483647) cannot be stored in them.
    /// </summary>
    private int _offline_time;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"offline_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int offline_time
    {
      get { return _offline_time; }
      set { _offline_time = value; }
    }
    private int _total_guild_gold;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"total_guild_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_guild_gold
    {
      get { return _total_guild_gold; }
      set { _total_guild_gold = value; }
    }
    private int _total_guild_build_degree;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"total_guild_build_degree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_guild_build_degree
    {
      get { return _total_guild_build_degree; }
      set { _total_guild_build_degree = value; }
    }
    /// <summary>
    /// contribution and total_contribution are separate required fields. Each one is written even
    /// when it is zero.
    /// </summary>
    private int _contribution;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int contribution
    {
      get { return _contribution; }
      set { _contribution = value; }
    }
    private int _total_contribution;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"total_contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_contribution
    {
      get { return _total_contribution; }
      set { _total_contribution = value; }
    }
    private int _join_time;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"join_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int join_time
    {
      get { return _join_time; }
      set { _join_time = value; }
    }
    /// <summary>
    /// Optional at tag 15. A zero title index is not written, so zero is also what a reader sees
    /// when the sender left the field out.
    /// </summary>
    private int _title_index = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"title_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int title_index
    {
      get { return _title_index; }
      set { _title_index = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMemberDto")]
  public partial class GuildMemberDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Member data nested at tag 4 of GuildDto. The declared tags are 1 and 3 to 7 plus 9, with
    /// nothing at 2 or 8, so input under those tags goes to the extension object.
    /// </summary>
    public GuildMemberDto() {}
    
    /// <summary>
    /// Wraps the shared member record instead of repeating its fields, so the basic fields appear
    /// once, length-prefixed inside tag 1.
    /// </summary>
    private ProtoBuf.GuildMemberBasicDto _member_basic_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"member_basic_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoBuf.GuildMemberBasicDto member_basic_info
    {
      get { return _member_basic_info; }
      set { _member_basic_info = value; }
    }
    /// <summary>
    /// blessing_cfg_id is a required int and is written even as zero, so zero cannot mark it as
    /// unset on the wire.
    /// </summary>
    private int _blessing_cfg_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"blessing_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int blessing_cfg_id
    {
      get { return _blessing_cfg_id; }
      set { _blessing_cfg_id = value; }
    }
    private int _courage_tree_level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"courage_tree_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int courage_tree_level
    {
      get { return _courage_tree_level; }
      set { _courage_tree_level = value; }
    }
    private int _wisdom_tree_level;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"wisdom_tree_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wisdom_tree_level
    {
      get { return _wisdom_tree_level; }
      set { _wisdom_tree_level = value; }
    }
    private int _justice_tree_level;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"justice_tree_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int justice_tree_level
    {
      get { return _justice_tree_level; }
      set { _justice_tree_level = value; }
    }
    private int _weekly_contribution;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"weekly_contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weekly_contribution
    {
      get { return _weekly_contribution; }
      set { _weekly_contribution = value; }
    }
    /// <summary>
    /// Sits at tag 9 after tag 7. Closing the gap by renumbering would change the format seen by
    /// existing peers.
    /// </summary>
    private int _weekly_finished_task_count;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"weekly_finished_task_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weekly_finished_task_count
    {
      get { return _weekly_finished_task_count; }
      set { _weekly_finished_task_count = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildApplyMemberDto")]
  public partial class GuildApplyMemberDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeats player_id, profession, level and name at the same tags 1 to 4 and with the same
    /// encodings as GuildMemberBasicDto. Bytes holding only those four fields therefore decode the
    /// same way into either type.
    /// </summary>
    public GuildApplyMemberDto() {}
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    private int _profession;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// apply_time_stamp is a signed 32-bit int at tag 5. In GuildMemberBasicDto, tag 5 holds
    /// position instead.
    /// </summary>
    private int _apply_time_stamp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"apply_time_stamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int apply_time_stamp
    {
      get { return _apply_time_stamp; }
      set { _apply_time_stamp = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildShopItemDto")]
  public partial class GuildShopItemDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Shop entry with two required ints, so a bought count of zero is still sent.
    /// </summary>
    public GuildShopItemDto() {}
    
    private int _cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    private int _had_buy_num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"had_buy_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int had_buy_num
    {
      get { return _had_buy_num; }
      set { _had_buy_num = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildEventDto")]
  public partial class GuildEventDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Event record: event_type and time are required and always written, while each other member
    /// is an optional sub-message that stays null unless its tag was present. Readers must test
    /// each one for null. The declared tags are 1 to 8, 10 to 12 and 14 to 18.
    /// </summary>
    public GuildEventDto() {}
    
    /// <summary>
    /// event_type is a plain int. Nothing in this class ties it to which sub-message is filled, so
    /// both are read independently.
    /// </summary>
    private int _event_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"event_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int event_type
    {
      get { return _event_type; }
      set { _event_type = value; }
    }
    private int _time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Like every sub-message field here, change_position defaults to null and is written only when
    /// it has been assigned.
    /// </summary>
    private ProtoBuf.GuildChangePositionDto _change_position = default(ProtoBuf.GuildChangePositionDto);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"change_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.GuildChangePositionDto))]
    public ProtoBuf.GuildChangePositionDto change_position
    {
      get { return _change_position; }
      set { _change_position = value; }
    }
    private ProtoBuf.GuildMemberJoinDto _member_join = default(ProtoBuf.GuildMemberJoinDto);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"member_join", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.GuildMemberJoinDto))]
    public ProtoBuf.GuildMemberJoinDto member_join
    {
      get { return _member_join; }
      set { _member_join = value; }
    }
    private ProtoBuf.GuildMemberQuitDto _member_quit = default(ProtoBuf.GuildMemberQuitDto);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"member_quit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.GuildMemberQuitDto))]
    public ProtoBuf.GuildMemberQuitDto member_quit
    {
      get { return _member_quit; }
      set { _member_quit = value; }
    }
    private ProtoBuf.GuildMemberBlessingDto _member_blessing = default(ProtoBuf.GuildMemberBlessingDto);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"member_blessing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.GuildMemberBlessingDto))]
    public ProtoBuf.GuildMemberBlessingDto member_blessing
    {
      get { return _member_blessing; }
      set { _member_blessing = value; }
    }
    private ProtoBuf.GuildScienceLevelUpDto _science_level_up = default(ProtoBuf.GuildScienceLevelUpDto);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"science_level_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.GuildScienceLevelUpDto))]
    public ProtoBuf.GuildScienceLevelUpDto science_level_up
    {
      get { return _science_level_up; }
      set { _science_level_up = value; }
    }
    private ProtoBuf.GuildMemberContributeDto _contribute = default(ProtoBuf.GuildMemberContributeDto);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"contribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.GuildMemberContributeDto))]
    public ProtoBuf.GuildMemberContributeDto contribute
    {
      get { return _contribute; }
      set { _contribute = value; }
    }
    private ProtoBuf.GuildLevelUpDto _guild_level_up = default(ProtoBuf.GuildLevelUpDto);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"guild_level_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.GuildLevelUpDto))]
    public ProtoBuf.GuildLevelUpDto guild_level_up
    {
      get { return _guild_level_up; }
      set { _guild_level_up = value; }
    }
    /// <summary>
    /// become_member and respond_member share the OperatedGuildMemberDto type at tags 11 and 14.
    /// Only the tag tells the reader which of the two a value came from.
    /// </summary>
    private ProtoBuf.OperatedGuildMemberDto _become_member = default(ProtoBuf.OperatedGuildMemberDto);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"become_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.OperatedGuildMemberDto))]
    public ProtoBuf.OperatedGuildMemberDto become_member
    {
      get { return _become_member; }
      set { _become_member = value; }
    }
    private ProtoBuf.MergeGuildDto _merge_guild = default(ProtoBuf.MergeGuildDto);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"merge_guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.MergeGuildDto))]
    public ProtoBuf.MergeGuildDto merge_guild
    {
      get { return _merge_guild; }
      set { _merge_guild = value; }
    }

    private ProtoBuf.OperatedGuildMemberDto _respond_member = default(ProtoBuf.OperatedGuildMemberDto);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"respond_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.OperatedGuildMemberDto))]
    public ProtoBuf.OperatedGuildMemberDto respond_member
    {
      get { return _respond_member; }
      set { _respond_member = value; }
    }
    private ProtoBuf.UpdateGuildManifestoDto _update_manifesto = default(ProtoBuf.UpdateGuildManifestoDto);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"update_manifesto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.UpdateGuildManifestoDto))]
    public ProtoBuf.UpdateGuildManifestoDto update_manifesto
    {
      get { return _update_manifesto; }
      set { _update_manifesto = value; }
    }
    private ProtoBuf.UpdateGuildNoticeDto _update_notice = default(ProtoBuf.UpdateGuildNoticeDto);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"update_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.UpdateGuildNoticeDto))]
    public ProtoBuf.UpdateGuildNoticeDto update_notice
    {
      get { return _update_notice; }
      set { _update_notice = value; }
    }
    /// <summary>
    /// update_title reuses GuildTitleDto, the same type GuildDto carries in guild_title.
    /// </summary>
    private ProtoBuf.GuildTitleDto _update_title = default(ProtoBuf.GuildTitleDto);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"update_title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.GuildTitleDto))]
    public ProtoBuf.GuildTitleDto update_title
    {
      get { return _update_title; }
      set { _update_title = value; }
    }
    /// <summary>
    /// Tags 16 to 18 need two-byte keys: (18 &lt;&lt; 3) | 2 = 146, which is above the 127 that
    /// fits in one varint byte.
    /// </summary>
    private ProtoBuf.GuildCampFireDto _camp_fire = default(ProtoBuf.GuildCampFireDto);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"camp_fire", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ProtoBuf.GuildCampFireDto))]
    public ProtoBuf.GuildCampFireDto camp_fire
    {
      get { return _camp_fire; }
      set { _camp_fire = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildChangePositionDto")]
  public partial class GuildChangePositionDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Position-change payload. All fields except new_title_index are required, and the two name
    /// strings start null until assigned.
    /// </summary>
    public GuildChangePositionDto() {}
    
    private string _operater_name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"operater_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string operater_name
    {
      get { return _operater_name; }
      set { _operater_name = value; }
    }
    private string _changed_player_name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"changed_player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string changed_player_name
    {
      get { return _changed_player_name; }
      set { _changed_player_name = value; }
    }
    private int _new_position;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"new_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_position
    {
      get { return _new_position; }
      set { _new_position = value; }
    }
    /// <summary>
    /// changed_player_id sits at tag 4 after new_position at tag 3, so the id is written after the
    /// position on the wire.
    /// </summary>
    private int _changed_player_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"changed_player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int changed_player_id
    {
      get { return _changed_player_id; }
      set { _changed_player_id = value; }
    }
    /// <summary>
    /// Optional at tag 5. A zero value is not written, the same rule as title_index in
    /// GuildMemberBasicDto.
    /// </summary>
    private int _new_title_index = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"new_title_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_title_index
    {
      get { return _new_title_index; }
      set { _new_title_index = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMemberJoinDto")]
  public partial class GuildMemberJoinDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Join payload holding one full GuildMemberBasicDto at tag 1. It starts null, so the caller
    /// must assign it.
    /// </summary>
    public GuildMemberJoinDto() {}
    
    private ProtoBuf.GuildMemberBasicDto _new_member;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"new_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoBuf.GuildMemberBasicDto new_member
    {
      get { return _new_member; }
      set { _new_member = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMemberQuitDto")]
  public partial class GuildMemberQuitDto : global::ProtoBuf.IExtensible
  {
    public GuildMemberQuitDto() {}
    
    /// <summary>
    /// Declared first but carries tag 4, so because protobuf-net sorts members by tag, it still
    /// follows be_kicked, quiter_id and quiter_name on the wire. Its empty-string default means a
    /// quit with no operator name sends nothing for tag 4.
    /// </summary>
    private string _operater_name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"operater_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string operater_name
    {
      get { return _operater_name; }
      set { _operater_name = value; }
    }
    /// <summary>
    /// be_kicked is required, so false is written explicitly as a one-byte zero after its key.
    /// </summary>
    private bool _be_kicked;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"be_kicked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool be_kicked
    {
      get { return _be_kicked; }
      set { _be_kicked = value; }
    }
    private int _quiter_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"quiter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quiter_id
    {
      get { return _quiter_id; }
      set { _quiter_id = value; }
    }
    private string _quiter_name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"quiter_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string quiter_name
    {
      get { return _quiter_name; }
      set { _quiter_name = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMemberBlessingDto")]
  public partial class GuildMemberBlessingDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Blessing payload with four required fields. The name string starts null until it is
    /// assigned.
    /// </summary>
    public GuildMemberBlessingDto() {}
    
    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _player_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    private int _blessing_type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"blessing_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int blessing_type
    {
      get { return _blessing_type; }
      set { _blessing_type = value; }
    }
    /// <summary>
    /// add_guild_gold is a signed int, so a negative amount would be written as a ten-byte varint.
    /// </summary>
    private int _add_guild_gold;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"add_guild_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int add_guild_gold
    {
      get { return _add_guild_gold; }
      set { _add_guild_gold = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMemberContributeDto")]
  public partial class GuildMemberContributeDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Contribution payload. name, player_id and cfg_id are required, while build_degree is
    /// optional.
    /// </summary>
    public GuildMemberContributeDto() {}
    
    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _player_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    private int _cfg_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    /// <summary>
    /// Optional at tag 4 and omitted when zero. A reader that gets no tag 4 leaves the value at
    /// zero.
    /// </summary>
    private int _build_degree = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"build_degree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int build_degree
    {
      get { return _build_degree; }
      set { _build_degree = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
