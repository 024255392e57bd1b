/*
 * Carries three ints, equipment_id, gem_cfgId and slot at tags 1 to 3, which protobuf-net encodes
 * as varints; unrecognized fields are retained in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipGemRequest")]
  public class EquipGemRequest : IExtensible
  {
    
    private int _equipment_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipment_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipment_id
    {
      get { return _equipment_id; }
      set { _equipment_id = value; }
    }
    
    private int _gem_cfgId;
    /// <summary>
    /// The wire name is gem_cfgId exactly as given in Name; binary decoding relies only on tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gem_cfgId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gem_cfgId
    {
      get { return _gem_cfgId; }
      set { _gem_cfgId = value; }
    }
    
    private int _slot;
    /// <summary>
    /// A slot of 0 equals the DefaultValue and is omitted, so the receiver reads 0 both when slot 0
    /// is sent and when slot is left unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
