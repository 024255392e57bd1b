/*
 * Declares a protobuf-net message with one required int, pet_id, on wire field 1.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetGoFrontRequest")]
  public class PetGoFrontRequest : IExtensible
  {
    
    private int _pet_id;
    private IExtension extensionObject;
    /// <summary>
    /// It is sent even when 0, and 1 encodes as the bytes 0x08 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
