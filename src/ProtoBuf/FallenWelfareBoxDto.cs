/*
 * A protobuf-net message with two required ints, a list of ids filled in place on read and an
 * optional int that is left off the wire when 0. Unrecognized fields are kept in a lazily created
 * extension store.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"FallenWelfareBoxDto")]
    public class FallenWelfareBoxDto : IExtensible
    {
        private int _typeid;
        private int _position;
        private readonly List<int> _player_id = new List<int>();
        private int _left_time = default(int);
        private IExtension extensionObject;

        public FallenWelfareBoxDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"typeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int typeid
        {
            get { return _typeid; }
            set { _typeid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// Field 3 has no property here, so a field 3 on the wire lands in the extension store;
        /// each id in this list is written as its own unpacked field 4 entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> player_id
        {
            get { return _player_id; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
