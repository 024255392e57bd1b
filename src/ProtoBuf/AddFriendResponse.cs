/*
 * A protobuf-net message carrying one nested FriendDto, new_friend, at field tag 1, plus an
 * extension store for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddFriendResponse")]
  public class AddFriendResponse : IExtensible
  {
    
    private FriendDto _new_friend;
    /// <summary>
    /// Written as a nested message; a null new_friend, the default, writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(FriendDto))]
    public FriendDto new_friend
    {
      get { return _new_friend; }
      set { _new_friend = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
