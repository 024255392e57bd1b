/*
 * Returns a single bool is_success at tag 1, read and written by protobuf-net, with unknown fields
 * kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EvolvePetResponse")]
  public class EvolvePetResponse : IExtensible
  {
    
    private bool _is_success;
    /// <summary>
    /// False is omitted, so a payload without tag 1 reads as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_success
    {
      get { return _is_success; }
      set { _is_success = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
