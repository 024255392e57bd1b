/*
 * Response message with one bool, field 1, serialized by protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenFallenWelfareBoxResponse")]
  public class OpenFallenWelfareBoxResponse : IExtensible
  {
    
    /// <summary>
    /// Only true is written. A false reply and a reply with no field both read back as false.
    /// </summary>
    private bool _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool result
    {
      get { return _result; }
      set { _result = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
