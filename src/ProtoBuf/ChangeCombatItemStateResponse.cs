/*
 * Defines a protobuf-net message carrying item_cfg_id (field 1) and is_common (field 2), both
 * always written.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeCombatItemStateResponse")]
    public class ChangeCombatItemStateResponse : global::ProtoBuf.IExtensible
    {
        private int _item_cfg_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_cfg_id
        {
            get { return _item_cfg_id; }
            set { _item_cfg_id = value; }
        }
        private bool _is_common;
        /// <summary>
        /// The bool is sent as a varint 0 or 1. Because the field is required, false is still
        /// written rather than omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"is_common", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_common
        {
            get { return _is_common; }
            set { _is_common = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This implements IExtensible explicitly. Extensible.GetExtensionObject builds the backing
        /// object only when it is null and createIfMissing is true. The serializer parks
        /// unrecognised fields there and writes them back out again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
