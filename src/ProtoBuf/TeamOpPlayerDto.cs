/*
 * Describes a player as a protobuf message with four required identity fields and two optional
 * appearance ids. weapon_cfg_id and clothes_cfg_id are dropped from the output when 0, so a
 * receiver cannot tell an explicit 0 from an absent field. Unknown tags are preserved through the
 * extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"TeamOpPlayerDto")]
  public class TeamOpPlayerDto : IExtensible
  {
    private int _id;
    private int _profession;
    private int _level;
    /// <summary>
    /// Unlike the name in ChatPlayerDto, this string has no empty-string initializer and stays null
    /// until it is assigned.
    /// </summary>
    private string _name;
    private int _weapon_cfg_id = default(int);
    private int _clothes_cfg_id = default(int);
    private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"profession", DataFormat = DataFormat.TwosComplement)]
        public int profession
        {
            get { return _profession; }
            set { _profession = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// For example, a weapon_cfg_id of 1001 becomes key 0x28 plus varint bytes 0xE9 0x07, 3
        /// bytes in total; at 0 nothing is written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"weapon_cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int weapon_cfg_id
        {
            get { return _weapon_cfg_id; }
            set { _weapon_cfg_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"clothes_cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int clothes_cfg_id
        {
            get { return _clothes_cfg_id; }
            set { _clothes_cfg_id = value; }
        }
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
