/*
 * Declares a protobuf-net message with two required ints, src_pet_id on tag 1 and dest_pet_id on
 * tag 2. It has the same wire layout as PetSoulExchangeRequest, and both fields are sent even when
 * 0.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotSamePetSoulExchangeRequest")]
  public class NotSamePetSoulExchangeRequest : IExtensible
  {
    
    private int _src_pet_id;
    private int _dest_pet_id;
    private IExtension extensionObject;
    /// <summary>
    /// Swapping the tag numbers of the two ids would silently exchange source and destination on
    /// the receiver.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"src_pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int src_pet_id
    {
      get { return _src_pet_id; }
      set { _src_pet_id = value; }
    }
    /// <summary>
    /// Required, so dest_pet_id is always present on the wire.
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
