/*
 * Defines a protobuf-net message with a required int, position_id (field 1), and a required bool,
 * is_ready (field 2).
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncEventAttackStatePush")]
    public class SyncEventAttackStatePush : global::ProtoBuf.IExtensible
    {
        private int _position_id;
        /// <summary>
        /// Always serialised, so position 0 is sent explicitly rather than omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position_id
        {
            get { return _position_id; }
            set { _position_id = value; }
        }
        private bool _is_ready;
        /// <summary>
        /// Varint 0 or 1. It is required, so is_ready = false still appears on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"is_ready", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_ready
        {
            get { return _is_ready; }
            set { _is_ready = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
