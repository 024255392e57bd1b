/*
 * Carries four strings, account_name, sign, token and usedId, for a third-platform login as a
 * protobuf-net message under tags 1 to 4. Each string starts empty, and while empty it matches its
 * declared default and is left out. The receiving side therefore sees an empty string for any
 * field the sender did not fill.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ThirdPlatformLoginDto")]
  public class ThirdPlatformLoginDto : IExtensible
  {
    
    private string _account_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"account_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string account_name
    {
      get { return _account_name; }
      set { _account_name = value; }
    }
    
    private string _sign = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    
    private string _token = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    
    /// <summary>
    /// Tag 4, not the property name, places this field in the binary stream, so renaming the
    /// property leaves the wire form unchanged.
    /// </summary>
    private string _usedId = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"usedId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string usedId
    {
      get { return _usedId; }
      set { _usedId = value; }
    }
  
    /// <summary>
    /// Holds fields the contract does not define so they round-trip through this object.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
