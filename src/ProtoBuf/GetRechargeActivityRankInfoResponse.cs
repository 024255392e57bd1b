/*
 * A response contract with one repeated RechargeActivityPlayerRankDto list, recharge_player, under
 * tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRechargeActivityRankInfoResponse")]
  public class GetRechargeActivityRankInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Getter-only and never null. Entries are appended in wire order, and this class imposes no
    /// ordering or uniqueness of its own.
    /// </summary>
    private readonly List<RechargeActivityPlayerRankDto> _recharge_player = new List<RechargeActivityPlayerRankDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"recharge_player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RechargeActivityPlayerRankDto> recharge_player
    {
      get { return _recharge_player; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
