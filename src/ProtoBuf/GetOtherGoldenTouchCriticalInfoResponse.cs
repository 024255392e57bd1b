/*
 * A response contract holding one repeated list of OtherGoldenTouchCriticalInfoDto entries under
 * tag 1. Unknown fields go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetOtherGoldenTouchCriticalInfoResponse")]
  public class GetOtherGoldenTouchCriticalInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Getter-only and initialised inline, so it is never null. An empty list writes nothing, and
    /// deserializing adds entries to this instance.
    /// </summary>
    private readonly List<OtherGoldenTouchCriticalInfoDto> _other_critical_info = new List<OtherGoldenTouchCriticalInfoDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"other_critical_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<OtherGoldenTouchCriticalInfoDto> other_critical_info
    {
      get { return _other_critical_info; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
