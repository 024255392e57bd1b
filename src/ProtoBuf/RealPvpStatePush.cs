/*
 * Holds a single flag under tag 1 of a protobuf-net message. When the flag is false nothing is
 * written, so the whole message can be zero bytes long and still read back as false.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RealPvpStatePush")]
  public class RealPvpStatePush : IExtensible
  {
    
    private bool _is_opened;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_opened", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_opened
    {
      get { return _is_opened; }
      set { _is_opened = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
