/*
 * Sends an equipment id as varint field 1 and a repeated list of booleans as field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefineEquipmentRequest")]
  public class RefineEquipmentRequest : IExtensible
  {
    
    private int _equipment_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipment_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipment_id
    {
      get { return _equipment_id; }
      set { _equipment_id = value; }
    }
    
    /// <summary>
    /// Readonly with a getter only, so deserialization appends into this same list; each element is
    /// written as its own field 2 entry because the member is not packed, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly List<bool> _locked = new List<bool>();
    [global::ProtoBuf.ProtoMember(2, Name=@"locked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<bool> locked
    {
      get { return _locked; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
