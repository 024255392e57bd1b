/*
 * Declares an empty protobuf-net message; with no extension data an instance encodes to zero
 * bytes.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPhysicalPowerInfoRequest")]
  public class GetPhysicalPowerInfoRequest : IExtensible
  {
    private IExtension extensionObject;

    /// <summary>
    /// Creates the unknown-field store only on request.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
