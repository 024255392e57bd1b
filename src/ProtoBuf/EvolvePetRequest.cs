/*
 * Sends a repeated list of int ids at tag 1 and a single eater_pet_id at tag 2 through
 * protobuf-net, with unknown fields retained in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EvolvePetRequest")]
  public class EvolvePetRequest : IExtensible
  {
    
    private readonly List<int> _ate_pet_id = new List<int>();
    /// <summary>
    /// The field is not marked packed, so each id is written with its own tag 1; three ids produce
    /// three tag and value pairs, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"ate_pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> ate_pet_id
    {
      get { return _ate_pet_id; }
    }
    
    private int _eater_pet_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"eater_pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int eater_pet_id
    {
      get { return _eater_pet_id; }
      set { _eater_pet_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
