/*
 * Declares a protobuf-net message with two required ints, pet_sprit_id on tag 1 and cost_pet_id on
 * tag 2. Both are sent even when 0, and undeclared fields survive in the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelUpPetSpiritRequest")]
  public class LevelUpPetSpiritRequest : IExtensible
  {
    
    private int _pet_sprit_id;
    private int _cost_pet_id;
    private IExtension extensionObject;
    /// <summary>
    /// Tags 1 and 2 define the wire layout, and the two numbers must stay distinct and unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pet_sprit_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_sprit_id
    {
      get { return _pet_sprit_id; }
      set { _pet_sprit_id = value; }
    }
    /// <summary>
    /// Required, so a 0 here is still transmitted, not omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cost_pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cost_pet_id
    {
      get { return _cost_pet_id; }
      set { _cost_pet_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
