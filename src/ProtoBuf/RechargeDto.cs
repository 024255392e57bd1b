/*
 * Carries two integers in a protobuf-net message, addRMB as field 1 and type as field 2, both as
 * plain varints; a value equal to its DefaultValue of 0 is left off the wire, and a missing field
 * reads back as 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RechargeDto")]
  public class RechargeDto : IExtensible
  {
    
    private int _addRMB;
    /// <summary>
    /// Negative values still round-trip but take ten bytes each under TwosComplement encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"addRMB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addRMB
    {
      get { return _addRMB; }
      set { _addRMB = value; }
    }
    
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
