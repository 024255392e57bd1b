/*
 * Defines a protobuf-net message carrying one required GroupBuyInfoDto as field 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginCrossServerResponse")]
    public class LoginCrossServerResponse : global::ProtoBuf.IExtensible
    {
        private GroupBuyInfoDto _group_buy;
        /// <summary>
        /// The nested GroupBuyInfoDto is encoded as a length-delimited sub-message. The backing
        /// field holds null until it is set or read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"group_buy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GroupBuyInfoDto group_buy
        {
            get { return _group_buy; }
            set { _group_buy = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
