/*
 * Push message carrying two required integer ids: player_id at field 1 and leader_id at field 2.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherTeamMemberJoinPush")]
    public class OtherTeamMemberJoinPush : global::ProtoBuf.IExtensible
    {
        private int _player_id;
        /// <summary>
        /// Both ids are varints. Since each is required, a value of 0 is still written rather than
        /// skipped as a default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private int _leader_id;
        /// <summary>
        /// Tag 2 keeps this id apart from player_id on the wire, whatever order the properties are
        /// set in.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leader_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_id
        {
            get { return _leader_id; }
            set { _leader_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
