/*
 * Request giving an applicant's integer id at field 1 and a required agreed flag at field 2.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyToTeamApplicationRequest")]
    public class ReplyToTeamApplicationRequest : global::ProtoBuf.IExtensible
    {
        private int _applicant_id;
        /// <summary>
        /// Varint encoded, so any negative id would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"applicant_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int applicant_id
        {
            get { return _applicant_id; }
            set { _applicant_id = value; }
        }
        private bool _agreed;
        /// <summary>
        /// Required, so false travels on the wire as 0 rather than being dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"agreed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool agreed
        {
            get { return _agreed; }
            set { _agreed = value; }
        }
        /// <summary>
        /// Keeps unrecognized fields read alongside these two, so re-serializing does not drop
        /// them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
