/*
 * Protobuf push message giving a monster config id (tag 1) and its new state as a raw integer (tag
 * 2).
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeLightMonsterStatePush")]
  public class ChangeLightMonsterStatePush : IExtensible
  {
    
    /// <summary>
    /// Zero matches the declared default and is not written; a missing tag 1 decodes to 0.
    /// </summary>
    private int _monster_cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monster_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int monster_cfg_id
    {
      get { return _monster_cfg_id; }
      set { _monster_cfg_id = value; }
    }
    
    /// <summary>
    /// The state is a plain int, not an enum, so the contract itself imposes no range. A state of 0
    /// is omitted on the wire and reads back as 0.
    /// </summary>
    private int _new_state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_state
    {
      get { return _new_state; }
      set { _new_state = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
