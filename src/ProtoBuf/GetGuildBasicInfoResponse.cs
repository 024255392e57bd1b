/*
 * Returns a guild's basic info with a not-exist flag and the player's position value, as three
 * optional protobuf-net fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGuildBasicInfoResponse")]
  public class GetGuildBasicInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Null unless set, and a null guild is omitted, so a reply that only sets not_exist to true
    /// carries just tag 2.
    /// </summary>
    private GuildBasicInfoDto _guild;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GuildBasicInfoDto))]
    public GuildBasicInfoDto guild
    {
      get { return _guild; }
      set { _guild = value; }
    }
    
    private bool _not_exist;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"not_exist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool not_exist
    {
      get { return _not_exist; }
      set { _not_exist = value; }
    }
    
    /// <summary>
    /// Position 0 is the default and is not sent; as a TwosComplement varint, a position such as 3
    /// costs one byte plus its tag.
    /// </summary>
    private int _player_position;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_position
    {
      get { return _player_position; }
      set { _player_position = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
