/*
 * Protobuf-net message carrying identifying_code as field 1 and player_id as field 2, plus an
 * extension slot for unknown wire fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginChatServerRequest")]
  public class LoginChatServerRequest : IExtensible
  {
    
    /// <summary>
    /// Field 1 here, whereas LoginGsRequest and LoginLsResultPush number identifying_code as 2, so
    /// the messages are not interchangeable on the wire.
    /// </summary>
    private string _identifying_code = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"identifying_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string identifying_code
    {
      get { return _identifying_code; }
      set { _identifying_code = value; }
    }
    
    /// <summary>
    /// Plain varint; a zero player_id is omitted.
    /// </summary>
    private int _player_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
