/*
 * Pushes one player's new position as a protobuf-net message: an int player_id at tag 1 and a
 * nested PositionDto at tag 2. Unknown tags go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerMovePush")]
  public class PlayerMovePush : IExtensible
  {
    
    /// <summary>
    /// A player_id of 0 equals the default, so it is not written, and the reader sees 0 whether it
    /// was sent or not.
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
    /// A reference field whose default is null. A message without tag 2 leaves it null, so readers
    /// must check it before use.
    /// </summary>
    private PositionDto _position;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PositionDto))]
    public PositionDto position
    {
      get { return _position; }
      set { _position = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
