/*
 * Defines a protobuf-net message with a required int, player_id (field 1), and a required bool,
 * agreed (field 2).
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyToCompareNotesRequest")]
    public class ReplyToCompareNotesRequest : global::ProtoBuf.IExtensible
    {
        private int _player_id;
        /// <summary>
        /// Always written, including 0, as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private bool _agreed;
        /// <summary>
        /// The bool travels as varint 0 or 1. Being required, agreed = false is still sent
        /// explicitly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"agreed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool agreed
        {
            get { return _agreed; }
            set { _agreed = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
