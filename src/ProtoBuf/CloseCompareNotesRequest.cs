/*
 * Defines a protobuf-net message with one required bool, is_refused, as field 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CloseCompareNotesRequest")]
    public class CloseCompareNotesRequest : global::ProtoBuf.IExtensible
    {
        private bool _is_refused;
        /// <summary>
        /// Required, so false is written as field 1 with value 0 instead of being dropped. A reader
        /// always gets an explicit value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_refused", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_refused
        {
            get { return _is_refused; }
            set { _is_refused = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
