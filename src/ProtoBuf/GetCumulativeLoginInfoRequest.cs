/*
 * Defines an empty protobuf-net message. Only the extension object, created on demand, can hold
 * data.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCumulativeLoginInfoRequest")]
    public class GetCumulativeLoginInfoRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
