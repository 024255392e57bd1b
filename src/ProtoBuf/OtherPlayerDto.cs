/*
 * Describes another player as a protobuf message: a required nested PublicPlayerInfo and state,
 * followed by eight optional integers. protobuf-net emits each optional integer only when it is
 * nonzero, so a typical record can shrink to little more than the two required fields, and readers
 * see 0 for anything absent. Tags this class does not declare are retained in the extension
 * object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"OtherPlayerDto")]
  public class OtherPlayerDto : IExtensible
  {
    private PublicPlayerInfo _public_info;
    private PlayerState _state;
    private int _leader_id = default(int);
    private int _weapon_cfg_id = default(int);
    private int _clothes_cfg_id = default(int);
    private int _key_num = default(int);
    private int _respawn_id = default(int);
    private int _left_hp_percent = default(int);
    private int _left_flower_cfg_id = default(int);
    private int _left_flower_time = default(int);
    private IExtension extensionObject;

        /// <summary>
        /// Written as an embedded message: key 0x0A (tag 1, wire type 2), then the byte length of
        /// the nested PublicPlayerInfo, then its own fields.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"public_info", DataFormat = DataFormat.Default)]
        public PublicPlayerInfo public_info
        {
            get { return _public_info; }
            set { _public_info = value; }
        }
        /// <summary>
        /// The enum travels as its numeric value encoded as a varint under tag 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        public PlayerState state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// This and every member up to tag 10 follow the same pattern: DefaultValue(0) with
        /// IsRequired = false makes protobuf-net skip the field when it is 0, so a receiver cannot
        /// tell an explicit 0 from a field that was never sent.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"leader_id", DataFormat = DataFormat.TwosComplement)]
        public int leader_id
        {
            get { return _leader_id; }
            set { _leader_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"weapon_cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int weapon_cfg_id
        {
            get { return _weapon_cfg_id; }
            set { _weapon_cfg_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"clothes_cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int clothes_cfg_id
        {
            get { return _clothes_cfg_id; }
            set { _clothes_cfg_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"key_num", DataFormat = DataFormat.TwosComplement)]
        public int key_num
        {
            get { return _key_num; }
            set { _key_num = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name=@"respawn_id", DataFormat = DataFormat.TwosComplement)]
        public int respawn_id
        {
            get { return _respawn_id; }
            set { _respawn_id = value; }
        }
        /// <summary>
        /// For example, a left_hp_percent of 55 is written as key 0x40 (tag 8, varint) and one
        /// value byte 0x37, 2 bytes in total; at 0 nothing is written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name=@"left_hp_percent", DataFormat = DataFormat.TwosComplement)]
        public int left_hp_percent
        {
            get { return _left_hp_percent; }
            set { _left_hp_percent = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name=@"left_flower_cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int left_flower_cfg_id
        {
            get { return _left_flower_cfg_id; }
            set { _left_flower_cfg_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name=@"left_flower_time", DataFormat = DataFormat.TwosComplement)]
        public int left_flower_time
        {
            get { return _left_flower_time; }
            set { _left_flower_time = value; }
        }
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
