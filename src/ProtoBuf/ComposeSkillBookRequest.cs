/*
 * Request naming two skill books by integer id, sent as the required protobuf fields 1 and 2.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ComposeSkillBookRequest")]
    public class ComposeSkillBookRequest : global::ProtoBuf.IExtensible
    {
        private int _skill_book_id_1;
        /// <summary>
        /// Varint encoding. An id of 300 takes two bytes after the one-byte tag, since each byte
        /// holds seven bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skill_book_id_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_book_id_1
        {
            get { return _skill_book_id_1; }
            set { _skill_book_id_1 = value; }
        }
        private int _skill_book_id_2;
        /// <summary>
        /// Field 2 has its own tag, so swapping the two ids on the sender changes which id the
        /// receiver sees in each property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_book_id_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_book_id_2
        {
            get { return _skill_book_id_2; }
            set { _skill_book_id_2 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
