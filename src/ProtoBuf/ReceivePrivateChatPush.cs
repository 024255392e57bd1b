/*
 * Wraps one PrivateChatDto as a nested message under tag 1. When the property is null nothing is
 * written, and a reader leaves it null when the tag is missing, so any use needs a null check.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReceivePrivateChatPush")]
  public class ReceivePrivateChatPush : IExtensible
  {
    
    private PrivateChatDto _chat;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PrivateChatDto))]
    public PrivateChatDto chat
    {
      get { return _chat; }
      set { _chat = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
