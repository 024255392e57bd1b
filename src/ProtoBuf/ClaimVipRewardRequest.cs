/*
 * Asks to claim a VIP reward, giving a spend type in field 1 and the VIP level in field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClaimVipRewardRequest")]
  public class ClaimVipRewardRequest : IExtensible
  {
    
    /// <summary>
    /// SPEND_FREE is both initializer and DefaultValue, so a free claim writes no field 1 and a
    /// request without it is read as SPEND_FREE.
    /// </summary>
    private SpendType _spend_type = SpendType.SPEND_FREE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"spend_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(SpendType.SPEND_FREE)]
    public SpendType spend_type
    {
      get { return _spend_type; }
      set { _spend_type = value; }
    }
    
    /// <summary>
    /// A vip_level of 0 is omitted, like the other zero ints.
    /// </summary>
    private int _vip_level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip_level
    {
      get { return _vip_level; }
      set { _vip_level = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
