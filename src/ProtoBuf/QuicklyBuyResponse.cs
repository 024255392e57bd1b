/*
 * Wraps one integer under tag 1 of a protobuf-net message. A value of 0 is not written and reads
 * back as 0, so the receiver cannot tell a 0 from a missing field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuicklyBuyResponse")]
  public class QuicklyBuyResponse : IExtensible
  {
    
    private int _new_value;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_value
    {
      get { return _new_value; }
      set { _new_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
