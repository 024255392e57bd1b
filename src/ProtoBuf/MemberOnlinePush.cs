/*
 * Push message carrying one required nested TeamOpPlayerDto, player, at protobuf field 1.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MemberOnlinePush")]
    public class MemberOnlinePush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts null, so a push built in code has no player until one is assigned. When set, the
        /// nested message is written length-prefixed.
        /// </summary>
        private TeamOpPlayerDto _player;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamOpPlayerDto player
        {
            get { return _player; }
            set { _player = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
