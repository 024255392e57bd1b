/*
 * Protobuf-net request pairing a repeated list of pet ids at tag 1 with a pet_quality integer at
 * tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ComposePetRequest")]
  public class ComposePetRequest : IExtensible
  {
    
    private readonly List<int> _pet_id = new List<int>();
    /// <summary>
    /// Read-only list created with the instance. Deserialising appends, and each id goes under its
    /// own tag 1 because packing is not enabled, so duplicates are kept as sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> pet_id
    {
      get { return _pet_id; }
    }
    
    private int _pet_quality;
    /// <summary>
    /// Plain varint, left out when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pet_quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_quality
    {
      get { return _pet_quality; }
      set { _pet_quality = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
