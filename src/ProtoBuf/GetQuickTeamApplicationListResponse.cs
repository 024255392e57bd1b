/*
 * Response carrying a repeated list of QuickApplicationTeamDto entries under protobuf field 1,
 * named team.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetQuickTeamApplicationListResponse")]
    public class GetQuickTeamApplicationListResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and created up front, so it is never null. With no setter to call,
        /// protobuf-net adds each decoded entry to this list, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<QuickApplicationTeamDto> _team = new global::System.Collections.Generic.List<QuickApplicationTeamDto>();
        [global::ProtoBuf.ProtoMember(1, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<QuickApplicationTeamDto> team
        {
            get { return _team; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
