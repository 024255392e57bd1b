/*
 * Describes one accumulative recharge tier: an id, a recharge amount, a list of ItemDto rewards
 * and a title icon string under tags 1 to 4. The reward list is created once and exposed without a
 * setter, so callers fill it in place and protobuf-net adds decoded items to the same list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RechargeActivityAccumulativeDto")]
  public class RechargeActivityAccumulativeDto : IExtensible
  {
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    private int _recharge_amount;
    /// <summary>
    /// Signed varint under tag 2; 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recharge_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int recharge_amount
    {
      get { return _recharge_amount; }
      set { _recharge_amount = value; }
    }
    
    /// <summary>
    /// Repeated field: each ItemDto is written as its own length-prefixed entry under tag 3, and an
    /// empty list writes nothing.
    /// </summary>
    private readonly List<ItemDto> _reward = new List<ItemDto>();
    [global::ProtoBuf.ProtoMember(3, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ItemDto> reward
    {
      get { return _reward; }
    }
    
    private string _title_icon = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"title_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title_icon
    {
      get { return _title_icon; }
      set { _title_icon = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
