/*
 * Protobuf-net response whose only field is the bool ok under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TakeBackTradeItemResponse")]
  public class TakeBackTradeItemResponse : IExtensible
  {
    
    private bool _ok;
    /// <summary>
    /// false is the default and is omitted, so a false reply and an empty reply decode the same,
    /// while true is 08 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ok
    {
      get { return _ok; }
      set { _ok = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
