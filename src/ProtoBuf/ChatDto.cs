/*
 * Models one protobuf chat message: a required channel enum followed by optional text, sender,
 * notice, voice and hyperlink fields. Each optional member carries a DefaultValue that matches its
 * initializer. protobuf-net leaves such a member off the wire while it still equals that value,
 * and a reader that sees no field keeps the same default. Nested NoticeDto and ChatHyperlinkDto
 * values are written as embedded messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"ChatDto")]
  public class ChatDto : IExtensible
  {
    
    /// <summary>
    /// The enum is written as its underlying integer in varint form, and it is always sent because
    /// it is required.
    /// </summary>
    private ChannelType _channel;
    [ProtoMember(1, IsRequired = true, Name=@"channel", DataFormat = DataFormat.TwosComplement)]
    public ChannelType channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    
    /// <summary>
    /// The initializer and the DefaultValue must stay equal. If they differed, an omitted field
    /// would decode to the initializer while the writer assumed the default had been sent.
    /// </summary>
    private string _msg = "";
    [ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    
    private int _player_id = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    private string _player_name = "";
    [ProtoMember(4, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    
    private bool _top = default(bool);
    [ProtoMember(5, IsRequired = false, Name=@"top", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool top
    {
      get { return _top; }
      set { _top = value; }
    }
    
    /// <summary>
    /// Null means there is no notice. With DefaultValue(null), nothing is written for field 6 in
    /// that case.
    /// </summary>
    private NoticeDto _notice = default(NoticeDto);
    [ProtoMember(6, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public NoticeDto notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    
    /// <summary>
    /// The bytes go out as a length-delimited field, with no encoding step in this class.
    /// </summary>
    private byte[] _sound = default(byte[]);
    [ProtoMember(7, IsRequired = false, Name=@"sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public byte[] sound
    {
      get { return _sound; }
      set { _sound = value; }
    }
    
    private int _sound_id = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"sound_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int sound_id
    {
      get { return _sound_id; }
      set { _sound_id = value; }
    }
    
    private int _map_id = default(int);
    [ProtoMember(9, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    
    /// <summary>
    /// FixedSize writes the float as four bytes, and a value of exactly 0 is skipped.
    /// </summary>
    private float _sound_time = default(float);
    [ProtoMember(10, IsRequired = false, Name=@"sound_time", DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float sound_time
    {
      get { return _sound_time; }
      set { _sound_time = value; }
    }
    
    /// <summary>
    /// Holds repeated embedded messages. The list is never replaced, only filled, both by callers
    /// and by the deserializer.
    /// </summary>
    private readonly List<ChatHyperlinkDto> _hyper_link = new List<ChatHyperlinkDto>();
    [ProtoMember(11, Name=@"hyper_link", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChatHyperlinkDto> hyper_link
    {
      get { return _hyper_link; }
    }
    
    private int _pro_id = default(int);
    [ProtoMember(12, IsRequired = false, Name=@"pro_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pro_id
    {
      get { return _pro_id; }
      set { _pro_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
