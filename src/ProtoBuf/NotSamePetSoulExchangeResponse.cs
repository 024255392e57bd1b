/*
 * Declares an empty protobuf-net message; with no extension data an instance encodes as zero
 * bytes.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotSamePetSoulExchangeResponse")]
  public class NotSamePetSoulExchangeResponse : IExtensible
  {
    private IExtension extensionObject;

    /// <summary>
    /// Lazily creates or returns the store for undeclared fields.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
