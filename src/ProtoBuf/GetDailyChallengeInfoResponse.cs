/*
 * Defines a protobuf-net message whose only field is a repeated list of DailyChallengeDto
 * sub-messages, field 2 being absent.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetDailyChallengeInfoResponse")]
    public class GetDailyChallengeInfoResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each DailyChallengeDto is written as its own length-delimited field-1 entry. On read,
        /// the entries are appended to this readonly list. With zero challenges the field is simply
        /// absent, and the list stays empty, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DailyChallengeDto> _daily_challenge = new global::System.Collections.Generic.List<DailyChallengeDto>();
        [global::ProtoBuf.ProtoMember(1, Name=@"daily_challenge", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DailyChallengeDto> daily_challenge
        {
            get { return _daily_challenge; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
