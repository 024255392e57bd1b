/*
 * Declares a protobuf-net message with two required ints, pet_id on tag 1 and type on tag 2. Both
 * are written even when 0.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnequipPetSpiritRequest")]
  public class UnequipPetSpiritRequest : IExtensible
  {
    
    private int _pet_id;
    private int _type;
    private IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    /// <summary>
    /// type is on tag 2 here but on tag 3 in EquipPetSpiritRequest, so the two messages cannot be
    /// decoded as each other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
