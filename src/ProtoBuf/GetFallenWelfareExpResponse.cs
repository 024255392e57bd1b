/*
 * Returns a list of fallen welfare drop entries in one repeated protobuf-net field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetFallenWelfareExpResponse")]
  public class GetFallenWelfareExpResponse : IExtensible
  {
    
    /// <summary>
    /// No setter is needed because protobuf-net fills this list in place; an absent tag leaves it
    /// empty, not null.
    /// </summary>
    private readonly List<FallenWelfareDropDto> _drop = new List<FallenWelfareDropDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<FallenWelfareDropDto> drop
    {
      get { return _drop; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
