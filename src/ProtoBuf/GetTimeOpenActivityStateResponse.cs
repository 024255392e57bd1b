/*
 * Response message listing integers in repeated protobuf field 1, open_activity_type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetTimeOpenActivityStateResponse")]
  public class GetTimeOpenActivityStateResponse : IExtensible
  {
    
    /// <summary>
    /// Readonly and getter-only, so protobuf-net adds decoded items to this existing list. With no
    /// IsPacked, each value is written with its own tag, and an empty list writes nothing.
    /// </summary>
    private readonly List<int> _open_activity_type = new List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"open_activity_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> open_activity_type
    {
      get { return _open_activity_type; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
