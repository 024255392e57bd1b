/*
 * Pushes a rare monster's new state and its id as a two-field protobuf-net message; both fields
 * are optional and are left off the wire when they equal their defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeRareMonsterStatePush")]
  public class ChangeRareMonsterStatePush : IExtensible
  {
    
    /// <summary>
    /// The initializer and DefaultValue both use LM_STATE_DEAD, so a dead state is not written and
    /// a message without field 1 reads back as dead.
    /// </summary>
    private MonsterState _new_state = MonsterState.LM_STATE_DEAD;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(MonsterState.LM_STATE_DEAD)]
    public MonsterState new_state
    {
      get { return _new_state; }
      set { _new_state = value; }
    }
    
    private int _rare_monster_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rare_monster_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rare_monster_id
    {
      get { return _rare_monster_id; }
      set { _rare_monster_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
