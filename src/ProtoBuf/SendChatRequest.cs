/*
 * Carries one chat message: a channel, guild and map ids, a text body, hyperlink entries, target
 * player ids and a voice clip with its length. Scalars and the text are omitted when they equal
 * their defaults. The lists always exist in memory but write nothing when they are empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendChatRequest")]
  public class SendChatRequest : IExtensible
  {
    
    /// <summary>
    /// Starts at CHANNEL_WORLD, which is also the declared default, so a world-channel request
    /// carries no channel field.
    /// </summary>
    private ChannelType _channel = ChannelType.CHANNEL_WORLD;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(ChannelType.CHANNEL_WORLD)]
    public ChannelType channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    
    private int _guild_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    
    /// <summary>
    /// Each hyperlink entry is written as its own length-delimited field 3; the list has no setter,
    /// so callers add to it rather than replace it.
    /// </summary>
    private readonly List<ChatHyperlinkDto> _hyper_link = new List<ChatHyperlinkDto>();
    [global::ProtoBuf.ProtoMember(3, Name=@"hyper_link", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChatHyperlinkDto> hyper_link
    {
      get { return _hyper_link; }
    }
    
    private int _map_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    
    /// <summary>
    /// Written as UTF-8 with a length prefix under tag byte 0x2A: "hi" becomes 0x2A 0x02 0x68 0x69,
    /// and an empty string is omitted.
    /// </summary>
    private string _msg = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    
    /// <summary>
    /// Not packed, so each id carries its own tag: ids 7 and 9 encode as 0x30 0x07 0x30 0x09.
    /// </summary>
    private readonly List<int> _player_id = new List<int>();
    [global::ProtoBuf.ProtoMember(6, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> player_id
    {
      get { return _player_id; }
    }
    
    /// <summary>
    /// The clip's bytes go out length-prefixed and unchanged under field 7, and a null clip is not
    /// written.
    /// </summary>
    private byte[] _sound = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] sound
    {
      get { return _sound; }
      set { _sound = value; }
    }
    
    /// <summary>
    /// FixedSize writes the float as four little-endian bytes under tag byte 0x45; 0.0 is omitted.
    /// </summary>
    private float _sound_time;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sound_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float sound_time
    {
      get { return _sound_time; }
      set { _sound_time = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
