/*
 * Describes one reward tier of a recharge ranking: a description, a rank, a list of ItemDto
 * rewards and a reward percent under tags 1 to 4. The reward list is read-only and created with
 * the object, so it is never null and decoded items are added into it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RechargeActivityRankDto")]
  public class RechargeActivityRankDto : IExtensible
  {
    
    private string _desc = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }
    
    private int _rank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    
    private readonly List<ItemDto> _reward = new List<ItemDto>();
    /// <summary>
    /// Repeated under tag 3 with no IsRequired or DefaultValue. The list is written entry by entry,
    /// and an empty list adds no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ItemDto> reward
    {
      get { return _reward; }
    }
    
    private int _reward_percent;
    /// <summary>
    /// Signed varint under tag 4; 0 is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reward_percent
    {
      get { return _reward_percent; }
      set { _reward_percent = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
