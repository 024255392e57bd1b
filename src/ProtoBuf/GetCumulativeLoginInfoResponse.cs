/*
 * Defines a protobuf-net message with a required int, current_day (field 1), and a repeated int
 * list, claimed_day (field 2).
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCumulativeLoginInfoResponse")]
    public class GetCumulativeLoginInfoResponse : global::ProtoBuf.IExtensible
    {
        private int _current_day;
        /// <summary>
        /// Always written, even when current_day is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"current_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int current_day
        {
            get { return _current_day; }
            set { _current_day = value; }
        }

        /// <summary>
        /// The list is readonly and exposed only through a getter, so protobuf-net adds decoded
        /// items to this existing list. No IsPacked is set, so each element gets its own field-2
        /// tag. Example: days 1 and 3 produce two separate field-2 entries. An empty list writes
        /// nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _claimed_day = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"claimed_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> claimed_day
        {
            get { return _claimed_day; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
