/*
 * Carries the players found by a friend search as a protobuf-net message with one repeated field,
 * number 1, holding FriendDto entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindFriendResponse")]
  public class FindFriendResponse : IExtensible
  {
    
    /// <summary>
    /// The list is get-only and created up front, so deserialization appends into it and never
    /// leaves it null. An empty list writes no field-1 records.
    /// </summary>
    private readonly List<FriendDto> _find_players = new List<FriendDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"find_players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<FriendDto> find_players
    {
      get { return _find_players; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
