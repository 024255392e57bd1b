/*
 * Returns fallen welfare box entries as a repeated protobuf-net field of FallenWelfareBoxDto
 * items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetFallenWelfareBoxResponse")]
  public class GetFallenWelfareBoxResponse : IExtensible
  {
    
    /// <summary>
    /// Each element is written as its own tag 1 entry in list order, and decoding appends the
    /// entries to this readonly list.
    /// </summary>
    private readonly List<FallenWelfareBoxDto> _dto = new List<FallenWelfareBoxDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<FallenWelfareBoxDto> dto
    {
      get { return _dto; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
