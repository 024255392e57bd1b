/*
 * Protobuf-net message carrying two integers, my_pos_in_queue as field 1 and total_num_in_queue as
 * field 2, plus an extension slot for unknown wire fields. The same names appear in
 * LoginLsResultPush as fields 3 and 5, so the two layouts differ on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginUpdateQueueWaitNumPush")]
  public class LoginUpdateQueueWaitNumPush : IExtensible
  {
    
    /// <summary>
    /// Plain varint; zero equals the default and is omitted, so a reader cannot tell a sent zero
    /// from an absent field.
    /// </summary>
    private int _my_pos_in_queue;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"my_pos_in_queue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int my_pos_in_queue
    {
      get { return _my_pos_in_queue; }
      set { _my_pos_in_queue = value; }
    }
    
    private int _total_num_in_queue;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total_num_in_queue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_num_in_queue
    {
      get { return _total_num_in_queue; }
      set { _total_num_in_queue = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
