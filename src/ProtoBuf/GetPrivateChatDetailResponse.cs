/*
 * A response contract with one repeated PrivateChatDto list, chats, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPrivateChatDetailResponse")]
  public class GetPrivateChatDetailResponse : IExtensible
  {
    
    /// <summary>
    /// Never null. An empty list writes nothing, and decoding appends entries in wire order.
    /// </summary>
    private readonly List<PrivateChatDto> _chats = new List<PrivateChatDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"chats", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PrivateChatDto> chats
    {
      get { return _chats; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
