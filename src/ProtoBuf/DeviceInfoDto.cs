/*
 * Protobuf-net message describing a device through four optional fields: three strings at tags 1,
 * 3 and 4, and a device type at tag 2 backed by the nested enum. Each field equal to its default
 * is not written, so an instance left at its initial values serialises to an empty body apart from
 * any retained extension fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeviceInfoDto")]
  public class DeviceInfoDto : IExtensible
  {
    
    private string _device_name = "";
    /// <summary>
    /// Starts as "" to match the DefaultValue, so an empty name writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"device_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string device_name
    {
      get { return _device_name; }
      set { _device_name = value; }
    }
    
    /// <summary>
    /// Initialised to ANDROID, which is also the DefaultValue, so that type is never written. A
    /// message without tag 2 reads back as ANDROID.
    /// </summary>
    private DeviceInfoDto.DeviceType _device_type = DeviceInfoDto.DeviceType.ANDROID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"device_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(DeviceInfoDto.DeviceType.ANDROID)]
    public DeviceInfoDto.DeviceType device_type
    {
      get { return _device_type; }
      set { _device_type = value; }
    }
    
    private string _device_unique_identifier = "";
    /// <summary>
    /// An empty string is skipped. Any other value is written length-prefixed as UTF-8 under tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"device_unique_identifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string device_unique_identifier
    {
      get { return _device_unique_identifier; }
      set { _device_unique_identifier = value; }
    }
    
    private string _operating_system = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"operating_system", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string operating_system
    {
      get { return _operating_system; }
      set { _operating_system = value; }
    }
    
    /// <summary>
    /// The enum declares ANDROID as its only member, with wire value 1, so it is also the
    /// device_type default.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DeviceType")]
    public enum DeviceType
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ANDROID", Value=1)]
      ANDROID = 1
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
