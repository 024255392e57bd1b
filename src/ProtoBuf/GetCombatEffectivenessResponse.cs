/*
 * Declares a protobuf-net message pairing a required int, player_combat_effectiveness, on tag 1
 * with a repeated list of PetCombatEffectiveness entries on tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCombatEffectivenessResponse")]
  public class GetCombatEffectivenessResponse : IExtensible
  {
    
    private int _player_combat_effectiveness;
    /// <summary>
    /// Created once and exposed only through a getter, so it is never null and deserialization adds
    /// entries to it; an empty list writes nothing.
    /// </summary>
    private readonly List<PetCombatEffectiveness> _pet_combats = new List<PetCombatEffectiveness>();
    private IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_combat_effectiveness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_combat_effectiveness
    {
      get { return _player_combat_effectiveness; }
      set { _player_combat_effectiveness = value; }
    }

    /// <summary>
    /// Each element is written as its own length-prefixed nested message under tag 2, so two
    /// entries give two tag-2 fields in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"pet_combats", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PetCombatEffectiveness> pet_combats
    {
      get { return _pet_combats; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
