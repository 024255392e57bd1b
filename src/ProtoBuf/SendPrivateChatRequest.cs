/*
 * Carries one private message to a single player: hyperlink entries, text, a voice clip with its
 * length and a speak time. Field numbers run 1 to 6 in that order and differ from those of the
 * channel chat request, so bytes of one read as the other would land in the wrong members.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendPrivateChatRequest")]
  public class SendPrivateChatRequest : IExtensible
  {
    
    /// <summary>
    /// Read-only list: deserializing appends entries, so a fresh object holds an empty list, never
    /// null.
    /// </summary>
    private readonly List<ChatHyperlinkDto> _hyper_link = new List<ChatHyperlinkDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"hyper_link", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChatHyperlinkDto> hyper_link
    {
      get { return _hyper_link; }
    }
    
    private string _msg = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    
    /// <summary>
    /// A single target id, unlike the repeated list in the channel request; zero is omitted.
    /// </summary>
    private int _player_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    /// <summary>
    /// Null means no clip and writes nothing.
    /// </summary>
    private byte[] _sound = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] sound
    {
      get { return _sound; }
      set { _sound = value; }
    }
    
    /// <summary>
    /// A four-byte float under tag byte 0x2D; zero is omitted.
    /// </summary>
    private float _sound_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sound_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float sound_time
    {
      get { return _sound_time; }
      set { _sound_time = value; }
    }
    
    /// <summary>
    /// speak_time is a plain int with no unit fixed here; zero is not written.
    /// </summary>
    private int _speak_time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"speak_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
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
