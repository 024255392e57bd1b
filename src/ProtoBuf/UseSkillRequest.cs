/*
 * Defines a protobuf-net message with two required ints, position_id and skill_id, and one
 * optional int, main_target_position. The optional field is left off the wire whenever it equals
 * 0.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseSkillRequest")]
    public class UseSkillRequest : global::ProtoBuf.IExtensible
    {
        private int _position_id;
        /// <summary>
        /// Required field 1, serialised even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position_id
        {
            get { return _position_id; }
            set { _position_id = value; }
        }
        private int _skill_id;
        /// <summary>
        /// Required field 2, plain varint. A negative skill_id would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }
        private int _main_target_position = default(int);
        /// <summary>
        /// Optional with DefaultValue 0, so a target of 0 is never written, and a reader that sees
        /// no field 3 gets 0. Example: target 4 sends field 3 = 4, while target 0 sends nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"main_target_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int main_target_position
        {
            get { return _main_target_position; }
            set { _main_target_position = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
