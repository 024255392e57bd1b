/*
 * Protobuf-net message wrapping one optional TeamPlayerDto sub-message, player, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamCellDto")]
  public class TeamCellDto : IExtensible
  {
    
    /// <summary>
    /// The field defaults to null, and a null player is not written. A cell decoded without tag 1
    /// leaves player null, so readers must handle null.
    /// </summary>
    private TeamPlayerDto _player;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TeamPlayerDto))]
    public TeamPlayerDto player
    {
      get { return _player; }
      set { _player = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
