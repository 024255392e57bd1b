/*
 * A protobuf-net message pairing a configuration id with a count; both are required, so each is
 * written even when 0, and unrecognized wire fields go to a lazily created extension store.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"DropDto")]
    public class DropDto : IExtensible
    {
        private int _cfg_id;
        private int _count;
        private IExtension extensionObject;

        public DropDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
