/*
 * Request with one string field, new_tag, at protobuf tag 1. protobuf-net serializes it through
 * its attributes, with no custom code.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeTeamTagRequest")]
    public class ChangeTeamTagRequest : global::ProtoBuf.IExtensible
    {
        private string _new_tag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"new_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string new_tag
        {
            get { return _new_tag; }
            set { _new_tag = value; }
        }
        /// <summary>
        /// Lazily created store for unknown fields. It stays null until protobuf-net reads a field
        /// it cannot map, or is asked to create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
