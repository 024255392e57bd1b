/*
 * Defines a message with no fields of its own; it serializes to an empty payload, and unknown
 * incoming fields are stored in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefreshGuildFightBoxPush")]
  public class RefreshGuildFightBoxPush : IExtensible
  {
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
