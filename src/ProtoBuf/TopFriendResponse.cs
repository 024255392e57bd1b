/*
 * Returns operate_time and top_player_id as integer varints under tags 1 and 2 of a protobuf-net
 * message. A zero in either field is omitted when writing and reads back as 0, so zero and absent
 * look the same to the receiver. A negative value in either field takes ten bytes on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TopFriendResponse")]
  public class TopFriendResponse : IExtensible
  {
    
    private int _operate_time;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"operate_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int operate_time
    {
      get { return _operate_time; }
      set { _operate_time = value; }
    }
    
    private int _top_player_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"top_player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int top_player_id
    {
      get { return _top_player_id; }
      set { _top_player_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
