/*
 * A protobuf-net message with a required flag plus a list of ItemDto entries, each written as its
 * own length-prefixed field 2 entry. The list exists from construction and is filled in place on
 * read.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"VirtualCombatResultDto")]
    public class VirtualCombatResultDto : IExtensible
    {
        private bool _is_Win;
        private readonly List<ItemDto> _battle_reward = new List<ItemDto>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_Win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_Win
        {
            get { return _is_Win; }
            set { _is_Win = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name=@"battle_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemDto> battle_reward
        {
            get { return _battle_reward; }
        }
        /// <summary>
        /// Holds unrecognized wire fields; GetExtensionObject creates it on first request when
        /// createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
