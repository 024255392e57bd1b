/*
 * Response message carrying two nested objects, a MonthCardInfoDto in field 1 and a VipInfoDto in
 * field 2, each encoded length-delimited.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetVipInfoResponse")]
  public class GetVipInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Null by default and skipped on write while null, so a sender may include either object
    /// without the other.
    /// </summary>
    private MonthCardInfoDto _month_card_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"month_card_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MonthCardInfoDto))]
    public MonthCardInfoDto month_card_info
    {
      get { return _month_card_info; }
      set { _month_card_info = value; }
    }
    
    /// <summary>
    /// The same rule applies as for field 1: a reader gets null here when the sender omitted
    /// vip_info.
    /// </summary>
    private VipInfoDto _vip_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(VipInfoDto))]
    public VipInfoDto vip_info
    {
      get { return _vip_info; }
      set { _vip_info = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
