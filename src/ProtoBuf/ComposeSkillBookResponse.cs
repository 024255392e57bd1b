/*
 * Response carrying one integer result at protobuf field 1. A nested Result enum names the values
 * from 0 for OK to 3.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ComposeSkillBookResponse")]
    public class ComposeSkillBookResponse : global::ProtoBuf.IExtensible
    {
        private int _result;
        /// <summary>
        /// The field is typed as int rather than Result. Comparing it with the enum needs a cast,
        /// and any int is stored as read, not only 0 to 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// protobuf-net registers this nested enum under the name Result. OK is 0, so it matches
        /// the value of a fresh response's result field.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Result")]
        public enum Result
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
            OK = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"STAR_LEVEL_FAILED", Value=1)]
            STAR_LEVEL_FAILED = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"DIFF_CONFIG_FAILED", Value=2)]
            DIFF_CONFIG_FAILED = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"CANNOT_COMPOSE_FAILED", Value=3)]
            CANNOT_COMPOSE_FAILED = 3
        }
    }
}
