/*
 * Declares an empty protobuf-net message whose only state is the store for undeclared fields.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnequipPetSpiritResponse")]
  public class UnequipPetSpiritResponse : IExtensible
  {
    private IExtension extensionObject;

    /// <summary>
    /// Creates that store only when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
