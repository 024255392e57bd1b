/*
 * Message with forty optional fields: a nested glamour message, a mail flag, fourteen integer
 * scalars, and twenty-four lists split into modified_, new_ and removed_ groups. Each integer
 * scalar is kept in a nullable field, so presence survives a round trip. Each one has an int
 * property, a Specified flag, and private ShouldSerialize and Reset methods; protobuf-net calls
 * ShouldSerialize by name to decide whether to write the field. Lists are get-only, never null,
 * and write nothing when empty. Tag numbers follow the alphabetical order of the field names.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerChangeDto")]
  public class PlayerChangeDto : IExtensible
  {
    
    /// <summary>
    /// Field 1, a nested message. It is null by default and not written when null, so a receiver
    /// must null-check it.
    /// </summary>
    private GlamourInfoDto _GlamourInfoDto;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"GlamourInfoDto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GlamourInfoDto))]
    public GlamourInfoDto GlamourInfoDto
    {
      get { return _GlamourInfoDto; }
      set { _GlamourInfoDto = value; }
    }
    
    /// <summary>
    /// Presence lives in this nullable backing field. Null means field 2 was not included, while
    /// any value, including 0, means it was.
    /// </summary>
    private int? _add_guild_contribute;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add_guild_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int add_guild_contribute
    {
      // An unset field reads as 0 through the coalesce, so this getter alone cannot tell unset
      // from set to 0; use add_guild_contributeSpecified for that.
      get { return _add_guild_contribute?? default(int); }
      // Any assignment, even of 0, marks the field as present, so it will be serialized.
      set { _add_guild_contribute = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep this flag out of XML serialization and property grids;
    /// it exists for presence checks in code.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool add_guild_contributeSpecified
    {
      get { return _add_guild_contribute != null; }
      // Changes state only when the requested flag differs from the current one. Setting true on
      // an unset field stores the getter's 0, so the field becomes present with value 0. Setting
      // false on a set field drops the value to null. The other two cases do nothing.
      set { if (value == (_add_guild_contribute== null)) _add_guild_contribute = value ? add_guild_contribute : (int?)null; }
    }
    /// <summary>
    /// protobuf-net calls this by name before writing field 2 and skips the field when it returns
    /// false.
    /// </summary>
    private bool ShouldSerializeadd_guild_contribute() { return add_guild_contributeSpecified; }
    /// <summary>
    /// Returns field 2 to unset by going through the Specified setter, which nulls the backing
    /// field.
    /// </summary>
    private void Resetadd_guild_contribute() { add_guild_contributeSpecified = false; }
    
    /// <summary>
    /// Field 3 is a plain bool rather than nullable. False is the default and is never written, so
    /// false and absent cannot be told apart, unlike the nullable int fields.
    /// </summary>
    private bool _add_mail;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"add_mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool add_mail
    {
      get { return _add_mail; }
      set { _add_mail = value; }
    }
    
    /// <summary>
    /// Field 4, the first of the modified_ lists. Like every list here, it is created with the
    /// object, exposed get-only, appended to during deserialization, and writes no bytes when
    /// empty.
    /// </summary>
    private readonly List<AuxiliaryPetDto> _modified_auxiliary = new List<AuxiliaryPetDto>();
    [global::ProtoBuf.ProtoMember(4, Name=@"modified_auxiliary", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AuxiliaryPetDto> modified_auxiliary
    {
      get { return _modified_auxiliary; }
    }
    
    /// <summary>
    /// Field 5. It has the same element type as new_combat_item (field 18) but is a separate list
    /// with its own tag.
    /// </summary>
    private readonly List<CombatItemDto> _modified_combat_item = new List<CombatItemDto>();
    [global::ProtoBuf.ProtoMember(5, Name=@"modified_combat_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CombatItemDto> modified_combat_item
    {
      get { return _modified_combat_item; }
    }
    
    /// <summary>
    /// Field 6; shares its element type with new_equipment, field 19.
    /// </summary>
    private readonly List<EquipmentDto> _modified_equipment = new List<EquipmentDto>();
    [global::ProtoBuf.ProtoMember(6, Name=@"modified_equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<EquipmentDto> modified_equipment
    {
      get { return _modified_equipment; }
    }
    
    /// <summary>
    /// Field 7; shares its element type with new_fashion, field 22.
    /// </summary>
    private readonly List<FashionDto> _modified_fashion = new List<FashionDto>();
    [global::ProtoBuf.ProtoMember(7, Name=@"modified_fashion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<FashionDto> modified_fashion
    {
      get { return _modified_fashion; }
    }
    
    /// <summary>
    /// Field 8; shares its element type with new_gem, field 23.
    /// </summary>
    private readonly List<GemDto> _modified_gem = new List<GemDto>();
    [global::ProtoBuf.ProtoMember(8, Name=@"modified_gem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GemDto> modified_gem
    {
      get { return _modified_gem; }
    }
    
    /// <summary>
    /// Field 9; shares its element type with new_material, field 28.
    /// </summary>
    private readonly List<MaterialDto> _modified_material = new List<MaterialDto>();
    [global::ProtoBuf.ProtoMember(9, Name=@"modified_material", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MaterialDto> modified_material
    {
      get { return _modified_material; }
    }
    
    /// <summary>
    /// Field 10; shares its element type with new_mount, field 29.
    /// </summary>
    private readonly List<MountDto> _modified_mount = new List<MountDto>();
    [global::ProtoBuf.ProtoMember(10, Name=@"modified_mount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MountDto> modified_mount
    {
      get { return _modified_mount; }
    }
    
    /// <summary>
    /// Field 11; shares its element type with new_pet, field 30.
    /// </summary>
    private readonly List<PetDto> _modified_pet = new List<PetDto>();
    [global::ProtoBuf.ProtoMember(11, Name=@"modified_pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PetDto> modified_pet
    {
      get { return _modified_pet; }
    }
    
    /// <summary>
    /// Field 12; shares its element type with new_pet_spirit, field 32.
    /// </summary>
    private readonly List<PetSpiritDto> _modified_pet_spirit = new List<PetSpiritDto>();
    [global::ProtoBuf.ProtoMember(12, Name=@"modified_pet_spirit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PetSpiritDto> modified_pet_spirit
    {
      get { return _modified_pet_spirit; }
    }
    
    /// <summary>
    /// Field 13; shares its element type with new_skill_book, field 36.
    /// </summary>
    private readonly List<SkillBookDto> _modified_skill_book = new List<SkillBookDto>();
    [global::ProtoBuf.ProtoMember(13, Name=@"modified_skill_book", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SkillBookDto> modified_skill_book
    {
      get { return _modified_skill_book; }
    }
    
    /// <summary>
    /// Field 14, the last of the modified_ lists; shares its element type with new_wing, field 39.
    /// </summary>
    private readonly List<WingDto> _modified_wing = new List<WingDto>();
    [global::ProtoBuf.ProtoMember(14, Name=@"modified_wing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WingDto> modified_wing
    {
      get { return _modified_wing; }
    }
    
    /// <summary>
    /// Field 15 uses the same nullable presence scheme as field 2. For example, assigning 0 makes
    /// new_advanced_scoreSpecified true and writes tag 15 with value 0, while a field never
    /// assigned stays unspecified and is not written.
    /// </summary>
    private int? _new_advanced_score;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"new_advanced_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_advanced_score
    {
      get { return _new_advanced_score?? default(int); }
      set { _new_advanced_score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_advanced_scoreSpecified
    {
      // Checks only whether the backing field is null, so a stored 0 still counts as specified.
      get { return _new_advanced_score != null; }
      set { if (value == (_new_advanced_score== null)) _new_advanced_score = value ? new_advanced_score : (int?)null; }
    }
    private bool ShouldSerializenew_advanced_score() { return new_advanced_scoreSpecified; }
    private void Resetnew_advanced_score() { new_advanced_scoreSpecified = false; }
    
    /// <summary>
    /// Field 16; shares its element type with modified_auxiliary, field 4.
    /// </summary>
    private readonly List<AuxiliaryPetDto> _new_auxiliary = new List<AuxiliaryPetDto>();
    [global::ProtoBuf.ProtoMember(16, Name=@"new_auxiliary", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AuxiliaryPetDto> new_auxiliary
    {
      get { return _new_auxiliary; }
    }
    
    /// <summary>
    /// Field 17. An unset field reads as 0, so check new_blue_diamondSpecified before treating the
    /// value as sent.
    /// </summary>
    private int? _new_blue_diamond;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"new_blue_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_blue_diamond
    {
      get { return _new_blue_diamond?? default(int); }
      set { _new_blue_diamond = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_blue_diamondSpecified
    {
      get { return _new_blue_diamond != null; }
      // Example: with the field unset, setting new_blue_diamondSpecified to true makes
      // new_blue_diamond read 0 and be written; setting it back to false returns it to unset.
      set { if (value == (_new_blue_diamond== null)) _new_blue_diamond = value ? new_blue_diamond : (int?)null; }
    }
    /// <summary>
    /// Returns false until a value is assigned or the flag is set to true.
    /// </summary>
    private bool ShouldSerializenew_blue_diamond() { return new_blue_diamondSpecified; }
    private void Resetnew_blue_diamond() { new_blue_diamondSpecified = false; }
    
    /// <summary>
    /// Field 18; shares its element type with modified_combat_item, field 5.
    /// </summary>
    private readonly List<CombatItemDto> _new_combat_item = new List<CombatItemDto>();
    [global::ProtoBuf.ProtoMember(18, Name=@"new_combat_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CombatItemDto> new_combat_item
    {
      get { return _new_combat_item; }
    }
    
    /// <summary>
    /// Field 19; shares its element type with modified_equipment, field 6.
    /// </summary>
    private readonly List<EquipmentDto> _new_equipment = new List<EquipmentDto>();
    [global::ProtoBuf.ProtoMember(19, Name=@"new_equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<EquipmentDto> new_equipment
    {
      get { return _new_equipment; }
    }
    
    /// <summary>
    /// Field 20, a signed 32-bit nullable scalar. TwosComplement makes negative values ten bytes on
    /// the wire.
    /// </summary>
    private int? _new_essence;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"new_essence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_essence
    {
      get { return _new_essence?? default(int); }
      set { _new_essence = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_essenceSpecified
    {
      get { return _new_essence != null; }
      set { if (value == (_new_essence== null)) _new_essence = value ? new_essence : (int?)null; }
    }
    private bool ShouldSerializenew_essence() { return new_essenceSpecified; }
    private void Resetnew_essence() { new_essenceSpecified = false; }
    
    /// <summary>
    /// Field 21. Clearing it through Resetnew_exp or new_expSpecified = false discards the stored
    /// value, so re-enabling the flag afterwards gives 0, not the old value: after setting 50, then
    /// false, then true, it reads 0.
    /// </summary>
    private int? _new_exp;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"new_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_exp
    {
      get { return _new_exp?? default(int); }
      set { _new_exp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_expSpecified
    {
      get { return _new_exp != null; }
      set { if (value == (_new_exp== null)) _new_exp = value ? new_exp : (int?)null; }
    }
    private bool ShouldSerializenew_exp() { return new_expSpecified; }
    private void Resetnew_exp() { new_expSpecified = false; }
    
    /// <summary>
    /// Field 22; shares its element type with modified_fashion, field 7.
    /// </summary>
    private readonly List<FashionDto> _new_fashion = new List<FashionDto>();
    [global::ProtoBuf.ProtoMember(22, Name=@"new_fashion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<FashionDto> new_fashion
    {
      get { return _new_fashion; }
    }
    
    /// <summary>
    /// Field 23; shares its element type with modified_gem, field 8.
    /// </summary>
    private readonly List<GemDto> _new_gem = new List<GemDto>();
    [global::ProtoBuf.ProtoMember(23, Name=@"new_gem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GemDto> new_gem
    {
      get { return _new_gem; }
    }
    
    /// <summary>
    /// Field 24. ShouldSerializenew_gold tests only null-ness, so a stored 0 is still sent, whereas
    /// the plain bool field 3 never sends false.
    /// </summary>
    private int? _new_gold;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"new_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_gold
    {
      get { return _new_gold?? default(int); }
      set { _new_gold = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_goldSpecified
    {
      get { return _new_gold != null; }
      set { if (value == (_new_gold== null)) _new_gold = value ? new_gold : (int?)null; }
    }
    private bool ShouldSerializenew_gold() { return new_goldSpecified; }
    private void Resetnew_gold() { new_goldSpecified = false; }
    
    /// <summary>
    /// Field 25, a nullable scalar with the same four-member presence pattern as field 2.
    /// </summary>
    private int? _new_ladder_credites;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"new_ladder_credites", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_ladder_credites
    {
      get { return _new_ladder_credites?? default(int); }
      set { _new_ladder_credites = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_ladder_creditesSpecified
    {
      get { return _new_ladder_credites != null; }
      set { if (value == (_new_ladder_credites== null)) _new_ladder_credites = value ? new_ladder_credites : (int?)null; }
    }
    private bool ShouldSerializenew_ladder_credites() { return new_ladder_creditesSpecified; }
    private void Resetnew_ladder_credites() { new_ladder_creditesSpecified = false; }
    
    /// <summary>
    /// Field 26; its value is sent only when new_levelSpecified is true.
    /// </summary>
    private int? _new_level;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"new_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_level
    {
      get { return _new_level?? default(int); }
      set { _new_level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_levelSpecified
    {
      get { return _new_level != null; }
      set { if (value == (_new_level== null)) _new_level = value ? new_level : (int?)null; }
    }
    private bool ShouldSerializenew_level() { return new_levelSpecified; }
    private void Resetnew_level() { new_levelSpecified = false; }
    
    /// <summary>
    /// Field 27, a nullable scalar; assigning through the property always marks it as present.
    /// </summary>
    private int? _new_limit_blue;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"new_limit_blue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_limit_blue
    {
      get { return _new_limit_blue?? default(int); }
      set { _new_limit_blue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_limit_blueSpecified
    {
      get { return _new_limit_blue != null; }
      set { if (value == (_new_limit_blue== null)) _new_limit_blue = value ? new_limit_blue : (int?)null; }
    }
    private bool ShouldSerializenew_limit_blue() { return new_limit_blueSpecified; }
    private void Resetnew_limit_blue() { new_limit_blueSpecified = false; }
    
    /// <summary>
    /// Field 28; shares its element type with modified_material, field 9.
    /// </summary>
    private readonly List<MaterialDto> _new_material = new List<MaterialDto>();
    [global::ProtoBuf.ProtoMember(28, Name=@"new_material", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MaterialDto> new_material
    {
      get { return _new_material; }
    }
    
    /// <summary>
    /// Field 29; shares its element type with modified_mount, field 10.
    /// </summary>
    private readonly List<MountDto> _new_mount = new List<MountDto>();
    [global::ProtoBuf.ProtoMember(29, Name=@"new_mount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MountDto> new_mount
    {
      get { return _new_mount; }
    }
    
    /// <summary>
    /// Field 30; shares its element type with modified_pet, field 11.
    /// </summary>
    private readonly List<PetDto> _new_pet = new List<PetDto>();
    [global::ProtoBuf.ProtoMember(30, Name=@"new_pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PetDto> new_pet
    {
      get { return _new_pet; }
    }
    
    /// <summary>
    /// Field 31, a nullable scalar; Resetnew_pet_soul returns it to unset.
    /// </summary>
    private int? _new_pet_soul;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"new_pet_soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_pet_soul
    {
      get { return _new_pet_soul?? default(int); }
      set { _new_pet_soul = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_pet_soulSpecified
    {
      get { return _new_pet_soul != null; }
      set { if (value == (_new_pet_soul== null)) _new_pet_soul = value ? new_pet_soul : (int?)null; }
    }
    private bool ShouldSerializenew_pet_soul() { return new_pet_soulSpecified; }
    private void Resetnew_pet_soul() { new_pet_soulSpecified = false; }
    
    /// <summary>
    /// Field 32; shares its element type with modified_pet_spirit, field 12.
    /// </summary>
    private readonly List<PetSpiritDto> _new_pet_spirit = new List<PetSpiritDto>();
    [global::ProtoBuf.ProtoMember(32, Name=@"new_pet_spirit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PetSpiritDto> new_pet_spirit
    {
      get { return _new_pet_spirit; }
    }
    
    /// <summary>
    /// Field 33; reads 0 when absent, so check new_physical_powerSpecified first.
    /// </summary>
    private int? _new_physical_power;
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"new_physical_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_physical_power
    {
      get { return _new_physical_power?? default(int); }
      set { _new_physical_power = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_physical_powerSpecified
    {
      get { return _new_physical_power != null; }
      set { if (value == (_new_physical_power== null)) _new_physical_power = value ? new_physical_power : (int?)null; }
    }
    private bool ShouldSerializenew_physical_power() { return new_physical_powerSpecified; }
    private void Resetnew_physical_power() { new_physical_powerSpecified = false; }
    
    /// <summary>
    /// Field 34, a nullable scalar sent as a varint when present.
    /// </summary>
    private int? _new_red_diamond;
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"new_red_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_red_diamond
    {
      get { return _new_red_diamond?? default(int); }
      set { _new_red_diamond = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_red_diamondSpecified
    {
      get { return _new_red_diamond != null; }
      set { if (value == (_new_red_diamond== null)) _new_red_diamond = value ? new_red_diamond : (int?)null; }
    }
    private bool ShouldSerializenew_red_diamond() { return new_red_diamondSpecified; }
    private void Resetnew_red_diamond() { new_red_diamondSpecified = false; }
    
    /// <summary>
    /// Field 35, the only new_ list with no matching modified_ list.
    /// </summary>
    private readonly List<SignetDto> _new_signet = new List<SignetDto>();
    [global::ProtoBuf.ProtoMember(35, Name=@"new_signet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SignetDto> new_signet
    {
      get { return _new_signet; }
    }
    
    /// <summary>
    /// Field 36; shares its element type with modified_skill_book, field 13.
    /// </summary>
    private readonly List<SkillBookDto> _new_skill_book = new List<SkillBookDto>();
    [global::ProtoBuf.ProtoMember(36, Name=@"new_skill_book", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SkillBookDto> new_skill_book
    {
      get { return _new_skill_book; }
    }
    
    /// <summary>
    /// Field 37; the value is written only while new_staminaSpecified is true.
    /// </summary>
    private int? _new_stamina;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"new_stamina", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_stamina
    {
      get { return _new_stamina?? default(int); }
      set { _new_stamina = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_staminaSpecified
    {
      get { return _new_stamina != null; }
      set { if (value == (_new_stamina== null)) _new_stamina = value ? new_stamina : (int?)null; }
    }
    private bool ShouldSerializenew_stamina() { return new_staminaSpecified; }
    private void Resetnew_stamina() { new_staminaSpecified = false; }
    
    /// <summary>
    /// Field 38, the last of the fourteen nullable scalars, following the same presence rules.
    /// </summary>
    private int? _new_virtual_score;
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"new_virtual_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_virtual_score
    {
      get { return _new_virtual_score?? default(int); }
      set { _new_virtual_score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool new_virtual_scoreSpecified
    {
      get { return _new_virtual_score != null; }
      set { if (value == (_new_virtual_score== null)) _new_virtual_score = value ? new_virtual_score : (int?)null; }
    }
    private bool ShouldSerializenew_virtual_score() { return new_virtual_scoreSpecified; }
    private void Resetnew_virtual_score() { new_virtual_scoreSpecified = false; }
    
    /// <summary>
    /// Field 39; shares its element type with modified_wing, field 14.
    /// </summary>
    private readonly List<WingDto> _new_wing = new List<WingDto>();
    [global::ProtoBuf.ProtoMember(39, Name=@"new_wing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WingDto> new_wing
    {
      get { return _new_wing; }
    }
    
    /// <summary>
    /// Field 40, the highest tag. Any field added must take an unused tag number; renumbering
    /// existing fields to keep alphabetical order would break readers of the current layout.
    /// </summary>
    private readonly List<RemovedItemDto> _removed_item = new List<RemovedItemDto>();
    [global::ProtoBuf.ProtoMember(40, Name=@"removed_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RemovedItemDto> removed_item
    {
      get { return _removed_item; }
    }
  
    /// <summary>
    /// protobuf-net stores fields with unknown tags here, creating the object only when
    /// createIfMissing is true. Unrecognized data read with this message is therefore kept and
    /// written out again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
