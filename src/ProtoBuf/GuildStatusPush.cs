/*
 * Push message pairing an integer guild_id in field 1 with an integer status in field 2, both
 * varint-encoded.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildStatusPush")]
  public class GuildStatusPush : IExtensible
  {
    
    /// <summary>
    /// An id of 0 equals the default and is not sent. Negative ids take ten bytes under
    /// TwosComplement.
    /// </summary>
    private int _guild_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    
    /// <summary>
    /// Status values are not interpreted here, and 0 is omitted in the same way as the id.
    /// </summary>
    private int _status;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
