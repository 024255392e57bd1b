/*
 * Declares protobuf-net message contracts in which the integer tag numbers, not the property
 * names, identify each field on the wire. Every class implements IExtensible through a private
 * extension slot, so fields a reader does not recognise are kept and written back out rather than
 * dropped. Required scalars are always written, while optional ones marked DefaultValue are
 * skipped whenever they equal that default. Repeated fields are getter-only lists that the
 * deserializer fills by adding items, and several classes nest others this way, such as
 * ActivityDto holding ActivityCombatLogDto entries. QProtoMessage.ToArray and DecodeMsg accept any
 * of these classes as IExtensible.
 */
namespace ProtoBuf
{
  /// <summary>
  /// Three required int fields, written in tag order. For example, id 300, progress 0 and
  /// reward_star 1 serialize to 0x08 0xAC 0x02 0x10 0x00 0x18 0x01, which is seven bytes. Progress
  /// is written even though it is 0, because it is required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchievementDto")]
  public class AchievementDto : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null until protobuf-net asks for it, so messages without unknown fields never allocate
    /// an extension.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// The explicit implementation keeps this off the public surface of the class. protobuf-net
    /// calls it with createIfMissing true when it reads a tag that matches no member, and the ref
    /// argument lets the created extension be stored in the field above.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public AchievementDto() {}

    private int _id;
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so 300 becomes 0xAC 0x02. Any negative
    /// value, such as -1, takes ten bytes because it is sign-extended to 64 bits before encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _progress;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int progress
    {
      get { return _progress; }
      set { _progress = value; }
    }

    private int _reward_star;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reward_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reward_star
    {
      get { return _reward_star; }
      set { _reward_star = value; }
    }
  }

  /// <summary>
  /// Two required varints followed by a repeated nested message at tag 3, which is written once per
  /// combat log entry.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityDto")]
  public class ActivityDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public ActivityDto() {}

    private int _cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }

    private int _challenged_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"challenged_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int challenged_count
    {
      get { return _challenged_count; }
      set { _challenged_count = value; }
    }

    /// <summary>
    /// Readonly, so the list object is never replaced. protobuf-net adds into it on read, which
    /// means merging into an already filled instance appends entries instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityCombatLogDto> _combat_logs = new global::System.Collections.Generic.List<ActivityCombatLogDto>();
    /// <summary>
    /// Each entry is written as key 0x1A, a length prefix and the nested message. A log with
    /// difficult 2 and progress 5 becomes 0x1A 0x04 0x08 0x02 0x10 0x05, and an empty list writes
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"combat_logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityCombatLogDto> combat_logs
    {
      get { return _combat_logs; }
    }
  }

  /// <summary>
  /// Same layout as ActivityDto: two required ints at tags 1 and 2, then SnowInfoDto entries
  /// repeated under tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnowActivityDto")]
  public class SnowActivityDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public SnowActivityDto() {}

    private int _snow_lv;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"snow_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int snow_lv
    {
      get { return _snow_lv; }
      set { _snow_lv = value; }
    }

    private int _snow_exp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"snow_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int snow_exp
    {
      get { return _snow_exp; }
      set { _snow_exp = value; }
    }

    /// <summary>
    /// There is no setter, so callers change the contents with Add or Clear, and a read leaves
    /// whatever entries it appended here.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SnowInfoDto> _snow_info = new global::System.Collections.Generic.List<SnowInfoDto>();
    [global::ProtoBuf.ProtoMember(3, Name=@"snow_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SnowInfoDto> snow_info
    {
      get { return _snow_info; }
    }
  }

  /// <summary>
  /// A string and an int, both required. Instances appear as the repeated elements of
  /// SnowActivityDto.snow_info.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnowInfoDto")]
  public class SnowInfoDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public SnowInfoDto() {}

    /// <summary>
    /// Has no initializer, so a freshly constructed instance holds null here, unlike the optional
    /// strings in RouletteStateDto, which start as string.Empty.
    /// </summary>
    private string _name;
    /// <summary>
    /// Strings are written as key 0x0A, a byte-length varint and the UTF-8 bytes, so the name "ab"
    /// becomes 0x0A 0x02 0x61 0x62.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
  }

  /// <summary>
  /// Two required ints at tags 1 and 2, with no optional or repeated members. A message with cfg_id
  /// 1 and state 0 is 0x08 0x01 0x10 0x00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterNianStateDto")]
  public class MonsterNianStateDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public MonsterNianStateDto() {}

    private int _cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }

    private int _state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
  }

  /// <summary>
  /// Tags 1 to 3 are required and tags 4 to 12 are optional with defaults. An instance that only
  /// sets the first three serializes to just three varint fields, and all the optional members read
  /// back as 0 or "".
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RouletteStateDto")]
  public class RouletteStateDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public RouletteStateDto() {}

    private int _start_time;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }

    private int _end_time_1;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"end_time_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int end_time_1
    {
      get { return _end_time_1; }
      set { _end_time_1 = value; }
    }

    private int _end_time_2;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"end_time_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int end_time_2
    {
      get { return _end_time_2; }
      set { _end_time_2 = value; }
    }

    private int _cfg_id;
    /// <summary>
    /// Because IsRequired is false and DefaultValue is 0, a 0 is not written at all. A reader that
    /// sees no tag 4 leaves the field at 0, so a 0 and an absent field look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }

    private int _roulette_type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"roulette_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roulette_type
    {
      get { return _roulette_type; }
      set { _roulette_type = value; }
    }

    private int _type_param;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type_param
    {
      get { return _type_param; }
      set { _type_param = value; }
    }

    /// <summary>
    /// Initialized to string.Empty to match DefaultValue(""). An empty name is skipped on write,
    /// and an absent tag 7 reads back as "" rather than null.
    /// </summary>
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private string _desc1 = string.Empty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"desc1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string desc1
    {
      get { return _desc1; }
      set { _desc1 = value; }
    }

    private string _desc2 = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"desc2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string desc2
    {
      get { return _desc2; }
      set { _desc2 = value; }
    }

    private int _shortcut;
    /// <summary>
    /// Tag 10 written as a varint has the key byte 0x50, from (10 &lt;&lt; 3) | 0. Any tag up to 15
    /// keeps a one-byte key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"shortcut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shortcut
    {
      get { return _shortcut; }
      set { _shortcut = value; }
    }

    private string _roulette_item = string.Empty;
    /// <summary>
    /// As a length-delimited field, tag 11 has the key 0x5A, from (11 &lt;&lt; 3) | 2. An empty
    /// string still costs nothing, because the default is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"roulette_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roulette_item
    {
      get { return _roulette_item; }
      set { _roulette_item = value; }
    }

    private string _reward_bag = string.Empty;
    /// <summary>
    /// Tag 12 is the highest in this class, with the key 0x62. Setting this to null rather than ""
    /// is not covered by the default check.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"reward_bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reward_bag
    {
      get { return _reward_bag; }
      set { _reward_bag = value; }
    }
  }

  /// <summary>
  /// Required ints at tags 1, 2 and 4 surround a repeated int list at tag 3. protobuf-net writes
  /// members in tag order, so the list entries come before last_add_lottery_left.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RouletteInfoDto")]
  public class RouletteInfoDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public RouletteInfoDto() {}

    private int _left_count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"left_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_count
    {
      get { return _left_count; }
      set { _left_count = value; }
    }

    private int _reward_progress;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reward_progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reward_progress
    {
      get { return _reward_progress; }
      set { _reward_progress = value; }
    }

    /// <summary>
    /// Repeated ints without IsPacked get one key per element, so box_state holding 1 and 2 becomes
    /// 0x18 0x01 0x18 0x02.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _box_state = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"box_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> box_state
    {
      get { return _box_state; }
    }

    private int _last_add_lottery_left;
    /// <summary>
    /// Tag 4 is written after all the box_state entries, even though the list sits between
    /// properties in source order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"last_add_lottery_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int last_add_lottery_left
    {
      get { return _last_add_lottery_left; }
      set { _last_add_lottery_left = value; }
    }
  }

  /// <summary>
  /// Serves as the nested element of ActivityDto.combat_logs. Its two varints form the payload that
  /// the length prefix there measures.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityCombatLogDto")]
  public class ActivityCombatLogDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public ActivityCombatLogDto() {}

    private int _difficult;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"difficult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int difficult
    {
      get { return _difficult; }
      set { _difficult = value; }
    }

    private int _progress;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
  }

  /// <summary>
  /// Two required ints. exchange_id 3 and exchange_time 0 serialize to 0x08 0x03 0x10 0x00, because
  /// required zeros are still written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RareMonsterExchangeInfoDto")]
  public class RareMonsterExchangeInfoDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public RareMonsterExchangeInfoDto() {}

    private int _exchange_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"exchange_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exchange_id
    {
      get { return _exchange_id; }
      set { _exchange_id = value; }
    }

    private int _exchange_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"exchange_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exchange_time
    {
      get { return _exchange_time; }
      set { _exchange_time = value; }
    }
  }

  /// <summary>
  /// Three required ints at tags 1 to 3, plus level_limit and activity_id at tags 4 and 5, which
  /// are omitted whenever they are 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GmOpenActivityDto")]
  public class GmOpenActivityDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public GmOpenActivityDto() {}

    private int _function_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"function_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int function_id
    {
      get { return _function_id; }
      set { _function_id = value; }
    }

    private int _begin_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int begin_time
    {
      get { return _begin_time; }
      set { _begin_time = value; }
    }

    private int _end_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }

    private int _level_limit;
    /// <summary>
    /// A message from a sender that never sets tag 4 reads back here as 0, with the DefaultValue
    /// matching the field's own default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level_limit
    {
      get { return _level_limit; }
      set { _level_limit = value; }
    }

    private int _activity_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
  }

  /// <summary>
  /// Ten required fields, all strings apart from id and price. None of the strings has an
  /// initializer, so a new instance holds null in each until it is assigned or read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoneyPurcharseGiftCfgDto")]
  public class MoneyPurcharseGiftCfgDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public MoneyPurcharseGiftCfgDto() {}

    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private string _icon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    private string _name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private string _drop;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string drop
    {
      get { return _drop; }
      set { _drop = value; }
    }

    private int _price;
    /// <summary>
    /// Carried as a plain signed varint. This code applies no scaling or unit conversion.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }

    private string _icon2;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"icon2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon2
    {
      get { return _icon2; }
      set { _icon2 = value; }
    }

    private string _name2;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"name2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name2
    {
      get { return _name2; }
      set { _name2 = value; }
    }

    private string _currency;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string currency
    {
      get { return _currency; }
      set { _currency = value; }
    }

    private string _des;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string des
    {
      get { return _des; }
      set { _des = value; }
    }

    private string _bannericon;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"bannericon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bannericon
    {
      get { return _bannericon; }
      set { _bannericon = value; }
    }
  }

  /// <summary>
  /// Mixes required scalars and bools with a repeated ItemDto list at tag 2, which is written
  /// between item_id and desc in tag order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupPurchaseItemDto")]
  public class GroupPurchaseItemDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public GroupPurchaseItemDto() {}

    private int _item_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }

    /// <summary>
    /// Each ItemDto is written as key 0x12, from (2 &lt;&lt; 3) | 2, followed by its length and
    /// body, and the key repeats once per entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ItemDto> _drop = new global::System.Collections.Generic.List<ItemDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemDto> drop
    {
      get { return _drop; }
    }

    private string _desc;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }

    private bool _self_recharge;
    /// <summary>
    /// A bool with the Default format is a varint 0 or 1. As a required field, false is still
    /// written, as 0x20 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"self_recharge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool self_recharge
    {
      get { return _self_recharge; }
      set { _self_recharge = value; }
    }

    private int _progress;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int progress
    {
      get { return _progress; }
      set { _progress = value; }
    }

    private int _need_count;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"need_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int need_count
    {
      get { return _need_count; }
      set { _need_count = value; }
    }

    private bool _has_claimed;
    /// <summary>
    /// Tag 7 has the key 0x38, so true becomes 0x38 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"has_claimed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool has_claimed
    {
      get { return _has_claimed; }
      set { _has_claimed = value; }
    }
  }

  /// <summary>
  /// Eight required members at tags 1 to 8, followed by the single optional clothes field at tag 9.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdvancedPvpDto")]
  public class AdvancedPvpDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public AdvancedPvpDto() {}

    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _profession;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }

    private int _lvl;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"lvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lvl
    {
      get { return _lvl; }
      set { _lvl = value; }
    }

    private string _name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private string _guild_name;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }

    private int _max_win_combo;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"max_win_combo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_win_combo
    {
      get { return _max_win_combo; }
      set { _max_win_combo = value; }
    }

    private int _win_count;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"win_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int win_count
    {
      get { return _win_count; }
      set { _win_count = value; }
    }

    private int _lost_count;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"lost_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lost_count
    {
      get { return _lost_count; }
      set { _lost_count = value; }
    }

    private int _clothes;
    /// <summary>
    /// The only optional member here: a clothes value of 0 is not sent, and a missing tag 9 reads
    /// back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"clothes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int clothes
    {
      get { return _clothes; }
      set { _clothes = value; }
    }
  }

  /// <summary>
  /// Required ints at tags 1, 2 and 5 surround two repeated lists: plain ints at tag 3 and nested
  /// BackItemDto messages at tag 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackUserDto")]
  public class BackUserDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public BackUserDto() {}

    private int _end_time;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }

    private int _score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// Unpacked like box_state, so has_claim holding the single value 7 becomes 0x18 0x07.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _has_claim = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"has_claim", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> has_claim
    {
      get { return _has_claim; }
    }

    /// <summary>
    /// Each element is written as key 0x22, from (4 &lt;&lt; 3) | 2, then its length and body.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BackItemDto> _has_buy = new global::System.Collections.Generic.List<BackItemDto>();
    [global::ProtoBuf.ProtoMember(4, Name=@"has_buy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BackItemDto> has_buy
    {
      get { return _has_buy; }
    }

    private int _max_return_day;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"max_return_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_return_day
    {
      get { return _max_return_day; }
      set { _max_return_day = value; }
    }
  }

  /// <summary>
  /// Serves as the nested element of BackUserDto.has_buy. cfg_id 5 and has_buy_time 1 give the body
  /// 0x08 0x05 0x10 0x01, so the whole entry becomes 0x22 0x04 0x08 0x05 0x10 0x01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackItemDto")]
  public class BackItemDto : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public BackItemDto() {}

    private int _cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }

    private int _has_buy_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"has_buy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int has_buy_time
    {
      get { return _has_buy_time; }
      set { _has_buy_time = value; }
    }
  }
}
