/*
 * Response message with one enum result field for the operation.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenAttachmentResponse")]
  public class OpenAttachmentResponse : IExtensible
  {
    
    /// <summary>
    /// Starts at OPERATE_MAIL_OK, which is also the DefaultValue. An OK result is never written and
    /// an empty reply decodes as OK, so only other results appear on the wire.
    /// </summary>
    private OperateMailResultType _result = OperateMailResultType.OPERATE_MAIL_OK;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(OperateMailResultType.OPERATE_MAIL_OK)]
    public OperateMailResultType result
    {
      get { return _result; }
      set { _result = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
