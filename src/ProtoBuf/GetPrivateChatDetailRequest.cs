/*
 * A request contract with an optional flag is_to_confirm (tag 1) and an optional int other_id (tag
 * 2). Both are skipped on the wire when they hold their default values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPrivateChatDetailRequest")]
  public class GetPrivateChatDetailRequest : IExtensible
  {
    
    /// <summary>
    /// Only true is written. false is the default and decodes the same as an absent field.
    /// </summary>
    private bool _is_to_confirm;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_to_confirm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_to_confirm
    {
      get { return _is_to_confirm; }
      set { _is_to_confirm = value; }
    }
    
    /// <summary>
    /// Varint-encoded. An other_id of 0 is not sent, and a negative value would take ten bytes.
    /// </summary>
    private int _other_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"other_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int other_id
    {
      get { return _other_id; }
      set { _other_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
