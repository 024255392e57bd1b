/*
 * A protobuf-net message with two required ints and three optional ints. The optional ones start
 * at 0, matching their DefaultValue, so a 0 is left off the wire and an absent field reads back as
 * 0. Unrecognized wire fields go to a lazily created extension store.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"FashionDto")]
    public class FashionDto : IExtensible
    {
        private int _fashion_id;
        private int _fashion_cfg;
        private int _use_state = default(int);
        private int _expiration_time = default(int);
        private int _expiration_type = default(int);
        private IExtension extensionObject;

        public FashionDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fashion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fashion_id
        {
            get { return _fashion_id; }
            set { _fashion_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fashion_cfg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fashion_cfg
        {
            get { return _fashion_cfg; }
            set { _fashion_cfg = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"use_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int use_state
        {
            get { return _use_state; }
            set { _use_state = value; }
        }
        /// <summary>
        /// Because 0 is both the default and the value of a missing field, a receiver sees no
        /// difference between a time sent as 0 and one never sent; the fields on either side behave
        /// the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"expiration_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int expiration_time
        {
            get { return _expiration_time; }
            set { _expiration_time = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"expiration_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int expiration_type
        {
            get { return _expiration_type; }
            set { _expiration_type = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
