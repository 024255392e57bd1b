/*
 * Sends three integers, a config id, a count and an id, as a protobuf-net message. Each is a
 * varint field that is left off the wire when it is zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SellItemRequest")]
  public class SellItemRequest : IExtensible
  {
    
    private int _cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    
    /// <summary>
    /// count is not range-checked here: zero is omitted and reads back as zero, and a negative
    /// count is sent as a ten-byte varint.
    /// </summary>
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    
    /// <summary>
    /// Field 3 has tag byte 0x18, so an id of 5 is written as 0x18 0x05.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
