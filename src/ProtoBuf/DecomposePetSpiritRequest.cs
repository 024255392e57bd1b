/*
 * Declares a protobuf-net message holding one int, pet_sprit_id, on wire field 1, with undeclared
 * incoming fields kept in the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DecomposePetSpiritRequest")]
  public class DecomposePetSpiritRequest : IExtensible
  {
    
    private int _pet_sprit_id;
    private IExtension extensionObject;
    /// <summary>
    /// The wire tag is 1, not the name, so renaming the property is harmless but changing the
    /// number breaks existing readers and writers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pet_sprit_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_sprit_id
    {
      get { return _pet_sprit_id; }
      set { _pet_sprit_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
