/*
 * Response holding one required integer, equipped_slot, at protobuf field 1.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipSkillBookResponse")]
    public class EquipSkillBookResponse : global::ProtoBuf.IExtensible
    {
        private int _equipped_slot;
        /// <summary>
        /// IsRequired bypasses the default-value skip, so a slot of 0 is written by this sender
        /// instead of being left out. Any slot up to 127 fits in one varint byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equipped_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equipped_slot
        {
            get { return _equipped_slot; }
            set { _equipped_slot = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
