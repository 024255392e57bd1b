/*
 * Protobuf push message reporting a player id (tag 1) and that player's PlayerState (tag 2).
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangePlayerStatePush")]
  public class ChangePlayerStatePush : IExtensible
  {
    
    /// <summary>
    /// A player_id of zero is not serialized and decodes as 0, which makes it indistinguishable
    /// from an omitted field.
    /// </summary>
    private int _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    /// <summary>
    /// PLAYER_STATE_FREE is both the initial value and the declared default. A push for a player in
    /// that state therefore carries no tag 2, and the receiver fills in the same value from the
    /// initializer.
    /// </summary>
    private PlayerState _state = PlayerState.PLAYER_STATE_FREE;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(PlayerState.PLAYER_STATE_FREE)]
    public PlayerState state
    {
      get { return _state; }
      set { _state = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
