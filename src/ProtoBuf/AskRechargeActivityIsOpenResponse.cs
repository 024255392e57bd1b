/*
 * A protobuf-net message with one optional bool, is_open, at field tag 1, plus an extension store
 * for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AskRechargeActivityIsOpenResponse")]
  public class AskRechargeActivityIsOpenResponse : IExtensible
  {
    
    private bool _is_open;
    /// <summary>
    /// Written as a varint of 0 or 1; false is the declared default, so it is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_open", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_open
    {
      get { return _is_open; }
      set { _is_open = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
