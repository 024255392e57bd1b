/*
 * Describes a paged, filtered and sorted search query as a protobuf-net message with eight
 * optional fields numbered 1 to 8. The integer fields start at zero and the enum fields start at a
 * named member. Any field still equal to its declared default is not written, so the receiver
 * reads the same value whether it was set or left alone.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchTradeItemRequest")]
  public class SearchTradeItemRequest : IExtensible
  {
    
    /// <summary>
    /// filter1 and filter2 are plain ints with no meaning fixed here; zero is not written and reads
    /// back as zero.
    /// </summary>
    private int _filter1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"filter1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int filter1
    {
      get { return _filter1; }
      set { _filter1 = value; }
    }
    
    private int _filter2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"filter2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int filter2
    {
      get { return _filter2; }
      set { _filter2 = value; }
    }
    
    /// <summary>
    /// The initializer and the DefaultValue attribute must name the same member. If they differed,
    /// a request left at its initial item type would be written out, and one set to the attribute's
    /// value would be dropped and then read back as the initializer's value.
    /// </summary>
    private TradeItemType _item_type = TradeItemType.TRADE_ITEM_PET;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(TradeItemType.TRADE_ITEM_PET)]
    public TradeItemType item_type
    {
      get { return _item_type; }
      set { _item_type = value; }
    }
    
    /// <summary>
    /// page_num and page_size are passed through as given, with no range check here, so a zero page
    /// size simply travels as an absent field.
    /// </summary>
    private int _page_num;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"page_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int page_num
    {
      get { return _page_num; }
      set { _page_num = value; }
    }
    
    private int _page_size;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"page_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int page_size
    {
      get { return _page_size; }
      set { _page_size = value; }
    }
    
    private int _select_type;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"select_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int select_type
    {
      get { return _select_type; }
      set { _select_type = value; }
    }
    
    private TradeItemSortPropertyType _sort_property_type = TradeItemSortPropertyType.TRADE_ITEM_PROPERTY1;
    /// <summary>
    /// Enum fields go on the wire as the varint of their numeric value; this one uses tag byte
    /// 0x38.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sort_property_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(TradeItemSortPropertyType.TRADE_ITEM_PROPERTY1)]
    public TradeItemSortPropertyType sort_property_type
    {
      get { return _sort_property_type; }
      set { _sort_property_type = value; }
    }
    
    /// <summary>
    /// Field 8 uses tag byte 0x40; TRADE_ITEM_ASC is both the initial and the default value, so it
    /// is omitted.
    /// </summary>
    private TradeItemSortType _sort_type = TradeItemSortType.TRADE_ITEM_ASC;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sort_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(TradeItemSortType.TRADE_ITEM_ASC)]
    public TradeItemSortType sort_type
    {
      get { return _sort_type; }
      set { _sort_type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
