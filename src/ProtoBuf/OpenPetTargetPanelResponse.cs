/*
 * Declares a protobuf-net message with one repeated int list, rewarded_task_id, on tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenPetTargetPanelResponse")]
  public class OpenPetTargetPanelResponse : IExtensible
  {
    
    /// <summary>
    /// readonly and created up front, so it is never null; deserialization appends to it, and an
    /// empty list writes nothing.
    /// </summary>
    private readonly List<int> _rewarded_task_id = new List<int>();
    private IExtension extensionObject;
    /// <summary>
    /// Unpacked: each id gets its own tag-1 entry, so [4, 9] writes tag 1 twice.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"rewarded_task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> rewarded_task_id
    {
      get { return _rewarded_task_id; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
