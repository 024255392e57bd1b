/*
 * A protobuf-net message holding a repeated list of ActivityDto at field tag 1, plus an extension
 * store for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityInfoDto")]
  public class ActivityInfoDto : IExtensible
  {
    
    /// <summary>
    /// Made once and given no setter, so reading fills this same list and it is never null.
    /// </summary>
    private readonly List<ActivityDto> _activity = new List<ActivityDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ActivityDto> activity
    {
      get { return _activity; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
