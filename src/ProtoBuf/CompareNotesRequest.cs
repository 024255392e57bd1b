/*
 * Defines a protobuf-net message with one required int, to_player_id, as field 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompareNotesRequest")]
    public class CompareNotesRequest : global::ProtoBuf.IExtensible
    {
        private int _to_player_id;
        /// <summary>
        /// This is written on every serialisation, including 0. As a plain varint, a negative id
        /// costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"to_player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int to_player_id
        {
            get { return _to_player_id; }
            set { _to_player_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
