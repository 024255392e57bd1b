/*
 * Returns a list of collection NPC entries as one repeated protobuf-net field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCollectionNpcListResponse")]
  public class GetCollectionNpcListResponse : IExtensible
  {
    
    /// <summary>
    /// Readonly with no setter: protobuf-net adds decoded items to this existing list, and an empty
    /// list is encoded as no entries at all.
    /// </summary>
    private readonly List<CollectionNpcDto> _npc = new List<CollectionNpcDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"npc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CollectionNpcDto> npc
    {
      get { return _npc; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
