/*
 * Requests a real PvP pet change by sending one optional pet id as field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeRealPvpPetRequest")]
  public class ChangeRealPvpPetRequest : IExtensible
  {
    
    private int _pet_id;
    /// <summary>
    /// TwosComplement is a plain varint: a pet_id of 0 is omitted entirely, while a negative id
    /// would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
