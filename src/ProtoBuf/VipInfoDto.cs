/*
 * Protocol-buffer message for VIP and recharge values, serialized by protobuf-net: scalar ints and
 * a bool, two repeated lists (detail of VipDetailDto, recharged_rmbs of RechargeDto) and one
 * nested GrowUpPlainDto. VipInfoPush wraps one of these in its vip_info field. Scalars equal to
 * their defaults and a null plain are left off the wire, while each list item is written as its
 * own length-prefixed field 4 or field 7 entry.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VipInfoDto")]
  public class VipInfoDto : IExtensible
  {
    
    private bool _claim_frist_recharge;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"claim_frist_recharge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool claim_frist_recharge
    {
      get { return _claim_frist_recharge; }
      set { _claim_frist_recharge = value; }
    }
    
    private int _current_blue_diamond;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"current_blue_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int current_blue_diamond
    {
      get { return _current_blue_diamond; }
      set { _current_blue_diamond = value; }
    }
    
    private int _current_red_diamond;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"current_red_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int current_red_diamond
    {
      get { return _current_red_diamond; }
      set { _current_red_diamond = value; }
    }
    
    /// <summary>
    /// Read-only and created empty with the object, so it is never null; protobuf-net adds decoded
    /// items into this same list, and callers fill it with Add rather than by assignment.
    /// </summary>
    private readonly List<VipDetailDto> _detail = new List<VipDetailDto>();
    /// <summary>
    /// No DefaultValue or IsRequired: a repeated field, with every item written under tag 4,
    /// unpacked, and an empty list written as nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<VipDetailDto> detail
    {
      get { return _detail; }
    }
    
    /// <summary>
    /// Stays null until set or decoded; null is the default, so no field 5 is written for it.
    /// </summary>
    private GrowUpPlainDto _plain;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"plain", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GrowUpPlainDto))]
    public GrowUpPlainDto plain
    {
      get { return _plain; }
      set { _plain = value; }
    }
    
    private int _recharge_rebate;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"recharge_rebate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int recharge_rebate
    {
      get { return _recharge_rebate; }
      set { _recharge_rebate = value; }
    }
    
    /// <summary>
    /// Same rules as detail: created once, never null, items appended on decode and each one sent
    /// under tag 7.
    /// </summary>
    private readonly List<RechargeDto> _recharged_rmbs = new List<RechargeDto>();
    [global::ProtoBuf.ProtoMember(7, Name=@"recharged_rmbs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RechargeDto> recharged_rmbs
    {
      get { return _recharged_rmbs; }
    }
    
    private int _today_recharge;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"today_recharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_recharge
    {
      get { return _today_recharge; }
      set { _today_recharge = value; }
    }
    
    private int _total_recharge;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"total_recharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_recharge
    {
      get { return _total_recharge; }
      set { _total_recharge = value; }
    }
    
    private int _vip_level;
    /// <summary>
    /// Field 10 here, while VipDetailDto uses field 3 for its own vip_level; tag numbers are scoped
    /// to each message, so the two don't clash.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
