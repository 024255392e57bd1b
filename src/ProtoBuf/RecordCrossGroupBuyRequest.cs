/*
 * Defines a protobuf-net message with two required ints: player_id as field 1 and add_rmb as field
 * 2.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecordCrossGroupBuyRequest")]
    public class RecordCrossGroupBuyRequest : global::ProtoBuf.IExtensible
    {
        private int _player_id;
        /// <summary>
        /// Always written, even when 0. Field 1 is the wire identity, so the property can be
        /// renamed freely but not renumbered.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private int _add_rmb;
        /// <summary>
        /// Plain varint encoding, so a small positive add_rmb such as 30 fits in one byte, while
        /// any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"add_rmb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_rmb
        {
            get { return _add_rmb; }
            set { _add_rmb = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
