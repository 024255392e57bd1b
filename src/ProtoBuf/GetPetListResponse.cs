/*
 * A response contract with two ints-and-flags style scalars, an enum and two repeated lists
 * (PetDto and SimplePetDto) under tags 1 to 5. Each optional scalar is omitted when it equals its
 * DefaultValue, so the receiver reconstructs those defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPetListResponse")]
  public class GetPetListResponse : IExtensible
  {
    
    /// <summary>
    /// A varint under tag 1. Zero is the default and is not serialized.
    /// </summary>
    private int _NPC_bag_num;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"NPC_bag_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int NPC_bag_num
    {
      get { return _NPC_bag_num; }
      set { _NPC_bag_num = value; }
    }
    
    /// <summary>
    /// False is the default, so only true is written. An absent field reads as false.
    /// </summary>
    private bool _evolve_must_success;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"evolve_must_success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool evolve_must_success
    {
      get { return _evolve_must_success; }
      set { _evolve_must_success = value; }
    }
    
    /// <summary>
    /// Starts at PetListType.ALL, matching the DefaultValue attribute. A response whose list_type
    /// is ALL carries no tag 3.
    /// </summary>
    private PetListType _list_type = PetListType.ALL;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"list_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(PetListType.ALL)]
    public PetListType list_type
    {
      get { return _list_type; }
      set { _list_type = value; }
    }
    
    /// <summary>
    /// Getter-only, never null. Decoded PetDto items are appended here in wire order.
    /// </summary>
    private readonly List<PetDto> _pet = new List<PetDto>();
    [global::ProtoBuf.ProtoMember(4, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PetDto> pet
    {
      get { return _pet; }
    }
    
    /// <summary>
    /// A separate list from pet. Nothing in this class ties the two lists' lengths or order
    /// together.
    /// </summary>
    private readonly List<SimplePetDto> _simple_pet = new List<SimplePetDto>();
    [global::ProtoBuf.ProtoMember(5, Name=@"simple_pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SimplePetDto> simple_pet
    {
      get { return _simple_pet; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
