/*
 * Response message with an int daily_reward (field 1) and a bool is_claimed (field 2), both
 * optional and skipped when left at their defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMapGuardianDailyRewardInfoResponse")]
  public class GetMapGuardianDailyRewardInfoResponse : IExtensible
  {
    
    /// <summary>
    /// 0 is not sent, so a missing field reads as a daily_reward of 0.
    /// </summary>
    private int _daily_reward;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"daily_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int daily_reward
    {
      get { return _daily_reward; }
      set { _daily_reward = value; }
    }
    
    /// <summary>
    /// Encoded as varint 0 or 1 after tag 0x10; true writes 10 01 and false writes nothing.
    /// </summary>
    private bool _is_claimed;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_claimed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_claimed
    {
      get { return _is_claimed; }
      set { _is_claimed = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
