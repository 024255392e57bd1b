/*
 * Holds the publicly visible state of a player as a protobuf message, embedded by OtherPlayerDto
 * and OtherPlayerInfoDto as their public_info. Seven required members cover identity, level and x,
 * y, z position; the rest are optional and skipped when they match their defaults of 0, false, ""
 * or null. Three nested messages (spouse, glamour, transformation) are attached only when
 * non-null, and titleIds is a repeated integer list. Tags 10 and 19 are not declared, so data
 * arriving under them lands in the extension object along with any other unknown tags.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"PublicPlayerInfo")]
  public class PublicPlayerInfo : IExtensible
  {
    private int _id;
    private string _name;
    private int _profession;
    private int _level;
    private float _x;
    private float _y;
    private float _z;
    private int _auxiliary_pet_cfg = default(int);
    private int _wing_cfg = default(int);
    /// <summary>
    /// Starts as string.Empty to match DefaultValue("") on guild_name, so an unset guild name is
    /// not written and reads back as empty; guild_title below works the same way.
    /// </summary>
    private string _guild_name = string.Empty;
    private int _guild_id = default(int);
    private int _guild_position = default(int);
    private int _guild_statue = default(int);
    /// <summary>
    /// Without IsPacked, protobuf-net writes each id as its own tag-15 field: key byte 0x78 ((15
    /// &lt;&lt; 3) | 0) plus the varint, so three ids below 128 cost 6 bytes.
    /// </summary>
    private readonly List<int> _titleIds = new List<int>();
    private int _mount_cfg_id = default(int);
    private bool _is_ride_mount = default(bool);
    private MarryPlayerDto _spouse_info = null;
    private GlamourInfoDto _glamour_info = null;
    private TransFormationDto _transfer_info = null;
    private string _guild_title = string.Empty;
    /// <summary>
    /// No initializer is needed because DefaultValue(0) matches the int default, so a missing tag
    /// 23 reads back as 0.
    /// </summary>
    private int _guild_title_index;
    private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"profession", DataFormat = DataFormat.TwosComplement)]
        public int profession
        {
            get { return _profession; }
            set { _profession = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Required floats are always written, so the position costs 15 bytes per message (three
        /// one-byte keys, 45, 53 and 61, plus three 4-byte values) even at the origin.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"x", DataFormat = DataFormat.FixedSize)]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"y", DataFormat = DataFormat.FixedSize)]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }
        [ProtoMember(7, IsRequired = true, Name=@"z", DataFormat = DataFormat.FixedSize)]
        public float z
        {
            get { return _z; }
            set { _z = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name=@"auxiliary_pet_cfg", DataFormat = DataFormat.TwosComplement)]
        public int auxiliary_pet_cfg
        {
            get { return _auxiliary_pet_cfg; }
            set { _auxiliary_pet_cfg = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name=@"wing_cfg", DataFormat = DataFormat.TwosComplement)]
        public int wing_cfg
        {
            get { return _wing_cfg; }
            set { _wing_cfg = value; }
        }
        /// <summary>
        /// Tag 11 is declared before tag 12 although the backing fields run the other way; only the
        /// tag numbers matter on the wire.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(11, IsRequired = false, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
        public int guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(12, IsRequired = false, Name=@"guild_name", DataFormat = DataFormat.Default)]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(13, IsRequired = false, Name=@"guild_position", DataFormat = DataFormat.TwosComplement)]
        public int guild_position
        {
            get { return _guild_position; }
            set { _guild_position = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(14, IsRequired = false, Name=@"guild_statue", DataFormat = DataFormat.TwosComplement)]
        public int guild_statue
        {
            get { return _guild_statue; }
            set { _guild_statue = value; }
        }
        [ProtoMember(15, Name=@"titleIds", DataFormat = DataFormat.TwosComplement)]
        public List<int> titleIds
        {
            get { return _titleIds; }
        }
        /// <summary>
        /// From tag 16 on, keys need two bytes because 16 &lt;&lt; 3 = 128 no longer fits one
        /// varint byte; for example, mount_cfg_id 5 costs 3 bytes: 0x80 0x01 0x05.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(16, IsRequired = false, Name=@"mount_cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int mount_cfg_id
        {
            get { return _mount_cfg_id; }
            set { _mount_cfg_id = value; }
        }
        /// <summary>
        /// false is omitted; true is written as the two key bytes plus a single 0x01 value byte.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [ProtoMember(17, IsRequired = false, Name=@"is_ride_mount", DataFormat = DataFormat.Default)]
        public bool is_ride_mount
        {
            get { return _is_ride_mount; }
            set { _is_ride_mount = value; }
        }
        /// <summary>
        /// Null is the default, so the nested spouse message is sent only when assigned, and a
        /// receiver sees null when the sender left it unset.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(18, IsRequired = false, Name=@"spouse_info", DataFormat = DataFormat.Default)]
        public MarryPlayerDto spouse_info
        {
            get { return _spouse_info; }
            set { _spouse_info = value; }
        }
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(20, IsRequired = false, Name=@"glamour_info", DataFormat = DataFormat.Default)]
        public GlamourInfoDto glamour_info
        {
            get { return _glamour_info; }
            set { _glamour_info = value; }
        }
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(21, IsRequired = false, Name=@"transfer_info", DataFormat = DataFormat.Default)]
        public TransFormationDto transfer_info
        {
            get { return _transfer_info; }
            set { _transfer_info = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(22, IsRequired = false, Name=@"guild_title", DataFormat = DataFormat.Default)]
        public string guild_title
        {
            get { return _guild_title; }
            set { _guild_title = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(23, IsRequired = false, Name=@"guild_title_index", DataFormat = DataFormat.TwosComplement)]
        public int guild_title_index
        {
            get { return _guild_title_index; }
            set { _guild_title_index = value; }
        }
  /// <summary>
  /// Stores unknown tags, including any sent as 10 or 19, for round-tripping; createIfMissing
  /// decides whether an empty store is created on demand.
  /// </summary>
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
