/*
 * Declares an empty protobuf-net message; with no extension data an instance serializes to zero
 * bytes.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetServerTimeRequest")]
  public class GetServerTimeRequest : IExtensible
  {
    private IExtension extensionObject;

    /// <summary>
    /// Returns the extension store, creating it only when asked.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
