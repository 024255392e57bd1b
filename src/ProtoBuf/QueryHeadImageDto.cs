/*
 * Carries a player_id (tag 1) and an upload_time (tag 2) as varint-encoded ints in a protobuf-net
 * message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryHeadImageDto")]
  public class QueryHeadImageDto : IExtensible
  {
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    /// <summary>
    /// Stored as a 32-bit int and omitted when it is 0, so a zero upload_time and a missing one
    /// read back identically.
    /// </summary>
    private int _upload_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"upload_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int upload_time
    {
      get { return _upload_time; }
      set { _upload_time = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
