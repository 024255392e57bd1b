/*
 * Protobuf-net message with one enum field, result, as field 1. The nested Result enum has four
 * members, OK, NOT_LOGIN, ERROR_CODE and RECONNECT_TIME_OUT, valued 1 to 4. Unknown wire fields
 * are kept in the extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginGsResponse")]
  public class LoginGsResponse : IExtensible
  {
    
    /// <summary>
    /// OK is both the initializer and the declared default, so an OK result is never written and a
    /// message with no field 1 reads back as OK.
    /// </summary>
    private LoginGsResponse.Result _result = LoginGsResponse.Result.OK;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(LoginGsResponse.Result.OK)]
    public LoginGsResponse.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// Values start at 1, so the C# default of 0 is not a named member; the field initializer keeps
    /// the property off that value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_LOGIN", Value=2)]
      NOT_LOGIN = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"ERROR_CODE", Value=3)]
      ERROR_CODE = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"RECONNECT_TIME_OUT", Value=4)]
      RECONNECT_TIME_OUT = 4
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
