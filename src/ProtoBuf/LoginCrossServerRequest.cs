/*
 * Defines a protobuf-net message with one required int, server_id, as field 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginCrossServerRequest")]
    public class LoginCrossServerRequest : global::ProtoBuf.IExtensible
    {
        private int _server_id;
        /// <summary>
        /// Always serialised, so server_id 0 is sent explicitly. Changing the field number would
        /// break compatibility with peers using the same schema.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
