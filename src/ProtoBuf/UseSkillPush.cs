/*
 * Defines a protobuf-net message with two required ints: position_id as field 1 and skill_id as
 * field 2.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseSkillPush")]
    public class UseSkillPush : global::ProtoBuf.IExtensible
    {
        private int _position_id;
        /// <summary>
        /// Always written, even 0, as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position_id
        {
            get { return _position_id; }
            set { _position_id = value; }
        }
        private int _skill_id;
        /// <summary>
        /// Field 2. Changing this number would make peers read skill_id as an unknown field, kept
        /// only in the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
