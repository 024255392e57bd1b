/*
 * Lists one trade item for sale with a config id, a count, an item id, a time and a unit price,
 * each an optional varint int numbered 1 to 5. Any field equal to zero is not written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SellTradeItemRequest")]
  public class SellTradeItemRequest : IExtensible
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
    /// A negative count is not rejected here; it is written as a ten-byte varint.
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
    /// item_id travels as its own field, separate from cfg_id, and either one is dropped from the
    /// wire when zero.
    /// </summary>
    private int _item_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    
    /// <summary>
    /// time is a plain 32-bit int whose unit is not fixed here, so it holds at most 2,147,483,647.
    /// </summary>
    private int _time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    
    /// <summary>
    /// Field 5 has tag byte 0x28, so a price of 150 is written as 0x28 0x96 0x01.
    /// </summary>
    private int _unit_price;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unit_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unit_price
    {
      get { return _unit_price; }
      set { _unit_price = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
