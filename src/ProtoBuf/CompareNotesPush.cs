/*
 * Defines a protobuf-net message wrapping one CompareNotesPlayerDto as required field 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompareNotesPush")]
    public class CompareNotesPush : global::ProtoBuf.IExtensible
    {
        private CompareNotesPlayerDto _player;
        /// <summary>
        /// DataFormat.Default writes the nested CompareNotesPlayerDto as a length-delimited
        /// sub-message. The backing field starts null until it is assigned or deserialised.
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
