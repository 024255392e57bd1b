/*
 * A protobuf-net message with a nested GuildBasicInfoDto, written as a length-prefixed
 * sub-message, followed by four required ints. Every field is required, so each is written on
 * serialize even when 0. Unrecognized wire fields are kept in a lazily created extension store.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"NotFinishedGuildDto")]
    public class NotFinishedGuildDto : IExtensible
    {
        /// <summary>
        /// No initializer, so this stays null on a new instance until assigned or read from field
        /// 1.
        /// </summary>
        private GuildBasicInfoDto _basic_info;
        private int _count_down_time;
        private int _required_respond;
        private int _received_respond;
        private int _required_gold;
        private IExtension extensionObject;

        public NotFinishedGuildDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"basic_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GuildBasicInfoDto basic_info
        {
            get { return _basic_info; }
            set { _basic_info = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count_down_time
        {
            get { return _count_down_time; }
            set { _count_down_time = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"required_respond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int required_respond
        {
            get { return _required_respond; }
            set { _required_respond = value; }
        }
        /// <summary>
        /// The received and required counts are independent fields; no code here compares them or
        /// keeps one within the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"received_respond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int received_respond
        {
            get { return _received_respond; }
            set { _received_respond = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"required_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int required_gold
        {
            get { return _required_gold; }
            set { _required_gold = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
