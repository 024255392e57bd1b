/*
 * Wraps one ChatDto under tag 1 of a protobuf-net message, written as a length-prefixed nested
 * message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReceiveChatPush")]
  public class ReceiveChatPush : IExtensible
  {
    
    private ChatDto _chat;
    /// <summary>
    /// Defaults to null. If tag 1 is absent the property stays null after reading, so callers must
    /// check it before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ChatDto))]
    public ChatDto chat
    {
      get { return _chat; }
      set { _chat = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
