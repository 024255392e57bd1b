/*
 * Protobuf-net push carrying a repeated list of DailyTaskEvent messages at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyTaskInfoPush")]
  public class DailyTaskInfoPush : IExtensible
  {
    
    private readonly List<global::MELVERIX.DailyTaskEvent> _Task_info = new List<global::MELVERIX.DailyTaskEvent>();
    /// <summary>
    /// The list has no setter and exists from construction, so deserialising appends into it. Each
    /// element is written as its own length-prefixed tag 1 entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"Task_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::MELVERIX.DailyTaskEvent> Task_info
    {
      get { return _Task_info; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
