/*
 * Declares an empty protobuf-net message whose only state is the unknown-field store.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenPetTargetPanelRequest")]
  public class OpenPetTargetPanelRequest : IExtensible
  {
    private IExtension extensionObject;

    /// <summary>
    /// That store is allocated only when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
