/*
 * Declares a protobuf-net message with three required ints: pet_id on tag 1, pet_sprit_id on tag 2
 * and type on tag 3. Each is written even when 0, and fields not declared here survive in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipPetSpiritRequest")]
  public class EquipPetSpiritRequest : IExtensible
  {
    
    private int _pet_id;
    private int _pet_sprit_id;
    private int _type;
    private IExtension extensionObject;
    /// <summary>
    /// Tags 1 to 3 are what the wire uses; reordering the properties in code changes nothing, but
    /// renumbering breaks compatibility.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pet_sprit_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_sprit_id
    {
      get { return _pet_sprit_id; }
      set { _pet_sprit_id = value; }
    }
    /// <summary>
    /// type sits on tag 3 here, while the unequip request carries its type on tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
