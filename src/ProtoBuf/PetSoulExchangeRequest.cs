/*
 * Declares a protobuf-net message with two required ints, src_pet_id on tag 1 and dest_pet_id on
 * tag 2. Both are always written, and undeclared fields survive in the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetSoulExchangeRequest")]
  public class PetSoulExchangeRequest : IExtensible
  {
    
    private int _src_pet_id;
    private int _dest_pet_id;
    private IExtension extensionObject;
    /// <summary>
    /// On the wire only the tag number identifies the field, so tags 1 and 2 must stay as they are.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"src_pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int src_pet_id
    {
      get { return _src_pet_id; }
      set { _src_pet_id = value; }
    }
    /// <summary>
    /// Required, so a destination id of 0 is still transmitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dest_pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dest_pet_id
    {
      get { return _dest_pet_id; }
      set { _dest_pet_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
