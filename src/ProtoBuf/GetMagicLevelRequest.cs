/*
 * Request message with no declared fields, encoded as an empty body; any fields it receives are
 * stored through the explicit IExtensible method.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMagicLevelRequest")]
  public class GetMagicLevelRequest : IExtensible
  {
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
