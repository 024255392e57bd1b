/*
 * Models a three-field protobuf push message whose int fields protobuf-net reads and writes
 * through the attributed properties; wire fields this contract does not declare are kept in the
 * extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DiamondFlowerPush")]
  public class DiamondFlowerPush : IExtensible
  {
    
    private int _cfg_id;
    /// <summary>
    /// Tag 1 is the field's identity on the wire, so changing the number breaks peers while
    /// renaming the property does not; a value of 0 matches DefaultValue and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    private int _remain_time;
    /// <summary>
    /// Under TwosComplement a negative remain_time costs ten varint bytes, while 300 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remain_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int remain_time
    {
      get { return _remain_time; }
      set { _remain_time = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
