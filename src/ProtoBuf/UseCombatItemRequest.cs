/*
 * Defines a protobuf-net message with three required ints. These are position_id (field 1),
 * item_cfg_id (field 2) and main_target_position (field 3).
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseCombatItemRequest")]
    public class UseCombatItemRequest : global::ProtoBuf.IExtensible
    {
        private int _position_id;
        /// <summary>
        /// Always written, including 0. Renumbering field 1 would break older peers decoding this
        /// message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position_id
        {
            get { return _position_id; }
            set { _position_id = value; }
        }
        private int _item_cfg_id;
        /// <summary>
        /// Varint-encoded field 2. A value such as 100 takes one byte, and 300 takes two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_cfg_id
        {
            get { return _item_cfg_id; }
            set { _item_cfg_id = value; }
        }
        private int _main_target_position;
        /// <summary>
        /// Here main_target_position is required, so 0 is sent explicitly. The same-named field in
        /// UseSkillRequest is optional and omitted at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"main_target_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
