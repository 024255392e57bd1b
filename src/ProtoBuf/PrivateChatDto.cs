/*
 * Models one protobuf direct-message record. Only the player id is required; the text, the voice
 * data with its id and length, the hyperlinks and a speak time are all optional. Optional scalars
 * follow the DefaultValue rule, so a text-only message carries no voice fields on the wire and
 * decodes them as null or 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"PrivateChatDto")]
  public class PrivateChatDto : IExtensible
  {
    
    private int _player_id;
    [ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    private string _msg = "";
    [ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    
    /// <summary>
    /// This is null when there are no voice bytes. Null matches the DefaultValue, so nothing is
    /// written in that case.
    /// </summary>
    private byte[] _sound = default(byte[]);
    [ProtoMember(3, IsRequired = false, Name=@"sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public byte[] sound
    {
      get { return _sound; }
      set { _sound = value; }
    }
    
    private int _sound_id = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"sound_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int sound_id
    {
      get { return _sound_id; }
      set { _sound_id = value; }
    }
    
    /// <summary>
    /// Uses a four-byte fixed encoding, and 0 is treated as absent.
    /// </summary>
    private float _sound_time = default(float);
    [ProtoMember(5, IsRequired = false, Name=@"sound_time", DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float sound_time
    {
      get { return _sound_time; }
      set { _sound_time = value; }
    }
    
    private readonly List<ChatHyperlinkDto> _hyper_link = new List<ChatHyperlinkDto>();
    [ProtoMember(6, Name=@"hyper_link", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChatHyperlinkDto> hyper_link
    {
      get { return _hyper_link; }
    }
    
    /// <summary>
    /// A plain varint: 0 is omitted and reads back as 0.
    /// </summary>
    private int _speak_time = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"speak_time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int speak_time
    {
      get { return _speak_time; }
      set { _speak_time = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
