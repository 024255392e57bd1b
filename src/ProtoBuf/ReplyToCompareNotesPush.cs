/*
 * Defines a protobuf-net message wrapping one required CompareNotesPlayerDto as field 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyToCompareNotesPush")]
    public class ReplyToCompareNotesPush : global::ProtoBuf.IExtensible
    {
        private CompareNotesPlayerDto _player;
        /// <summary>
        /// Serialised as a nested length-delimited message. The reference stays null until assigned
        /// or deserialised.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CompareNotesPlayerDto player
        {
            get { return _player; }
            set { _player = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
