/*
 * Response with one optional nested TeamDto message, team, at protobuf field 1.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMyTeamResponse")]
    public class GetMyTeamResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Defaults to null. protobuf-net writes nothing for a null team and leaves it null when
        /// field 1 is absent, so readers must check for null before using it.
        /// </summary>
        private TeamDto _team = default(TeamDto);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(TeamDto))]
        public TeamDto team
        {
            get { return _team; }
            set { _team = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
