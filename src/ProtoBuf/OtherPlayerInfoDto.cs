/*
 * Assembles the detailed view of another player: the shared PublicPlayerInfo, an optional combat
 * property block, four repeated lists of slots, equipment and pets, and nine optional integers.
 * Only public_info is marked required; properties_dto and the optional integers are left off the
 * wire when they are null or 0. The lists are read-only and allocated with the object, so callers
 * add to them instead of replacing them, and deserialization appends into them. Tag numbers, not
 * declaration order, decide the wire layout.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"OtherPlayerInfoDto")]
  public class OtherPlayerInfoDto : IExtensible
  {
    private PublicPlayerInfo _public_info;
    /// <summary>
    /// Each list yields one length-prefixed entry per element under its tag; an empty list writes
    /// nothing and reads back as an empty list, never null.
    /// </summary>
    private readonly List<EquipmentSlotInfoDto> _slot_info = new List<EquipmentSlotInfoDto>();
    private readonly List<EquipmentDto> _equipment = new List<EquipmentDto>();
    private readonly List<PetDto> _formation_pet = new List<PetDto>();
    /// <summary>
    /// A null block is omitted entirely, while a non-null one is written as a nested message even
    /// if all its fields are defaults, so null marks "not sent".
    /// </summary>
    private CombatPropertiesDto _properties_dto = null;
    private int _weapon_cfg_id = default(int);
    private int _clothes_cfg_id = default(int);
    private int _beast_cfg_id = default(int);
    private int _beast_tongling_level = default(int);
    private int _beast_mood_level = default(int);
    private int _skill_node = default(int);
    private int _totem = default(int);
    private int _talent = default(int);
    private int _combat_effectiveness = default(int);
    private readonly List<PetDto> _guard_pet = new List<PetDto>();
    private IExtension extensionObject;

        /// <summary>
        /// Same PublicPlayerInfo contract that OtherPlayerDto embeds, so a change to it alters both
        /// messages.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"public_info", DataFormat = DataFormat.Default)]
        public PublicPlayerInfo public_info
        {
            get { return _public_info; }
            set { _public_info = value; }
        }
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"properties_dto", DataFormat = DataFormat.Default)]
        public CombatPropertiesDto properties_dto
        {
            get { return _properties_dto; }
            set { _properties_dto = value; }
        }
        [ProtoMember(3, Name=@"slot_info", DataFormat = DataFormat.Default)]
        public List<EquipmentSlotInfoDto> slot_info
        {
            get { return _slot_info; }
        }
        
        [ProtoMember(4, Name=@"equipment", DataFormat = DataFormat.Default)]
        public List<EquipmentDto> equipment
        {
            get { return _equipment; }
        }
        
        /// <summary>
        /// formation_pet (tag 5) and guard_pet (tag 15) share the PetDto type but are separate
        /// fields, so the tag is the only thing telling a reader which list a pet belongs to.
        /// </summary>
        [ProtoMember(5, Name=@"formation_pet", DataFormat = DataFormat.Default)]
        public List<PetDto> formation_pet
        {
            get { return _formation_pet; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"weapon_cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int weapon_cfg_id
        {
            get { return _weapon_cfg_id; }
            set { _weapon_cfg_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name=@"clothes_cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int clothes_cfg_id
        {
            get { return _clothes_cfg_id; }
            set { _clothes_cfg_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name=@"beast_cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int beast_cfg_id
        {
            get { return _beast_cfg_id; }
            set { _beast_cfg_id = value; }
        }
        /// <summary>
        /// For example, a beast_tongling_level of 3 is sent as key 0x48 (tag 9, varint) and value
        /// 0x03; a level of 0 is not sent and reads back as 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name=@"beast_tongling_level", DataFormat = DataFormat.TwosComplement)]
        public int beast_tongling_level
        {
            get { return _beast_tongling_level; }
            set { _beast_tongling_level = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name=@"beast_mood_level", DataFormat = DataFormat.TwosComplement)]
        public int beast_mood_level
        {
            get { return _beast_mood_level; }
            set { _beast_mood_level = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(11, IsRequired = false, Name=@"skill_node", DataFormat = DataFormat.TwosComplement)]
        public int skill_node
        {
            get { return _skill_node; }
            set { _skill_node = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(12, IsRequired = false, Name=@"totem", DataFormat = DataFormat.TwosComplement)]
        public int totem
        {
            get { return _totem; }
            set { _totem = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(13, IsRequired = false, Name=@"talent", DataFormat = DataFormat.TwosComplement)]
        public int talent
        {
            get { return _talent; }
            set { _talent = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(14, IsRequired = false, Name=@"combat_effectiveness", DataFormat = DataFormat.TwosComplement)]
        public int combat_effectiveness
        {
            get { return _combat_effectiveness; }
            set { _combat_effectiveness = value; }
        }
        /// <summary>
        /// Tag 15 still fits a one-byte key, (15 &lt;&lt; 3) | 2 = 122; tags from 16 upward need
        /// two key bytes.
        /// </summary>
        [ProtoMember(15, Name=@"guard_pet", DataFormat = DataFormat.Default)]
        public List<PetDto> guard_pet
        {
            get { return _guard_pet; }
        }
  /// <summary>
  /// Keeps fields with tags this class does not declare, creating the store only when
  /// createIfMissing is true, so they survive a read and re-write.
  /// </summary>
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
