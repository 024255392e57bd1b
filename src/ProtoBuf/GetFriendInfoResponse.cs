/*
 * Returns a player's blacklist and friend list as two repeated protobuf-net fields of FriendDto
 * entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetFriendInfoResponse")]
  public class GetFriendInfoResponse : IExtensible
  {
    
    /// <summary>
    /// The blacklist uses tag 1 and friends uses tag 2, so the two lists stay apart on the wire
    /// even though they share a type; both start empty and are filled in place.
    /// </summary>
    private readonly List<FriendDto> _blacklist = new List<FriendDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"blacklist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<FriendDto> blacklist
    {
      get { return _blacklist; }
    }
    
    private readonly List<FriendDto> _friends = new List<FriendDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<FriendDto> friends
    {
      get { return _friends; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
