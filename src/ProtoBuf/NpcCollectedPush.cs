/*
 * Push message carrying one nested message, field 1, for protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NpcCollectedPush")]
  public class NpcCollectedPush : IExtensible
  {
    
    /// <summary>
    /// Stays null when the field is absent, because null is both its default and the value skipped
    /// on write.
    /// </summary>
    private CollectionNpcDto _npc;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"npc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CollectionNpcDto))]
    public CollectionNpcDto npc
    {
      get { return _npc; }
      set { _npc = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
