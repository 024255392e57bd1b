/*
 * Push message holding a repeated nested monster message as field 1. Each list entry is written as
 * its own field 1 record.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewRareMonsterStatePush")]
  public class NewRareMonsterStatePush : IExtensible
  {
    
    /// <summary>
    /// Never null and get-only, so callers add or clear entries rather than replace the list; an
    /// empty list writes no bytes.
    /// </summary>
    private readonly List<RareMonsterDto> _monsters = new List<RareMonsterDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RareMonsterDto> monsters
    {
      get { return _monsters; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
