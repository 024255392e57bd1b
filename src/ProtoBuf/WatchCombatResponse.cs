/*
 * Defines a protobuf-net message with one required bool, watch_success, as field 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WatchCombatResponse")]
    public class WatchCombatResponse : global::ProtoBuf.IExtensible
    {
        private bool _watch_success;
        /// <summary>
        /// Sent as varint 0 or 1. It is required, so false is written rather than left for the
        /// reader to assume.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"watch_success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool watch_success
        {
            get { return _watch_success; }
            set { _watch_success = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
