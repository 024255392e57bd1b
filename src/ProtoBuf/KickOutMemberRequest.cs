/*
 * Request carrying the integer id of one team member as the required protobuf field 1, member_id.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KickOutMemberRequest")]
    public class KickOutMemberRequest : global::ProtoBuf.IExtensible
    {
        private int _member_id;
        /// <summary>
        /// Encoded as a varint. An id of 5 takes one byte after the tag byte, and a negative id
        /// would take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
