/*
 * Push message naming a kicked-out player as a nested TeamOpPlayerDto at field 1, with a required
 * is_dismissed flag at field 2.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KickOutMemberPush")]
    public class KickOutMemberPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts null until a player is assigned.
        /// </summary>
        private TeamOpPlayerDto _kicked_out;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"kicked_out", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamOpPlayerDto kicked_out
        {
            get { return _kicked_out; }
            set { _kicked_out = value; }
        }
        private bool _is_dismissed;
        /// <summary>
        /// Required, so false is written as well as true. The receiver gets field 2 from this
        /// sender instead of falling back to a default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"is_dismissed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_dismissed
        {
            get { return _is_dismissed; }
            set { _is_dismissed = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
