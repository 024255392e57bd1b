/*
 * Response listing QuickInvitationPlayerDto entries as the repeated protobuf field 1, player.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetQuickTeamInvitationListResponse")]
    public class GetQuickTeamInvitationListResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null, because the list is built with the instance and has no setter. Each field-1
        /// submessage on the wire is decoded and appended, so a message with three entries yields a
        /// list of three.
        /// </summary>
        private readonly global::System.Collections.Generic.List<QuickInvitationPlayerDto> _player = new global::System.Collections.Generic.List<QuickInvitationPlayerDto>();
        [global::ProtoBuf.ProtoMember(1, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<QuickInvitationPlayerDto> player
        {
            get { return _player; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
