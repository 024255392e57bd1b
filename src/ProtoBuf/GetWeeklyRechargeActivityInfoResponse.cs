/*
 * Response message returning a repeated list of RechargeActivityWeekyRewardStatusDto entries as
 * field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetWeeklyRechargeActivityInfoResponse")]
  public class GetWeeklyRechargeActivityInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Each entry is written as its own length-delimited field 1, in list order. Reading appends to
    /// this readonly list, which starts empty rather than null.
    /// </summary>
    private readonly List<RechargeActivityWeekyRewardStatusDto> _reward = new List<RechargeActivityWeekyRewardStatusDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RechargeActivityWeekyRewardStatusDto> reward
    {
      get { return _reward; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
