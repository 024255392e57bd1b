/*
 * Protocol-buffer message carrying two strings, account_name and password, as fields 1 and 2,
 * serialized by protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WinLoginDto")]
  public class WinLoginDto : IExtensible
  {
    
    private string _account_name = "";
    /// <summary>
    /// Starts as the empty string and is skipped when empty; non-empty text goes as UTF-8 bytes
    /// prefixed with their length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"account_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string account_name
    {
      get { return _account_name; }
      set { _account_name = value; }
    }
    
    private string _password = "";
    /// <summary>
    /// An empty password and an absent one decode the same, both as "".
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
