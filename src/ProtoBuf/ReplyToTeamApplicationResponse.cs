/*
 * Response with an optional result code at field 1, typed by the nested Result enum, and an
 * optional member at field 2. Result values start at 1, so OK is both the field's initial value
 * and its declared default.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyToTeamApplicationResponse")]
    public class ReplyToTeamApplicationResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declared before field 1 but written after it, since protobuf-net orders by tag. When
        /// member is null, field 2 is not written.
        /// </summary>
        private TeamOpPlayerDto _member = default(TeamOpPlayerDto);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(TeamOpPlayerDto))]
        public TeamOpPlayerDto member
        {
            get { return _member; }
            set { _member = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
            /// <summary>
            /// Initialised to OK to match the DefaultValue. protobuf-net omits field 1 when result
            /// is OK, and a reader that sees no field 1 keeps OK. A TEAM_FULL reply, by contrast,
            /// is written as field 1 with varint 5.
            /// </summary>
            private Result _result = Result.OK;
            [global::System.ComponentModel.DefaultValue(Result.OK)]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public Result result
            {
                get { return _result; }
                set { _result = value; }
            }
        /// <summary>
        /// Values run from 1 to 10, with none at 0. The C# default of this enum, 0, is therefore
        /// not a named member, and the field initialiser above avoids that value.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Result")]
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
                [global::ProtoBuf.ProtoEnum(Name=@"TEAM_FULL", Value=5)]
                TEAM_FULL = 5,
                [global::ProtoBuf.ProtoEnum(Name=@"JOIN_OTHER_TEAM", Value=6)]
                JOIN_OTHER_TEAM = 6,
                [global::ProtoBuf.ProtoEnum(Name=@"EXPLORING", Value=7)]
                EXPLORING = 7,
                [global::ProtoBuf.ProtoEnum(Name=@"NOT_LEADER", Value=8)]
                NOT_LEADER = 8,
                [global::ProtoBuf.ProtoEnum(Name=@"NO_TEAM", Value=9)]
                NO_TEAM = 9,
                [global::ProtoBuf.ProtoEnum(Name=@"COMBATTING", Value=10)]
                COMBATTING = 10
            }
    }
}
