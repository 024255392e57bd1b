/*
 * Response message wrapping a single SelfTitleDto as nested protobuf field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetSelfTitleInfoResponse")]
  public class GetSelfTitleInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Null until set or read. A null value is skipped on write, so readers must treat a missing
    /// self_title as null.
    /// </summary>
    private SelfTitleDto _self_title;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"self_title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(SelfTitleDto))]
    public SelfTitleDto self_title
    {
      get { return _self_title; }
      set { _self_title = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
