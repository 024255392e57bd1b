/*
 * A protobuf-net message in which the player id and added score are required, while the two totals
 * are optional and left off the wire when 0. Unrecognized fields are kept in a lazily created
 * extension store.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"FriendRelationScoreDto")]
    public class FriendRelationScoreDto : IExtensible
    {
        private int _player_id;
        private int _add_score;
        private int _today_get = default(int);
        private int _total_get = default(int);
        private IExtension extensionObject;

        public FriendRelationScoreDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"add_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_score
        {
            get { return _add_score; }
            set { _add_score = value; }
        }
        /// <summary>
        /// With default 0 and IsRequired false, a value of 0 is not written; a value of 5 goes out
        /// as 0x18 0x05 under field 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"today_get", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int today_get
        {
            get { return _today_get; }
            set { _today_get = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total_get", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int total_get
        {
            get { return _total_get; }
            set { _total_get = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
