/*
 * A response contract with an optional int broadcast_cd under tag 1 and a repeated TradeItemDto
 * list under tag 2. Unknown fields go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMyTradeInfoResponse")]
  public class GetMyTradeInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Encoded as a varint. Zero matches the DefaultValue and is not serialized, so an absent field
    /// reads as zero.
    /// </summary>
    private int _broadcast_cd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"broadcast_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int broadcast_cd
    {
      get { return _broadcast_cd; }
      set { _broadcast_cd = value; }
    }
    
    /// <summary>
    /// Getter-only and never null. An empty list writes nothing for tag 2, and decoding adds items
    /// to this instance.
    /// </summary>
    private readonly List<TradeItemDto> _item = new List<TradeItemDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<TradeItemDto> item
    {
      get { return _item; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
