/*
 * Protobuf response whose only field is a nested Result enum on tag 1, which reports the outcome
 * of the purchase.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyTradeItemResponse")]
  public class BuyTradeItemResponse : IExtensible
  {
    
    /// <summary>
    /// The enum has no member equal to 0, so without this initializer the field would start at 0,
    /// which names no member. Because OK is also the declared default, OK itself is never
    /// serialized.
    /// </summary>
    private BuyTradeItemResponse.Result _result = BuyTradeItemResponse.Result.OK;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(BuyTradeItemResponse.Result.OK)]
    public BuyTradeItemResponse.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// The wire values 1 to 3 are fixed by the ProtoEnum attributes; renumbering a member changes
    /// what peers decode.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"MAIL_BOX_FULL", Value=2)]
      MAIL_BOX_FULL = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"HAS_SOLD", Value=3)]
      HAS_SOLD = 3
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
