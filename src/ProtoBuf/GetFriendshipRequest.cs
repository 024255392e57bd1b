/*
 * Asks about the relation to one other player, identified by id, in a single optional protobuf-net
 * field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetFriendshipRequest")]
  public class GetFriendshipRequest : IExtensible
  {
    
    /// <summary>
    /// An id of 0 matches the default and is left out, so the receiver cannot tell it apart from an
    /// unset id.
    /// </summary>
    private int _other_player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"other_player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int other_player_id
    {
      get { return _other_player_id; }
      set { _other_player_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
