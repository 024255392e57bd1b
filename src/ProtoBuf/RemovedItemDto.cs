/*
 * Carries a removed item as a protobuf-net message with two required signed ints, item_id as field
 * 1 and cfg_id as field 2, each encoded as a plain varint, so a negative value takes ten bytes.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"RemovedItemDto")]
    public class RemovedItemDto : IExtensible
    {
        private int _item_id;
        private int _cfg_id;
        private IExtension extensionObject;
        public RemovedItemDto() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Peers match values by field number, not property name, so renumbering breaks wire
        /// compatibility.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name=@"cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }
    }
}
