/*
 * Six protobuf-net messages: a consume record with string identifiers and an amount, a summary
 * that holds a list of detail rows, and a date-time split into separate date and time messages.
 * Each property maps to a fixed field number, and nested types are written as length-prefixed
 * sub-messages inside their parent. Required members are always written, optional ones equal to
 * their declared default are left off the wire, and an absent optional field keeps its initializer
 * value on read. Each class keeps unrecognized wire fields in a lazily created extension store.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"ConsumeDto")]
    public class ConsumeDto : global::ProtoBuf.IExtensible
    {

        private string _consumeId;
        private string _userNumId;
        private string _gameId;
        private string _reqtime;
        private int _consumeValue;
        /// <summary>
        /// Initialized to the same empty string as its DefaultValue, so an empty value is not
        /// written and an absent field reads back as empty rather than null; the next two strings
        /// follow the same rule.
        /// </summary>
        private string _extraData = string.Empty;
        private string _gameServerZone = string.Empty;
        private string _roleId = string.Empty;
        private int _finished = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        public ConsumeDto() {}

        /// <summary>
        /// The required strings have no initializer, so on a new instance they stay null until set
        /// or read from the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"consumeId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string consumeId
        {
            get { return _consumeId; }
            set { _consumeId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userNumId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userNumId
        {
            get { return _userNumId; }
            set { _userNumId = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gameId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string gameId
        {
            get { return _gameId; }
            set { _gameId = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reqtime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reqtime
        {
            get { return _reqtime; }
            set { _reqtime = value; }
        }
        /// <summary>
        /// Field number 6, not 5: numbers, not property order, identify fields on the wire, and
        /// since no property here uses 5, a field 5 from a sender matches no member and goes to the
        /// extension store.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"consumeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int consumeValue
        {
            get { return _consumeValue; }
            set { _consumeValue = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"extraData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extraData
        {
            get { return _extraData; }
            set { _extraData = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gameServerZone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gameServerZone
        {
            get { return _gameServerZone; }
            set { _gameServerZone = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        /// <summary>
        /// Optional int with default 0: 0 is not written, and a value of 1 goes out as tag byte
        /// 0x50 (field 10, varint) followed by 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"finished", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int finished
        {
            get { return _finished; }
            set { _finished = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A protobuf-net message pairing a required id with a repeated list of GroupBuyDetailDto rows.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GroupBuyInfoDto")]
    public class GroupBuyInfoDto : global::ProtoBuf.IExtensible
    {

        private int _activity_id;
        /// <summary>
        /// Readonly and created with the instance, so the getter never returns null;
        /// deserialization adds each incoming row to this existing list instead of replacing it.
        /// </summary>
        private readonly List<GroupBuyDetailDto> _details = new List<GroupBuyDetailDto>();
        private global::ProtoBuf.IExtension extensionObject;

        public GroupBuyInfoDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }

        /// <summary>
        /// No packing is set, so each detail is written as its own length-prefixed field 2 entry,
        /// and an empty list writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"details", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GroupBuyDetailDto> details
        {
            get { return _details; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"GroupBuyDetailDto")]
    public class GroupBuyDetailDto : global::ProtoBuf.IExtensible
    {

        private int _consume_value;
        private int _num;
        private global::ProtoBuf.IExtension extensionObject;

        public GroupBuyDetailDto() {}

        /// <summary>
        /// Both members are required, so every detail row is written with both numbers even when
        /// they are 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"consume_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int consume_value
        {
            get { return _consume_value; }
            set { _consume_value = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A protobuf-net message made of a date and a time message; both are required and each is
    /// written as a nested length-prefixed message.
    /// </summary>
    [Serializable, ProtoContract(Name=@"LocalDateTimeDto")]
    public class LocalDateTimeDto : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// No initializer, so a new instance holds null for both parts until they are assigned or
        /// read.
        /// </summary>
        private LocalDateDto _local_date;
        private LocalTimeDto _local_time;
        private global::ProtoBuf.IExtension extensionObject;

        public LocalDateTimeDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"local_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LocalDateDto local_date
        {
            get { return _local_date; }
            set { _local_date = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"local_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LocalTimeDto local_time
        {
            get { return _local_time; }
            set { _local_time = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"LocalDateDto")]
    public class LocalDateDto : global::ProtoBuf.IExtensible
    {

        private int _year;
        private int _month;
        private int _day;
        private global::ProtoBuf.IExtension extensionObject;

        public LocalDateDto() {}

        /// <summary>
        /// TwosComplement stores the value as a plain varint: a value such as 2000 takes two bytes,
        /// while any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int year
        {
            get { return _year; }
            set { _year = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int month
        {
            get { return _month; }
            set { _month = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A protobuf-net message with three required ints; nothing here checks their ranges, so any
    /// int written is carried as is.
    /// </summary>
    [Serializable, ProtoContract(Name=@"LocalTimeDto")]
    public class LocalTimeDto : global::ProtoBuf.IExtensible
    {

        private int _hour;
        private int _minute;
        private int _second;
        private global::ProtoBuf.IExtension extensionObject;

        public LocalTimeDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"hour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hour
        {
            get { return _hour; }
            set { _hour = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"minute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minute
        {
            get { return _minute; }
            set { _minute = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int second
        {
            get { return _second; }
            set { _second = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
