/*
 * A protobuf-net message with one optional int, hunt_lib_id, at field tag 1, plus an extension
 * store for fields it does not know.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddNpcPush")]
  public class AddNpcPush : IExtensible
  {
    
    private int _hunt_lib_id;
    /// <summary>
    /// Written as a plain varint; 0 matches the declared default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hunt_lib_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hunt_lib_id
    {
      get { return _hunt_lib_id; }
      set { _hunt_lib_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
