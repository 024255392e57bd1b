/*
 * Protobuf request carrying only the requested PlayerState on tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangePlayerStateRequest")]
  public class ChangePlayerStateRequest : IExtensible
  {
    
    /// <summary>
    /// Requesting PLAYER_STATE_FREE sends no field at all, because it equals the declared default;
    /// the receiver still reads PLAYER_STATE_FREE from the initializer.
    /// </summary>
    private PlayerState _state = PlayerState.PLAYER_STATE_FREE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
