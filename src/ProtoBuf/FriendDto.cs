/*
 * A protobuf-net message with four required members and six optional ones, serialized by field
 * number. Optional ints and flags equal to their default of 0 or false are left off the wire, so
 * those fields add no bytes when unset. Required members are written every time, even as 0.
 * Unrecognized wire fields are kept in a lazily created extension store.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"FriendDto")]
    public class FriendDto : IExtensible
    {
        private int _player_id;
        /// <summary>
        /// The only string member, with no initializer, so it is null on a new instance until
        /// assigned or read.
        /// </summary>
        private string _name;
        private int _profession;
        private int _level = default(int);
        /// <summary>
        /// Both flags are optional with default false: only a true value is written, as tag byte
        /// 0x28 or 0x30 followed by 0x01.
        /// </summary>
        private bool _online = default(bool);
        private bool _two_way_friends = default(bool);
        private int _clothes_cfg_id;
        private int _guild_id = default(int);
        private int _relation = default(int);
        private int _operate_time = default(int);
        private IExtension extensionObject;

        public FriendDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int profession
        {
            get { return _profession; }
            set { _profession = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool online
        {
            get { return _online; }
            set { _online = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"two_way_friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool two_way_friends
        {
            get { return _two_way_friends; }
            set { _two_way_friends = value; }
        }
        /// <summary>
        /// Required although it sits among optional fields, so unlike its neighbours it is written
        /// even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"clothes_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int clothes_cfg_id
        {
            get { return _clothes_cfg_id; }
            set { _clothes_cfg_id = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"relation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int relation
        {
            get { return _relation; }
            set { _relation = value; }
        }
        /// <summary>
        /// Optional int sent as a varint: a value such as 300 encodes as 0x50 0xAC 0x02 under field
        /// 10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"operate_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int operate_time
        {
            get { return _operate_time; }
            set { _operate_time = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
