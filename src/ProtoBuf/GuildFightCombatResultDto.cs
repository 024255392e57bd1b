/*
 * A protobuf-net message whose four fields are all required, so the flag and the three counts are
 * written on every serialize, even as false or 0. Unrecognized wire fields are kept in a lazily
 * created extension store.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"GuildFightCombatResultDto")]
    public class GuildFightCombatResultDto : IExtensible
    {
        private bool _is_Win;
        private int _sys_token_num;
        private int _buy_token_num;
        private int _score;
        private IExtension extensionObject;

        public GuildFightCombatResultDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_Win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_Win
        {
            get { return _is_Win; }
            set { _is_Win = value; }
        }
        /// <summary>
        /// Each count is a plain varint, so a negative value would take ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sys_token_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sys_token_num
        {
            get { return _sys_token_num; }
            set { _sys_token_num = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"buy_token_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buy_token_num
        {
            get { return _buy_token_num; }
            set { _buy_token_num = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
