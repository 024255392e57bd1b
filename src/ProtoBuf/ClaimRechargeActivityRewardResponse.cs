/*
 * Replies to a recharge activity reward claim with the activity id, an
 * ERechargeActivityRewardResultType result and the reward id, as fields 1, 2 and 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClaimRechargeActivityRewardResponse")]
  public class ClaimRechargeActivityRewardResponse : IExtensible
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
    /// The initializer and DefaultValue are both SUCCEED, so a SUCCEED result is not written, and a
    /// reply missing field 2 decodes as SUCCEED.
    /// </summary>
    private global::MELVERIX.ERechargeActivityRewardResultType _result = global::MELVERIX.ERechargeActivityRewardResultType.SUCCEED;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(global::MELVERIX.ERechargeActivityRewardResultType.SUCCEED)]
    public global::MELVERIX.ERechargeActivityRewardResultType result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// reward_cfg_id is field 3 here but field 2 in the request type, so the two messages cannot be
    /// decoded as each other.
    /// </summary>
    private int _reward_cfg_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reward_cfg_id
    {
      get { return _reward_cfg_id; }
      set { _reward_cfg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
