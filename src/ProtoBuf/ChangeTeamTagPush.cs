/*
 * Message with a single string, new_tag, sent as protobuf field 1 and mapped by protobuf-net
 * through its attributes alone.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeTeamTagPush")]
    public class ChangeTeamTagPush : global::ProtoBuf.IExtensible
    {
        private string _new_tag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"new_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string new_tag
        {
            get { return _new_tag; }
            set { _new_tag = value; }
        }
        /// <summary>
        /// Holds fields from the wire that match no member, so they survive a read and re-write.
        /// Extensible.GetExtensionObject creates it only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
