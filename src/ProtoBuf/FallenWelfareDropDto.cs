/*
 * A protobuf-net message with three required ints, so all three are written on every serialize
 * even when 0, each as a varint after its field tag.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"FallenWelfareDropDto")]
    public class FallenWelfareDropDto : IExtensible
    {
        private int _typeid;
        private int _num;
        private int _everynum;
        private IExtension extensionObject;

        public FallenWelfareDropDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"typeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int typeid
        {
            get { return _typeid; }
            set { _typeid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// Field 3 as a varint has the tag byte 0x18, so a value of 5 goes out as 0x18 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"everynum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int everynum
        {
            get { return _everynum; }
            set { _everynum = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
