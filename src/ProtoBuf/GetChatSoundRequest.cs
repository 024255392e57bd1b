/*
 * Asks for a chat sound clip by naming the channel, the guild and map ids that scope it, and the
 * sound id, as a protobuf-net message whose fields are all optional.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetChatSoundRequest")]
  public class GetChatSoundRequest : IExtensible
  {
    
    /// <summary>
    /// Defaults to CHANNEL_WORLD, which is also the DefaultValue, so a world-channel request leaves
    /// tag 1 out and the receiver still decodes CHANNEL_WORLD.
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
    /// <summary>
    /// TwosComplement encodes the int as a plain varint: small positive ids take one or two bytes
    /// (300 takes two), but a negative id is sign-extended to ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    
    private int _map_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    
    private int _sound_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sound_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sound_id
    {
      get { return _sound_id; }
      set { _sound_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
