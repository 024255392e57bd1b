/*
 * Sends a requested position as a protobuf-net message with one nested PositionDto at tag 1, plus
 * storage for unknown tags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerMoveRequest")]
  public class PlayerMoveRequest : IExtensible
  {
    
    /// <summary>
    /// Starts null. If no position is set, nothing is written and the receiver gets an empty
    /// message.
    /// </summary>
    private PositionDto _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
