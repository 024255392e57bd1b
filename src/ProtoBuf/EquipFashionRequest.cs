/*
 * Sends a bool equip at tag 1 and an int fashion_id at tag 2 through protobuf-net, with unknown
 * fields kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipFashionRequest")]
  public class EquipFashionRequest : IExtensible
  {
    
    private bool _equip;
    /// <summary>
    /// A false equip is omitted on write, and a payload lacking tag 1 also reads as false, so the
    /// two cases look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool equip
    {
      get { return _equip; }
      set { _equip = value; }
    }
    
    private int _fashion_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fashion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fashion_id
    {
      get { return _fashion_id; }
      set { _fashion_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
