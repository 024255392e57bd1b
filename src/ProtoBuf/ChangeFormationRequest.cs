/*
 * Protobuf request with four optional fields: two formation slot integers (tags 1 and 2), a
 * MoveType on tag 3 and a pet id on tag 4. Each field is left off the wire when it holds its
 * declared default, so the receiver sees defaults for any that are omitted.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeFormationRequest")]
  public class ChangeFormationRequest : IExtensible
  {
    
    /// <summary>
    /// If this is zero it is not written, because 0 is the declared default; the receiver then
    /// reads 0 as well.
    /// </summary>
    private int _formation_slot_1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formation_slot_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int formation_slot_1
    {
      get { return _formation_slot_1; }
      set { _formation_slot_1 = value; }
    }
    
    /// <summary>
    /// This is the second slot, on tag 2; it is also skipped when zero.
    /// </summary>
    private int _formation_slot_2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"formation_slot_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int formation_slot_2
    {
      get { return _formation_slot_2; }
      set { _formation_slot_2 = value; }
    }
    
    /// <summary>
    /// Both the initializer and the declared default are SET, so SET is never written and a request
    /// without tag 3 decodes as SET.
    /// </summary>
    private MoveType _move_type = MoveType.SET;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"move_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(MoveType.SET)]
    public MoveType move_type
    {
      get { return _move_type; }
      set { _move_type = value; }
    }
    
    /// <summary>
    /// This is tag 4 here but tag 3 in ChangeFormationResponse; each contract's tag must match its
    /// own peer schema.
    /// </summary>
    private int _pet_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
