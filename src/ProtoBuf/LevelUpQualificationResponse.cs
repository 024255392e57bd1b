/*
 * Declares an empty protobuf-net message; its only state is the extension store.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelUpQualificationResponse")]
  public class LevelUpQualificationResponse : IExtensible
  {
    private IExtension extensionObject;

    /// <summary>
    /// Creates that store lazily when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
