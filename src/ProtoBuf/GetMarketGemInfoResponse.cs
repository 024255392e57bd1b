/*
 * Response message listing MarketItemDto entries under repeated field 1, named gem.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMarketGemInfoResponse")]
  public class GetMarketGemInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Filled in place during decoding, one element per length-delimited record; an empty list is
    /// written as nothing.
    /// </summary>
    private readonly List<MarketItemDto> _gem = new List<MarketItemDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"gem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MarketItemDto> gem
    {
      get { return _gem; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
