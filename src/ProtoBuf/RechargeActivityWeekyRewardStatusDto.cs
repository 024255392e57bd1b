/*
 * Carries a config id, a recharge amount and a list of integer config ids under tags 1 to 3 of a
 * protobuf-net message. The list is read-only and filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RechargeActivityWeekyRewardStatusDto")]
  public class RechargeActivityWeekyRewardStatusDto : IExtensible
  {
    
    private int _activity_cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activity_cfg_id
    {
      get { return _activity_cfg_id; }
      set { _activity_cfg_id = value; }
    }
    
    /// <summary>
    /// Signed varint under tag 2; 0 is not written.
    /// </summary>
    private int _recharge_amount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recharge_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int recharge_amount
    {
      get { return _recharge_amount; }
      set { _recharge_amount = value; }
    }
    
    /// <summary>
    /// Created once with the object; decoding appends each id, so duplicate ids in the bytes stay
    /// duplicated in the list.
    /// </summary>
    private readonly List<int> _reward_cfg_id = new List<int>();
    /// <summary>
    /// Not packed, so each int is written with its own key byte 18: ids 5 and 6 encode as 18 05 18
    /// 06.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"reward_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> reward_cfg_id
    {
      get { return _reward_cfg_id; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
