/*
 * Push message delivering a repeated list of RareMonsterCountDto entries as protobuf field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HasRareMonsterMapPush")]
  public class HasRareMonsterMapPush : IExtensible
  {
    
    /// <summary>
    /// Getter-only readonly list, so decoding appends to it instead of replacing it. Each entry
    /// goes out as its own length-delimited field.
    /// </summary>
    private readonly List<RareMonsterCountDto> _monster_count = new List<RareMonsterCountDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monster_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RareMonsterCountDto> monster_count
    {
      get { return _monster_count; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
