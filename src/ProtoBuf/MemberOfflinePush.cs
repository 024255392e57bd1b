/*
 * Push message naming a player as the required nested field 1 and an optional new_leader as field
 * 2, both of type TeamOpPlayerDto.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MemberOfflinePush")]
    public class MemberOfflinePush : global::ProtoBuf.IExtensible
    {
        private TeamOpPlayerDto _player;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamOpPlayerDto player
        {
            get { return _player; }
            set { _player = value; }
        }
        /// <summary>
        /// Optional with a default of null. protobuf-net writes field 2 only when a new leader is
        /// set, and a reader that sees no field 2 leaves new_leader null. A null value therefore
        /// means the message named no new leader.
        /// </summary>
        private TeamOpPlayerDto _new_leader = default(TeamOpPlayerDto);
        [global::System.ComponentModel.DefaultValue(default(TeamOpPlayerDto))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamOpPlayerDto new_leader
        {
            get { return _new_leader; }
            set { _new_leader = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
