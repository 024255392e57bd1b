/*
 * Response message listing MonsterNianStateDto entries as repeated field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMonsterNianStateResponse")]
  public class GetMonsterNianStateResponse : IExtensible
  {
    
    /// <summary>
    /// Each entry is a separate record after tag byte 0x0A; decoding appends to this readonly list,
    /// and an empty list writes nothing.
    /// </summary>
    private readonly List<MonsterNianStateDto> _monster_nian_state = new List<MonsterNianStateDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monster_nian_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MonsterNianStateDto> monster_nian_state
    {
      get { return _monster_nian_state; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
