/*
 * Protobuf push message carrying one optional integer, gm_notice_id, on tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CancelGmNoticePush")]
  public class CancelGmNoticePush : IExtensible
  {
    
    /// <summary>
    /// Zero matches the declared default and is left off the wire; on read, a missing tag yields 0
    /// through the field's initial value.
    /// </summary>
    private int _gm_notice_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gm_notice_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gm_notice_id
    {
      get { return _gm_notice_id; }
      set { _gm_notice_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
