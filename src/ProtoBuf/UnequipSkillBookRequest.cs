/*
 * Request naming a pet id at field 1 and a skill book id at field 2, both required integers.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnequipSkillBookRequest")]
    public class UnequipSkillBookRequest : global::ProtoBuf.IExtensible
    {
        private int _pet_id;
        /// <summary>
        /// Required, so 0 is written as well. A pet id of 1000 takes two varint bytes after its
        /// tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }
        private int _skill_book_id;
        /// <summary>
        /// The distinct tag 2 keeps the book id from being read as a pet id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_book_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_book_id
        {
            get { return _skill_book_id; }
            set { _skill_book_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
