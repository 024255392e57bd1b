/*
 * Request pairing a pet id with a skill book id, both required. An optional replace_slot at field
 * 3 defaults to 0.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipSkillBookRequest")]
    public class EquipSkillBookRequest : global::ProtoBuf.IExtensible
    {
        private int _pet_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }
        private int _skill_book_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_book_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_book_id
        {
            get { return _skill_book_id; }
            set { _skill_book_id = value; }
        }
        /// <summary>
        /// The field is optional with DefaultValue 0, so protobuf-net omits it when the value is 0,
        /// and a reader that finds no field 3 keeps 0. A receiver therefore cannot tell an explicit
        /// 0 from an absent slot.
        /// </summary>
        private int _replace_slot = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"replace_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int replace_slot
        {
            get { return _replace_slot; }
            set { _replace_slot = value; }
        }
        /// <summary>
        /// Carries unrecognized fields along when the message is read and written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
