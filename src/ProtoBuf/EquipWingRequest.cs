/*
 * Wraps one wing_id at protobuf tag 1 for protobuf-net, with undeclared fields preserved in the
 * extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipWingRequest")]
  public class EquipWingRequest : IExtensible
  {
    
    private int _wing_id;
    /// <summary>
    /// 0 is left out of the payload, and a negative id is written as a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wing_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_id
    {
      get { return _wing_id; }
      set { _wing_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
