/*
 * Defines profile-related protobuf-net messages: MomentsFriendStateDto is a compact player summary
 * reused as a nested record, PersonalZoneDto bundles a zone's settings and daily counters with an
 * optional nested summary, PersonalZoneEventDto is one event that may carry a MoodShareDto, and
 * PersonalZoneEventInfoDto holds six required counts. Optional members are skipped on writing when
 * equal to their DefaultValue and read back as the field initializer when absent, so each
 * initializer and DefaultValue pair has to agree. Required members are written every time.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"MomentsFriendStateDto")]
  public partial class MomentsFriendStateDto : IExtensible
  {
    private int _level;
    private string _player_name;
    private int _profession;
    private bool _is_online;
    /// <summary>
    /// Optional: written only when non-zero, so a zero last_online_time and a missing one read back
    /// the same.
    /// </summary>
    private int _last_online_time = default(int);
    /// <summary>
    /// Optional here, though required in AutoGraghDto and MarryPlayerDto; a zero id is not written
    /// and cannot be told apart from an absent one.
    /// </summary>
    private int _player_id = default(int);
    private int _clothes_id = default(int);
    /// <summary>
    /// Tag 1 as a varint gives key 0x08, so a level of 1 encodes as the two bytes 0x08 0x01.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [ProtoMember(2, IsRequired = true, Name = @"player_name", DataFormat = DataFormat.Default)]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    [ProtoMember(3, IsRequired = true, Name = @"profession", DataFormat = DataFormat.TwosComplement)]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
    /// <summary>
    /// Required bool, so false is written explicitly as key 0x20 and a 0x00 byte.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"is_online", DataFormat = DataFormat.Default)]
    public bool is_online
    {
      get { return _is_online; }
      set { _is_online = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name = @"last_online_time", DataFormat = DataFormat.TwosComplement)]
    public int last_online_time
    {
      get { return _last_online_time; }
      set { _last_online_time = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(7, IsRequired = false, Name = @"clothes_id", DataFormat = DataFormat.TwosComplement)]
    public int clothes_id
    {
      get { return _clothes_id; }
      set { _clothes_id = value; }
    }
    
    private IExtension extensionObject;
    /// <summary>
    /// Tags this class does not declare land in this object during reading and are written back out
    /// on re-serialization.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"PersonalZoneDto")]
  public partial class PersonalZoneDto : IExtensible
  {
    /// <summary>
    /// Initializer matches the DefaultValue on sign_content, so a value equal to it is not written
    /// and an absent tag 1 reads back as that same initializer rather than null.
    /// </summary>
    private string _sign_content = "";
    private int _popularity;
    private int _big_feet;
    private int _small_feet;
    /// <summary>
    /// No initializer, so unlike the optional strings it starts null on a new instance; it is
    /// required under tag 5.
    /// </summary>
    private string _zone_name;
    /// <summary>
    /// Both permission flags are required and written even when false.
    /// </summary>
    private bool _respond_mood_permission;
    private bool _respond_message_permission;
    private int _theme_cfg_id;
    /// <summary>
    /// Optional bool written only when true, since false equals its DefaultValue.
    /// </summary>
    private bool _sound_record = default(bool);
    private int _title_cfg_id = default(int);
    private string _guild_title = "";
    private string _couple_name = "";
    /// <summary>
    /// Daily counters are optional here, so zero counts cost no bytes, whereas
    /// PersonalZoneEventInfoDto carries counters of the same names as required fields.
    /// </summary>
    private int _today_mood_share_count = default(int);
    private int _today_message_count = default(int);
    private bool _today_step = default(bool);
    /// <summary>
    /// Optional nested summary: null is its default, so no tag 16 is written when unset, and an
    /// absent tag leaves it null after reading.
    /// </summary>
    private MomentsFriendStateDto _other_basic_info = null;
    private string _guild_name = "";
    [DefaultValue("")]
    [ProtoMember(1, IsRequired = false, Name = @"sign_content", DataFormat = DataFormat.Default)]
    public string sign_content
    {
      get { return _sign_content; }
      set { _sign_content = value; }
    }
    [ProtoMember(2, IsRequired = true, Name = @"popularity", DataFormat = DataFormat.TwosComplement)]
    public int popularity
    {
      get { return _popularity; }
      set { _popularity = value; }
    }
    [ProtoMember(3, IsRequired = true, Name = @"big_feet", DataFormat = DataFormat.TwosComplement)]
    public int big_feet
    {
      get { return _big_feet; }
      set { _big_feet = value; }
    }
    [ProtoMember(4, IsRequired = true, Name = @"small_feet", DataFormat = DataFormat.TwosComplement)]
    public int small_feet
    {
      get { return _small_feet; }
      set { _small_feet = value; }
    }
    [ProtoMember(5, IsRequired = true, Name = @"zone_name", DataFormat = DataFormat.Default)]
    public string zone_name
    {
      get { return _zone_name; }
      set { _zone_name = value; }
    }
    [ProtoMember(6, IsRequired = true, Name = @"respond_mood_permission", DataFormat = DataFormat.Default)]
    public bool respond_mood_permission
    {
      get { return _respond_mood_permission; }
      set { _respond_mood_permission = value; }
    }
    [ProtoMember(7, IsRequired = true, Name = @"respond_message_permission", DataFormat = DataFormat.Default)]
    public bool respond_message_permission
    {
      get { return _respond_message_permission; }
      set { _respond_message_permission = value; }
    }
    /// <summary>
    /// Required, so a zero theme still costs two bytes on the wire: key 0x40 and value 0x00.
    /// </summary>
    [ProtoMember(8, IsRequired = true, Name = @"theme_cfg_id", DataFormat = DataFormat.TwosComplement)]
    public int theme_cfg_id
    {
      get { return _theme_cfg_id; }
      set { _theme_cfg_id = value; }
    }
    [DefaultValue(default(bool))]
    [ProtoMember(9, IsRequired = false, Name = @"sound_record", DataFormat = DataFormat.Default)]
    public bool sound_record
    {
      get { return _sound_record; }
      set { _sound_record = value; }
    }
    /// <summary>
    /// The optional counterpart to theme_cfg_id: a zero title id is skipped entirely.
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(10, IsRequired = false, Name = @"title_cfg_id", DataFormat = DataFormat.TwosComplement)]
    public int title_cfg_id
    {
      get { return _title_cfg_id; }
      set { _title_cfg_id = value; }
    }
    [DefaultValue("")]
    [ProtoMember(11, IsRequired = false, Name = @"guild_title", DataFormat = DataFormat.Default)]
    public string guild_title
    {
      get { return _guild_title; }
      set { _guild_title = value; }
    }
    [DefaultValue("")]
    [ProtoMember(12, IsRequired = false, Name = @"couple_name", DataFormat = DataFormat.Default)]
    public string couple_name
    {
      get { return _couple_name; }
      set { _couple_name = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(13, IsRequired = false, Name = @"today_mood_share_count", DataFormat = DataFormat.TwosComplement)]
    public int today_mood_share_count
    {
      get { return _today_mood_share_count; }
      set { _today_mood_share_count = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(14, IsRequired = false, Name = @"today_message_count", DataFormat = DataFormat.TwosComplement)]
    public int today_message_count
    {
      get { return _today_message_count; }
      set { _today_message_count = value; }
    }
    [DefaultValue(default(bool))]
    [ProtoMember(15, IsRequired = false, Name = @"today_step", DataFormat = DataFormat.Default)]
    public bool today_step
    {
      get { return _today_step; }
      set { _today_step = value; }
    }
    /// <summary>
    /// Tags 16 and 17 need a two-byte key: (16&lt;&lt;3)|2 = 130, above the 127 that fits in one
    /// varint byte, so tags 1 to 15 are the cheaper ones.
    /// </summary>
    [DefaultValue(null)]
    [ProtoMember(16, IsRequired = false, Name = @"other_basic_info", DataFormat = DataFormat.Default)]
    public MomentsFriendStateDto other_basic_info
    {
      get { return _other_basic_info; }
      set { _other_basic_info = value; }
    }
    [DefaultValue("")]
    [ProtoMember(17, IsRequired = false, Name = @"guild_name", DataFormat = DataFormat.Default)]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"PersonalZoneEventDto")]
  public partial class PersonalZoneEventDto : IExtensible
  {
    /// <summary>
    /// Declared first but carried as tag 5; wire order follows tags, not declaration order.
    /// </summary>
    private string _event_content = "";
    private int _id;
    /// <summary>
    /// Optional nested messages start null and are written only when set; an event may carry
    /// neither, one or both.
    /// </summary>
    private MomentsFriendStateDto _base_info = null;
    /// <summary>
    /// Optional with default zero, so a zero type is not sent and an absent one reads back as zero.
    /// </summary>
    private int _type = default(int);
    private MoodShareDto _mood_share = null;
    private int _player_id = default(int);
    private int _time = default(int);
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name = @"base_info", DataFormat = DataFormat.Default)]
    public MomentsFriendStateDto base_info
    {
      get { return _base_info; }
      set { _base_info = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Reuses the full MoodShareDto, so a set mood_share nests its own MomentsFriendStateDto and
    /// its praise and reply lists inside this event.
    /// </summary>
    [DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name = @"mood_share", DataFormat = DataFormat.Default)]
    public MoodShareDto mood_share
    {
      get { return _mood_share; }
      set { _mood_share = value; }
    }
    [DefaultValue("")]
    [ProtoMember(5, IsRequired = false, Name = @"event_content", DataFormat = DataFormat.Default)]
    public string event_content
    {
      get { return _event_content; }
      set { _event_content = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    /// <summary>
    /// Optional here, unlike the required time in MoodShareDto, so a zero time is omitted from the
    /// wire.
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(7, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"PersonalZoneEventInfoDto")]
  public partial class PersonalZoneEventInfoDto : IExtensible
  {
    /// <summary>
    /// Six required counters, each always written as a varint; the fields of the same name in
    /// PersonalZoneDto are optional, so the two messages encode zero differently: here it costs a
    /// key byte plus 0x00, there nothing.
    /// </summary>
    private int _mood_share_count;
    private int _message_count;
    private int _receive_respond_count;
    private int _today_mood_share_count;
    private int _today_message_count;
    private int _today_receive_respond_count;
    [ProtoMember(1, IsRequired = true, Name = @"mood_share_count", DataFormat = DataFormat.TwosComplement)]
    public int mood_share_count
    {
      get { return _mood_share_count; }
      set { _mood_share_count = value; }
    }
    [ProtoMember(2, IsRequired = true, Name = @"message_count", DataFormat = DataFormat.TwosComplement)]
    public int message_count
    {
      get { return _message_count; }
      set { _message_count = value; }
    }
    [ProtoMember(3, IsRequired = true, Name = @"receive_respond_count", DataFormat = DataFormat.TwosComplement)]
    public int receive_respond_count
    {
      get { return _receive_respond_count; }
      set { _receive_respond_count = value; }
    }
    [ProtoMember(4, IsRequired = true, Name = @"today_mood_share_count", DataFormat = DataFormat.TwosComplement)]
    public int today_mood_share_count
    {
      get { return _today_mood_share_count; }
      set { _today_mood_share_count = value; }
    }
    [ProtoMember(5, IsRequired = true, Name = @"today_message_count", DataFormat = DataFormat.TwosComplement)]
    public int today_message_count
    {
      get { return _today_message_count; }
      set { _today_message_count = value; }
    }
    /// <summary>
    /// Tag 6 with varint wire type gives key byte 0x30; a count of 150 then follows as 0x96 0x01.
    /// </summary>
    [ProtoMember(6, IsRequired = true, Name = @"today_receive_respond_count", DataFormat = DataFormat.TwosComplement)]
    public int today_receive_respond_count
    {
      get { return _today_receive_respond_count; }
      set { _today_receive_respond_count = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
