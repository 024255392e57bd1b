/*
 * A protobuf-net message carrying one nested FriendDto, friend, at field tag 1, plus an extension
 * store for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddBlacklistResponse")]
  public class AddBlacklistResponse : IExtensible
  {
    
    private FriendDto _friend;
    /// <summary>
    /// Written as a nested message; when friend is null, the default, nothing is written for it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(FriendDto))]
    public FriendDto friend
    {
      get { return _friend; }
      set { _friend = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
