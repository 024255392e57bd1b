/*
 * Sends a repeated list of ProtectionLockDto entries as field 1 of a protobuf-net message, with an
 * extension store kept for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeProtectionLockRequest")]
  public class ChangeProtectionLockRequest : IExtensible
  {
    
    /// <summary>
    /// The list is readonly and created up front, so it is never null; deserialization appends
    /// entries to it, and an empty list writes nothing.
    /// </summary>
    private readonly List<ProtectionLockDto> _change_pet_protection = new List<ProtectionLockDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"change_pet_protection", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ProtectionLockDto> change_pet_protection
    {
      get { return _change_pet_protection; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
