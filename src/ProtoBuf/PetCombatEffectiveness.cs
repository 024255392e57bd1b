/*
 * Declares a protobuf-net message with two required ints, pet_id on tag 1 and
 * pet_combat_effectiveness on tag 2. It is used as the element type of the pet_combats list in
 * GetCombatEffectivenessResponse.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetCombatEffectiveness")]
  public class PetCombatEffectiveness : IExtensible
  {
    
    private int _pet_id;
    private int _pet_combat_effectiveness;
    private IExtension extensionObject;
    /// <summary>
    /// Always written; inside the list each element is nested on its own, so ids are not
    /// deduplicated.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    /// <summary>
    /// Required int on tag 2; a value of 0 is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pet_combat_effectiveness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_combat_effectiveness
    {
      get { return _pet_combat_effectiveness; }
      set { _pet_combat_effectiveness = value; }
    }

    /// <summary>
    /// Undeclared fields inside each nested element are kept per element.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
