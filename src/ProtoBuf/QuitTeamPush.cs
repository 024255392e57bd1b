/*
 * Push message with three fields: the quitting player at field 1, a required is_dismissed flag at
 * field 2, and an optional new_leader at field 3.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuitTeamPush")]
    public class QuitTeamPush : global::ProtoBuf.IExtensible
    {
        private TeamOpPlayerDto _quitter;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"quitter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamOpPlayerDto quitter
        {
            get { return _quitter; }
            set { _quitter = value; }
        }
        private bool _is_dismissed;
        /// <summary>
        /// Required, so false is written as well as true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"is_dismissed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_dismissed
        {
            get { return _is_dismissed; }
            set { _is_dismissed = value; }
        }
        /// <summary>
        /// Optional with a default of null. Field 3 appears on the wire only when new_leader is
        /// set, and a reader without field 3 keeps null. A push with a new leader decodes with both
        /// quitter and new_leader set.
        /// </summary>
        private TeamOpPlayerDto _new_leader = default(TeamOpPlayerDto);
        [global::System.ComponentModel.DefaultValue(default(TeamOpPlayerDto))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"new_leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamOpPlayerDto new_leader
        {
            get { return _new_leader; }
            set { _new_leader = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
