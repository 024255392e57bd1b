/*
 * Returns a list of trade items and an item type as a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchTradeItemResponse")]
  public class SearchTradeItemResponse : IExtensible
  {
    
    /// <summary>
    /// Repeated field 1 with one length-delimited entry per element. The list is created with the
    /// object and has no setter, so deserializing appends to it, and it is empty rather than null
    /// when nothing arrives.
    /// </summary>
    private readonly List<TradeItemDto> _item = new List<TradeItemDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<TradeItemDto> item
    {
      get { return _item; }
    }
    
    private int _item_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_type
    {
      get { return _item_type; }
      set { _item_type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
