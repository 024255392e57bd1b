/*
 * Response with three optional fields: a nested MapLocationDto at field 1, and two flags at fields
 * 2 and 3. Each field is skipped on the wire when it holds its default, null or false. On read, an
 * absent field keeps that default.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetTeamLeaderLocationResponse")]
    public class GetTeamLeaderLocationResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A null location is not written, so readers must handle null as well as a set location.
        /// </summary>
        private MapLocationDto _leader_location = default(MapLocationDto);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leader_location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(MapLocationDto))]
        public MapLocationDto leader_location
        {
            get { return _leader_location; }
            set { _leader_location = value; }
        }
        /// <summary>
        /// With DefaultValue false, only true is written. A false flag and a missing flag decode
        /// the same.
        /// </summary>
        private bool _is_team_in_guardian_ui = default(bool);
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_team_in_guardian_ui", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_team_in_guardian_ui
        {
            get { return _is_team_in_guardian_ui; }
            set { _is_team_in_guardian_ui = value; }
        }
        /// <summary>
        /// The attribute order differs from field 2, but this has no effect, since protobuf-net
        /// reads both attributes regardless of order.
        /// </summary>
        private bool _is_team_in_combat = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_team_in_combat", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_team_in_combat
        {
            get { return _is_team_in_combat; }
            set { _is_team_in_combat = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
