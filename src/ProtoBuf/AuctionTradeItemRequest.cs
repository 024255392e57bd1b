/*
 * A protobuf-net message with two optional ints, money at tag 1 and trade_id at tag 2, plus an
 * extension store for fields it does not know.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AuctionTradeItemRequest")]
  public class AuctionTradeItemRequest : IExtensible
  {
    
    private int _money;
    /// <summary>
    /// Written as a plain varint, so a negative value takes ten bytes; 0 is the declared default
    /// and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    
    private int _trade_id;
    /// <summary>
    /// Same encoding at tag 2; a trade_id of 0 is not written and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"trade_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trade_id
    {
      get { return _trade_id; }
      set { _trade_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
