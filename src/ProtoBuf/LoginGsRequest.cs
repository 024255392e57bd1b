/*
 * Protobuf-net message carrying account_id as field 1 and identifying_code as field 2, the same
 * numbers those names use in LoginLsResultPush; unknown wire fields are kept in the extension
 * slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginGsRequest")]
  public class LoginGsRequest : IExtensible
  {
    
    private int _account_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"account_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int account_id
    {
      get { return _account_id; }
      set { _account_id = value; }
    }
    
    /// <summary>
    /// Starts as "" to match the declared default, so an absent field reads back empty rather than
    /// null.
    /// </summary>
    private string _identifying_code = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"identifying_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string identifying_code
    {
      get { return _identifying_code; }
      set { _identifying_code = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
