/*
 * A response contract wrapping one optional nested PrivateChatPlayerInfoDto, chat_info, under tag
 * 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPrivateChatPlayerInfoResponse")]
  public class GetPrivateChatPlayerInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Null until tag 1 is decoded. A response without that field leaves it null, so callers must
    /// check before use.
    /// </summary>
    private PrivateChatPlayerInfoDto _chat_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chat_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PrivateChatPlayerInfoDto))]
    public PrivateChatPlayerInfoDto chat_info
    {
      get { return _chat_info; }
      set { _chat_info = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
