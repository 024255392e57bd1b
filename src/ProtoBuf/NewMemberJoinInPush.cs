/*
 * Push message carrying one required nested TeamOpPlayerDto, member, at protobuf field 1.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewMemberJoinInPush")]
    public class NewMemberJoinInPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null until assigned. When set, protobuf-net writes the tag, then the byte length of the
        /// nested message, then its fields.
        /// </summary>
        private TeamOpPlayerDto _member;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamOpPlayerDto member
        {
            get { return _member; }
            set { _member = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
