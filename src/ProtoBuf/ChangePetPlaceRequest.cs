/*
 * Protobuf request carrying an integer option code (tag 1) and a repeated list of pet ids (tag 2).
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangePetPlaceRequest")]
  public class ChangePetPlaceRequest : IExtensible
  {
    
    /// <summary>
    /// A raw int with no declared range; it is omitted from the output when zero.
    /// </summary>
    private int _optionType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"optionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int optionType
    {
      get { return _optionType; }
      set { _optionType = value; }
    }
    
    /// <summary>
    /// The list is readonly and exposed only through a getter, so callers add to it and
    /// deserialization appends into the same instance. Each element is written under tag 2 in list
    /// order; an empty list writes nothing.
    /// </summary>
    private readonly List<int> _pet_id = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> pet_id
    {
      get { return _pet_id; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
