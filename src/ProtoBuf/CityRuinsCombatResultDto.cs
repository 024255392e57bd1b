/*
 * A protobuf-net message with a required flag and three optional members, each read and written
 * through a property bound to a fixed field number. Optional members equal to their declared
 * default are left off the wire, and fields that match no property are kept in a lazily created
 * extension store so they survive a read and re-write.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"CityRuinsCombatResultDto")]
    public class CityRuinsCombatResultDto : IExtensible
    {
        private bool _is_win;
        private int _change_key = default(int);
        private bool _should_go_down = default(bool);
        private int _left_hp_percent = default(int);
        private IExtension extensionObject;

        public CityRuinsCombatResultDto() {}

        /// <summary>
        /// Required, so the flag is written even when false; false encodes as tag byte 0x08
        /// followed by 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_win
        {
            get { return _is_win; }
            set { _is_win = value; }
        }
        /// <summary>
        /// Optional with default 0: a zero is not written and an absent field reads back as 0, so a
        /// receiver cannot tell a sent 0 from a missing value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"change_key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int change_key
        {
            get { return _change_key; }
            set { _change_key = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"should_go_down", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool should_go_down
        {
            get { return _should_go_down; }
            set { _should_go_down = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_hp_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_hp_percent
        {
            get { return _left_hp_percent; }
            set { _left_hp_percent = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
