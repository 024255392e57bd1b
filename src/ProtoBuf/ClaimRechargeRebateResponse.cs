/*
 * Replies to a recharge rebate claim with one result field typed by the nested Result enum.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClaimRechargeRebateResponse")]
  public class ClaimRechargeRebateResponse : IExtensible
  {
    
    /// <summary>
    /// The default is OK, so an OK reply carries no field 1 and an empty reply reads as OK; any
    /// other value, such as HAS_CLAIMED, is written as varint 3.
    /// </summary>
    private ClaimRechargeRebateResponse.Result _result = ClaimRechargeRebateResponse.Result.OK;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(ClaimRechargeRebateResponse.Result.OK)]
    public ClaimRechargeRebateResponse.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// Each member maps to the same number on the wire, 1 to 4; the binary format carries these
    /// numbers, not the names.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_AVALIABLE", Value=2)]
      NOT_AVALIABLE = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"HAS_CLAIMED", Value=3)]
      HAS_CLAIMED = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_TIME_OUT", Value=4)]
      NOT_TIME_OUT = 4
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
