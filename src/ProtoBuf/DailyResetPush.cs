/*
 * Declares an empty protobuf-net message; with no extension data an instance encodes as zero
 * bytes.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyResetPush")]
  public class DailyResetPush : IExtensible
  {
    private IExtension extensionObject;

    /// <summary>
    /// Hands protobuf-net the lazily created store for fields not declared here.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
