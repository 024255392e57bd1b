/*
 * Defines a protobuf-net message holding a single required int, claim_day, as field 1, plus an
 * unknown-field store.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClaimCumulativeLoginRewardRequest")]
    public class ClaimCumulativeLoginRewardRequest : global::ProtoBuf.IExtensible
    {
        private int _claim_day;
        /// <summary>
        /// This is always serialised, so a claim_day of 0 still appears on the wire. Renumbering
        /// field 1 would stop old and new peers from matching the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"claim_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int claim_day
        {
            get { return _claim_day; }
            set { _claim_day = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
