/*
 * Declares an empty protobuf-net message; only the extension store holds state.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetGoFrontResponse")]
  public class PetGoFrontResponse : IExtensible
  {
    private IExtension extensionObject;

    /// <summary>
    /// Returns that store, creating it only if asked.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
