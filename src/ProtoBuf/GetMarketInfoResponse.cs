/*
 * Response message wrapping one MarketInfoDto as embedded field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMarketInfoResponse")]
  public class GetMarketInfoResponse : IExtensible
  {
    
    /// <summary>
    /// The embedded body follows tag byte 0x0A and a length prefix. It is left null when the field
    /// is absent and not written when null, so readers must handle market_info being null.
    /// </summary>
    private MarketInfoDto _market_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"market_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MarketInfoDto))]
    public MarketInfoDto market_info
    {
      get { return _market_info; }
      set { _market_info = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
