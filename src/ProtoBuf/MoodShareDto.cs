/*
 * Models a shared post and its reactions as nested protobuf-net messages. MoodShareDto holds
 * author info as a MomentsFriendStateDto, the post's own fields, praise entries as
 * PraiseSimpleInfo, and replies as MoodRespondDto, each holding one SuperMoodRespondDto and a list
 * of SubMoodRespondDto. Counts such as praise_count and respond_count are separate required
 * fields, and the code keeps no link between them and the list lengths. All lists are readonly and
 * appended to during reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"MoodShareDto")]
  public partial class MoodShareDto : IExtensible
  {
    /// <summary>
    /// Required nested message with no initializer, so a new instance starts with null here; when
    /// set it is written as a length-prefixed sub-message under tag 1.
    /// </summary>
    private MomentsFriendStateDto _base_info;
    private int _id;
    private string _content;
    private int _time;
    private int _praise_count;
    /// <summary>
    /// Readonly list filled by appending each tag-6 entry; deserializing into an instance that
    /// already holds items adds to them rather than replacing them.
    /// </summary>
    private readonly List<PraiseSimpleInfo> _praise_info 
      = new List<PraiseSimpleInfo>();
    
    private readonly List<MoodRespondDto> _mood_respond 
      = new List<MoodRespondDto>();
    
    private int _respond_count;
    /// <summary>
    /// Repeated strings: each name is its own tag-9 length-delimited entry, so an empty list writes
    /// nothing and reads back as empty rather than null.
    /// </summary>
    private readonly List<string> _respond_name 
      = new List<string>();
    
    private bool _is_praised;
    [ProtoMember(1, IsRequired = true, Name = @"base_info", DataFormat = DataFormat.Default)]
    public MomentsFriendStateDto base_info
    {
      get { return _base_info; }
      set { _base_info = value; }
    }
    /// <summary>
    /// TwosComplement is plain varint encoding: an id of 300 takes two bytes, while a negative id
    /// takes ten because it is sign-extended to 64 bits.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [ProtoMember(3, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    [ProtoMember(4, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Stored independently of praise_info: a message may say 5 while carrying 2 entries, and
    /// nothing here reconciles the two.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name = @"praise_count", DataFormat = DataFormat.TwosComplement)]
    public int praise_count
    {
      get { return _praise_count; }
      set { _praise_count = value; }
    }
    [ProtoMember(6, Name = @"praise_info", DataFormat = DataFormat.Default)]
    public List<PraiseSimpleInfo> praise_info
    {
      get { return _praise_info; }
    }
    [ProtoMember(7, Name = @"mood_respond", DataFormat = DataFormat.Default)]
    public List<MoodRespondDto> mood_respond
    {
      get { return _mood_respond; }
    }
    /// <summary>
    /// Like praise_count, kept apart from mood_respond and respond_name; being required, it is
    /// written even when zero.
    /// </summary>
    [ProtoMember(8, IsRequired = true, Name = @"respond_count", DataFormat = DataFormat.TwosComplement)]
    public int respond_count
    {
      get { return _respond_count; }
      set { _respond_count = value; }
    }
    [ProtoMember(9, Name = @"respond_name", DataFormat = DataFormat.Default)]
    public List<string> respond_name
    {
      get { return _respond_name; }
    }
    /// <summary>
    /// Bool with Default format is a varint 0 or 1; being required, false is still written as key
    /// 0x50 followed by 0x00.
    /// </summary>
    [ProtoMember(10, IsRequired = true, Name = @"is_praised", DataFormat = DataFormat.Default)]
    public bool is_praised
    {
      get { return _is_praised; }
      set { _is_praised = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"PraiseSimpleInfo")]
  public partial class PraiseSimpleInfo : IExtensible
  {
    /// <summary>
    /// Each praise entry pairs an id with a display name; both are required, so both are always
    /// written.
    /// </summary>
    private int _player_id;
    private string _praise_name;
    [ProtoMember(1, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    [ProtoMember(2, IsRequired = true, Name = @"praise_name", DataFormat = DataFormat.Default)]
    public string praise_name
    {
      get { return _praise_name; }
      set { _praise_name = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"MoodRespondDto")]
  public partial class MoodRespondDto : IExtensible
  {
    /// <summary>
    /// Starts null and is required; when set it is written as a sub-message under tag 1.
    /// </summary>
    private SuperMoodRespondDto _super_respond = null;
    /// <summary>
    /// Follow-up replies under one top-level reply; readonly, so reading appends here.
    /// </summary>
    private readonly List<SubMoodRespondDto> _sub_respond 
      = new List<SubMoodRespondDto>();
    
    [ProtoMember(1, IsRequired = true, Name = @"super_respond", DataFormat = DataFormat.Default)]
    public SuperMoodRespondDto super_respond
    {
      get { return _super_respond; }
      set { _super_respond = value; }
    }
    [ProtoMember(2, Name = @"sub_respond", DataFormat = DataFormat.Default)]
    public List<SubMoodRespondDto> sub_respond
    {
      get { return _sub_respond; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"SuperMoodRespondDto")]
  public partial class SuperMoodRespondDto : IExtensible
  {
    /// <summary>
    /// Four required fields identifying one top-level reply and its author, all written on every
    /// serialization.
    /// </summary>
    private int _id;
    private int _player_id;
    private string _player_name;
    private string _content;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [ProtoMember(2, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    [ProtoMember(3, IsRequired = true, Name = @"player_name", DataFormat = DataFormat.Default)]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    [ProtoMember(4, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"SubMoodRespondDto")]
  public partial class SubMoodRespondDto : IExtensible
  {
    private int _id;
    private int _player_id;
    private string _player_name;
    /// <summary>
    /// Unlike SuperMoodRespondDto, this reply also names a target player by id and by name, each
    /// under its own required tag.
    /// </summary>
    private int _to_player_id;
    private string _to_player_name;
    private string _content;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [ProtoMember(2, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    [ProtoMember(3, IsRequired = true, Name = @"player_name", DataFormat = DataFormat.Default)]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    [ProtoMember(4, IsRequired = true, Name = @"to_player_id", DataFormat = DataFormat.TwosComplement)]
    public int to_player_id
    {
      get { return _to_player_id; }
      set { _to_player_id = value; }
    }
    [ProtoMember(5, IsRequired = true, Name = @"to_player_name", DataFormat = DataFormat.Default)]
    public string to_player_name
    {
      get { return _to_player_name; }
      set { _to_player_name = value; }
    }
    [ProtoMember(6, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
