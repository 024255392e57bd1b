/*
 * Returns a single ActivityInfoDto as optional field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetActivityInfoResponse")]
  public class GetActivityInfoResponse : IExtensible
  {
    
    /// <summary>
    /// This field defaults to null. A null value is not written, and a response without field 1
    /// leaves it null, so callers must check before use.
    /// </summary>
    private ActivityInfoDto _activity_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ActivityInfoDto))]
    public ActivityInfoDto activity_info
    {
      get { return _activity_info; }
      set { _activity_info = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
