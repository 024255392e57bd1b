/*
 * Returns gems as one repeated protobuf-net field of GemDto entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGemListResponse")]
  public class GetGemListResponse : IExtensible
  {
    
    /// <summary>
    /// Entries decode in wire order into this readonly list, and a reply with no gems decodes to an
    /// empty list rather than null.
    /// </summary>
    private readonly List<GemDto> _gemsList = new List<GemDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"gemsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GemDto> gemsList
    {
      get { return _gemsList; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
