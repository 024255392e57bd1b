/*
 * Protocol-buffer message that wraps one VipInfoDto as field 1, serialized by protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VipInfoPush")]
  public class VipInfoPush : IExtensible
  {
    
    private VipInfoDto _vip_info;
    /// <summary>
    /// Embedded as a length-prefixed submessage; left null by default and then not written, so
    /// readers must check vip_info for null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
