/*
 * Groups ten repeated protobuf fields under tags 1 to 10, each a list of a different nested item
 * message. Every list is readonly and getter-only, so protobuf-net adds decoded elements into the
 * lists created here. An empty list writes nothing and reads back empty. No member is required, so
 * an instance with all lists empty serializes to an empty message apart from any kept extension
 * data.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
        [Serializable, ProtoContract(Name=@"ItemBagDto")]
  public class ItemBagDto : IExtensible
  {
      /// <summary>
      /// protobuf-net calls this parameterless constructor to build the instance before it fills
      /// the lists.
      /// </summary>
      public ItemBagDto() {}
    
    /// <summary>
    /// Because the lists are readonly, these field initializers are the only place they are
    /// created. Callers change the contents through methods such as Add or Clear, never by
    /// assignment.
    /// </summary>
    private readonly List<EquipmentDto> _equipment = new List<EquipmentDto>();
    [ProtoMember(1, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<EquipmentDto> equipment
    {
      get { return _equipment; }
    }
    
    private readonly List<SkillBookDto> _skill_book = new List<SkillBookDto>();
    [ProtoMember(2, Name=@"skill_book", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SkillBookDto> skill_book
    {
      get { return _skill_book; }
    }
    
    private readonly List<MaterialDto> _material = new List<MaterialDto>();
    [ProtoMember(3, Name=@"material", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MaterialDto> material
    {
      get { return _material; }
    }
    
    private readonly List<PetSpiritDto> _pet_spirit = new List<PetSpiritDto>();
    [ProtoMember(4, Name=@"pet_spirit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PetSpiritDto> pet_spirit
    {
      get { return _pet_spirit; }
    }
    
    private readonly List<AuxiliaryPetDto> _auxiliary_pet = new List<AuxiliaryPetDto>();
    [ProtoMember(5, Name=@"auxiliary_pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AuxiliaryPetDto> auxiliary_pet
    {
      get { return _auxiliary_pet; }
    }
    
    private readonly List<WingDto> _wing = new List<WingDto>();
    [ProtoMember(6, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WingDto> wing
    {
      get { return _wing; }
    }
    
    private readonly List<SignetDto> _signet = new List<SignetDto>();
    [ProtoMember(7, Name=@"signet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SignetDto> signet
    {
      get { return _signet; }
    }
    
    private readonly List<FashionDto> _fashion = new List<FashionDto>();
    [ProtoMember(8, Name=@"fashion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<FashionDto> fashion
    {
      get { return _fashion; }
    }
    
    private readonly List<CombatItemDto> _combat_item = new List<CombatItemDto>();
    [ProtoMember(9, Name=@"combat_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CombatItemDto> combat_item
    {
      get { return _combat_item; }
    }
    
    /// <summary>
    /// Tag 10 is the highest tag in use. A field arriving with a tag not listed here is kept by the
    /// extension object rather than bound to a list.
    /// </summary>
    private readonly List<MountDto> _mount = new List<MountDto>();
    [ProtoMember(10, Name=@"mount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MountDto> mount
    {
      get { return _mount; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
