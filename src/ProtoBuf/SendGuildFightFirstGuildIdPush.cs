/*
 * Pushes a single guild id as a protobuf-net message; a zero id is not written, which leaves such
 * a push empty on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendGuildFightFirstGuildIdPush")]
  public class SendGuildFightFirstGuildIdPush : IExtensible
  {
    
    private int _guildId;
    /// <summary>
    /// Varint field 1: id 42 is written as 0x08 0x2A, while negative ids take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildId
    {
      get { return _guildId; }
      set { _guildId = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
