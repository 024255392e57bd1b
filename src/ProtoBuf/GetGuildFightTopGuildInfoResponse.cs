/*
 * Response message pairing a repeated GuildFightTopGuildDto list in field 1 with an int type in
 * field 2; unknown fields are held in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGuildFightTopGuildInfoResponse")]
  public class GetGuildFightTopGuildInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Each entry is written as its own length-delimited record with tag byte 0x0A, and decoding
    /// appends to this readonly list.
    /// </summary>
    private readonly List<GuildFightTopGuildDto> _guild_info = new List<GuildFightTopGuildDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GuildFightTopGuildDto> guild_info
    {
      get { return _guild_info; }
    }
    
    /// <summary>
    /// Tag byte 0x10; a zero value is not written.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
