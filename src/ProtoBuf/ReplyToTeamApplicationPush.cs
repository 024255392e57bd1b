/*
 * Push message with two required fields: leader at field 1 and the agreed flag at field 2. It also
 * has two optional fields: leader_location at field 3 and is_open_guardian_ui at field 4. The
 * optional pair is skipped on the wire when null or false.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyToTeamApplicationPush")]
    public class ReplyToTeamApplicationPush : global::ProtoBuf.IExtensible
    {
        private TeamOpPlayerDto _leader;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamOpPlayerDto leader
        {
            get { return _leader; }
            set { _leader = value; }
        }
        private bool _agreed;
        /// <summary>
        /// Required, so a false answer is written explicitly rather than left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"agreed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool agreed
        {
            get { return _agreed; }
            set { _agreed = value; }
        }
        /// <summary>
        /// Null by default. When field 3 is missing the reader keeps null, so consumers need a null
        /// check before reading the location.
        /// </summary>
        private MapLocationDto _leader_location = default(MapLocationDto);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leader_location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(MapLocationDto))]
        public MapLocationDto leader_location
        {
            get { return _leader_location; }
            set { _leader_location = value; }
        }
        /// <summary>
        /// Only true is sent. False and absent decode to the same false value.
        /// </summary>
        private bool _is_open_guardian_ui = default(bool);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_open_guardian_ui", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_open_guardian_ui
        {
            get { return _is_open_guardian_ui; }
            set { _is_open_guardian_ui = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
