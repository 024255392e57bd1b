/*
 * Protobuf response carrying a single BuyFashionResult enum value on tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyFashionItemResponse")]
  public class BuyFashionItemResponse : IExtensible
  {
    
    /// <summary>
    /// The initializer and the declared default are both DIAMOND_NO_ENOUGH, so that value is never
    /// written. A message without tag 1 also reads back as DIAMOND_NO_ENOUGH, so the two cases look
    /// the same.
    /// </summary>
    private BuyFashionResult _result = BuyFashionResult.DIAMOND_NO_ENOUGH;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(BuyFashionResult.DIAMOND_NO_ENOUGH)]
    public BuyFashionResult result
    {
      get { return _result; }
      set { _result = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
