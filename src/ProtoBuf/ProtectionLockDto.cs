/*
 * Pairs a pet_id (tag 1) with a PetProtectionStatus enum (tag 2) in a protobuf-net message.
 * Unknown tags are preserved in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProtectionLockDto")]
  public class ProtectionLockDto : IExtensible
  {
    
    private int _pet_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    
    /// <summary>
    /// The initializer and DefaultValue both use PET_PROTECTION_FREE. That status is therefore
    /// never written, and a message without tag 2 decodes to it. If one of the two changed without
    /// the other, absent and default values would no longer agree.
    /// </summary>
    private PetProtectionStatus _protection_status = PetProtectionStatus.PET_PROTECTION_FREE;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"protection_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(PetProtectionStatus.PET_PROTECTION_FREE)]
    public PetProtectionStatus protection_status
    {
      get { return _protection_status; }
      set { _protection_status = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
