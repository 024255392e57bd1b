/*
 * Defines a protobuf-net message whose single required field, result, uses a nested six-member
 * Result enum. The enum numbers its members 1 through 6.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyToCompareNotesResponse")]
    public class ReplyToCompareNotesResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// ProtoEnum pins each member name to its numeric value. Reordering members leaves the wire
        /// format unchanged, but changing a Value breaks compatibility. Example: OFFLINE is always
        /// sent as 3.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public enum Result
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
            OK = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=2)]
            FAILED = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"OFFLINE", Value=3)]
            OFFLINE = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"EXPIRED", Value=4)]
            EXPIRED = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"EXPLORING", Value=5)]
            EXPLORING = 5,
            [global::ProtoBuf.ProtoEnum(Name=@"COMBATTING", Value=6)]
            COMBATTING = 6
        }
    
        /// <summary>
        /// The enum is encoded by its numeric value. A freshly constructed instance holds 0, which
        /// matches none of the listed members, until result is assigned.
        /// </summary>
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
