/*
 * Protocol-buffer message with an int left_time, a bool open_function, an int player_id and a bool
 * prepare_state as fields 1 to 4, serialized by protobuf-net; unknown fields survive through the
 * extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VirtualBattlePlayerPrepareStateDto")]
  public class VirtualBattlePlayerPrepareStateDto : IExtensible
  {
    
    private int _left_time;
    /// <summary>
    /// Plain varint, not zigzag: a value of -1 costs ten bytes, while 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    
    private bool _open_function;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"open_function", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool open_function
    {
      get { return _open_function; }
      set { _open_function = value; }
    }
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    private bool _prepare_state;
    /// <summary>
    /// false is the default and is skipped, so a message with prepare_state false and the other
    /// fields at 0 serializes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"prepare_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool prepare_state
    {
      get { return _prepare_state; }
      set { _prepare_state = value; }
    }
  
    /// <summary>
    /// Holds fields this contract doesn't declare; it stays null until the library asks for it with
    /// createIfMissing true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
