/*
 * A protobuf-net message with a required flag, a list of ints and three optional values that are
 * left off the wire when they equal their defaults. The list is created with the instance and
 * filled in place on read, and unrecognized fields go to a lazily created extension store.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"EternalCombatResultDto")]
    public class EternalCombatResultDto : IExtensible
    {
        private bool _is_Win;
        private int _physical_power = default(int);
        /// <summary>
        /// Readonly so the property can expose it without a setter; callers change its contents,
        /// not the reference.
        /// </summary>
        private readonly List<int> _stars = new List<int>();
        private bool _is_limit_reward = default(bool);
        private int _max_floor = default(int);
        private IExtension extensionObject;

        public EternalCombatResultDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_Win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_Win
        {
            get { return _is_Win; }
            set { _is_Win = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"physical_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int physical_power
        {
            get { return _physical_power; }
            set { _physical_power = value; }
        }
        /// <summary>
        /// Unpacked repeated ints: a list of 3 and 1 is written as two separate field 3 entries,
        /// 0x18 0x03 then 0x18 0x01, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> stars
        {
            get { return _stars; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_limit_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_limit_reward
        {
            get { return _is_limit_reward; }
            set { _is_limit_reward = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int max_floor
        {
            get { return _max_floor; }
            set { _max_floor = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
