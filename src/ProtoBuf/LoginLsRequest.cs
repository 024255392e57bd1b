/*
 * Protobuf-net message carrying four optional fields: device_info (1), login_platform_type (2),
 * third_platform_login_info (3) and win_login_info (4). The three nested messages stay null unless
 * set, and null ones are not written, so a sender fills only what applies. The enum starts at its
 * declared default LOGIN_WINDOWS, which is omitted on write and restored on read. Unknown wire
 * fields are kept in the extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginLsRequest")]
  public class LoginLsRequest : IExtensible
  {
    
    /// <summary>
    /// Null by default and omitted when null; receivers of this type must check it before use.
    /// </summary>
    private DeviceInfoDto _device_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"device_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(DeviceInfoDto))]
    public DeviceInfoDto device_info
    {
      get { return _device_info; }
      set { _device_info = value; }
    }
    
    /// <summary>
    /// LOGIN_WINDOWS is both initializer and declared default, so that value is never written and
    /// an absent field 2 reads back as LOGIN_WINDOWS.
    /// </summary>
    private LoginPlatformType _login_platform_type = LoginPlatformType.LOGIN_WINDOWS;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"login_platform_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(LoginPlatformType.LOGIN_WINDOWS)]
    public LoginPlatformType login_platform_type
    {
      get { return _login_platform_type; }
      set { _login_platform_type = value; }
    }
    
    /// <summary>
    /// Independent of win_login_info: the code lets both, either or neither be set, and each is
    /// written only when non-null.
    /// </summary>
    private ThirdPlatformLoginDto _third_platform_login_info;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"third_platform_login_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ThirdPlatformLoginDto))]
    public ThirdPlatformLoginDto third_platform_login_info
    {
      get { return _third_platform_login_info; }
      set { _third_platform_login_info = value; }
    }
    
    private WinLoginDto _win_login_info;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"win_login_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(WinLoginDto))]
    public WinLoginDto win_login_info
    {
      get { return _win_login_info; }
      set { _win_login_info = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
