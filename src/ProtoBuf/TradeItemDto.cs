/*
 * Describes one trade listing as a protobuf-net message with fourteen optional fields under tags 1
 * to 14. The fields are integer amounts, prices, times and ids, a has_pay flag, a status enum, and
 * nested messages for a pet, a pet spirit and a signet. Each field is written only when it differs
 * from its default. All tags are below 16, so every field key fits in one byte.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradeItemDto")]
  public class TradeItemDto : IExtensible
  {
    
    /// <summary>
    /// Integer fields in this class use TwosComplement, a plain varint: 300 encodes as the two
    /// bytes 0xAC 0x02, and any negative value takes ten bytes.
    /// </summary>
    private int _amount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    
    private int _auction_hour;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"auction_hour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int auction_hour
    {
      get { return _auction_hour; }
      set { _auction_hour = value; }
    }
    
    private int _cfg_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    
    private int _end_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }
    
    /// <summary>
    /// False is the default and is not written, so a reader cannot tell an explicit false from a
    /// missing field.
    /// </summary>
    private bool _has_pay;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"has_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool has_pay
    {
      get { return _has_pay; }
      set { _has_pay = value; }
    }
    
    private int _id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    private int _maxPlayerId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"maxPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxPlayerId
    {
      get { return _maxPlayerId; }
      set { _maxPlayerId = value; }
    }
    
    private int _maxPrice;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"maxPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxPrice
    {
      get { return _maxPrice; }
      set { _maxPrice = value; }
    }
    
    /// <summary>
    /// The nested messages pet, pet_spirit and signet default to null. Each is written as a
    /// length-prefixed submessage only when non-null, and any combination of them may be null after
    /// reading.
    /// </summary>
    private PetDto _pet;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PetDto))]
    public PetDto pet
    {
      get { return _pet; }
      set { _pet = value; }
    }
    
    private PetSpiritDto _pet_spirit;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"pet_spirit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PetSpiritDto))]
    public PetSpiritDto pet_spirit
    {
      get { return _pet_spirit; }
      set { _pet_spirit = value; }
    }
    
    private int _publish_time;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"publish_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int publish_time
    {
      get { return _publish_time; }
      set { _publish_time = value; }
    }
    
    private SignetDto _signet;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"signet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(SignetDto))]
    public SignetDto signet
    {
      get { return _signet; }
      set { _signet = value; }
    }
    
    /// <summary>
    /// TRADE_ITEM_SELLING is both the initial value and the declared default. A listing in that
    /// state omits tag 13, and a reader that sees no tag 13 gets TRADE_ITEM_SELLING back. Other
    /// states are written as the enum's numeric value in a varint.
    /// </summary>
    private TradeItemStatus _status = TradeItemStatus.TRADE_ITEM_SELLING;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(TradeItemStatus.TRADE_ITEM_SELLING)]
    public TradeItemStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    
    /// <summary>
    /// Tag 14 with wire type 0 gives the key byte (14 &lt;&lt; 3) | 0 = 112, or 0x70; a tag of 16
    /// or more would need a two-byte key.
    /// </summary>
    private int _unit_price;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"unit_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unit_price
    {
      get { return _unit_price; }
      set { _unit_price = value; }
    }
  
    /// <summary>
    /// Holds fields the contract does not define, so they are written back unchanged when this
    /// object is serialized again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
