/*
 * Sends one auxiliary_id under protobuf tag 1 via protobuf-net, keeping unknown fields in the
 * extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipAuxiliaryPetRequest")]
  public class EquipAuxiliaryPetRequest : IExtensible
  {
    
    private int _auxiliary_id;
    /// <summary>
    /// An id of 0 is dropped when writing, so the receiver cannot tell it from an absent id; a
    /// negative id takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"auxiliary_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int auxiliary_id
    {
      get { return _auxiliary_id; }
      set { _auxiliary_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
