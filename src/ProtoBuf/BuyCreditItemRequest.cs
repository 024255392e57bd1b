/*
 * Protobuf request with two optional integers: count on tag 1 and credit_id on tag 2. Each is
 * skipped on the wire when it is zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyCreditItemRequest")]
  public class BuyCreditItemRequest : IExtensible
  {
    
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative count such as -1 takes ten bytes, while
    /// 1 takes one.
    /// </summary>
    private int _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    
    /// <summary>
    /// Zero matches the declared default, so a credit_id of 0 is not sent and the receiver reads it
    /// as 0.
    /// </summary>
    private int _credit_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"credit_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int credit_id
    {
      get { return _credit_id; }
      set { _credit_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
