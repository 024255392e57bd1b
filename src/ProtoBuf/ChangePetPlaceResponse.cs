/*
 * Protobuf response returning an option code (tag 1) and two repeated message lists: full PetDto
 * entries on tag 2 and SimplePetDto entries on tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangePetPlaceResponse")]
  public class ChangePetPlaceResponse : IExtensible
  {
    
    /// <summary>
    /// An optionType of zero matches the declared default and is not sent.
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
    /// The list is created once and is never replaced, so deserialization adds PetDto items into
    /// it. Each item is written as its own length-delimited tag 2 entry, in list order.
    /// </summary>
    private readonly List<PetDto> _pet = new List<PetDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PetDto> pet
    {
      get { return _pet; }
    }
    
    /// <summary>
    /// This list is kept separate from pet; the two lists carry no shared index, so the receiver
    /// cannot pair entries by position.
    /// </summary>
    private readonly List<SimplePetDto> _simplePet = new List<SimplePetDto>();
    [global::ProtoBuf.ProtoMember(3, Name=@"simplePet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SimplePetDto> simplePet
    {
      get { return _simplePet; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
