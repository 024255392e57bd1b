/*
 * A response contract carrying a repeated PrivateChatPlayerInfoDto list, chat_info, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPrivateChatInfoResponse")]
  public class GetPrivateChatInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Getter-only and initialised inline, so callers can add to it directly without a null check.
    /// </summary>
    private readonly List<PrivateChatPlayerInfoDto> _chat_info = new List<PrivateChatPlayerInfoDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"chat_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PrivateChatPlayerInfoDto> chat_info
    {
      get { return _chat_info; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
