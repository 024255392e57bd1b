/*
 * Push message pairing a required new_leader_id at field 1 with a repeated list of member ids at
 * field 2.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherTeamLeaderChangedPush")]
    public class OtherTeamLeaderChangedPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declared before field 1, but protobuf-net orders output by tag number, so field 1 is
        /// written first. Without IsPacked, each id is written with its own tag, so the ids 3 and 7
        /// become two separate field-2 entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _member_id = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> member_id
        {
            get { return _member_id; }
        }

        private int _new_leader_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"new_leader_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int new_leader_id
        {
            get { return _new_leader_id; }
            set { _new_leader_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
