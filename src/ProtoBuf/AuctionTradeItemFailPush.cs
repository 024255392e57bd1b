/*
 * A protobuf-net message carrying one nested TradeItemDto, item, at field tag 1, plus an extension
 * store for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AuctionTradeItemFailPush")]
  public class AuctionTradeItemFailPush : IExtensible
  {
    
    private TradeItemDto _item;
    /// <summary>
    /// Written as a nested message; a null item, the default, writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TradeItemDto))]
    public TradeItemDto item
    {
      get { return _item; }
      set { _item = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
