/*
 * Protobuf-net message with one enum field, result, as field 1, whose nested Result enum has the
 * single member OK, plus an extension slot for unknown wire fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginChatServerResponse")]
  public class LoginChatServerResponse : IExtensible
  {
    
    /// <summary>
    /// Initialized to OK because the enum has no member at 0, the C# default; OK is also the
    /// declared default, so it is omitted on write and restored on read.
    /// </summary>
    private LoginChatServerResponse.Result _result = LoginChatServerResponse.Result.OK;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(LoginChatServerResponse.Result.OK)]
    public LoginChatServerResponse.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
