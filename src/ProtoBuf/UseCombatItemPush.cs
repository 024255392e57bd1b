/*
 * Defines a protobuf-net message with three required ints. These are result (field 1), position_id
 * (field 2) and item_cfg_id (field 3). All three are always serialised.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseCombatItemPush")]
    public class UseCombatItemPush : global::ProtoBuf.IExtensible
    {
        private int _result;
        /// <summary>
        /// The result here is a plain int with no enum attached. A value of 0 is still written,
        /// because the field is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _position_id;
        /// <summary>
        /// Field 2. Its number, not its position in the class, fixes where it sits in the schema.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position_id
        {
            get { return _position_id; }
            set { _position_id = value; }
        }
        private int _item_cfg_id;
        /// <summary>
        /// Field 3. It is a plain varint, so a negative value would cost ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"item_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_cfg_id
        {
            get { return _item_cfg_id; }
            set { _item_cfg_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
