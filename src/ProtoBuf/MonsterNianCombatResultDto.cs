/*
 * A protobuf-net message wrapping a single required flag, written as field 1 even when false, with
 * unrecognized wire fields kept in a lazily created extension store.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"MonsterNianCombatResultDto")]
    public class MonsterNianCombatResultDto : IExtensible
    {
        private bool _is_Win;
        private IExtension extensionObject;

        public MonsterNianCombatResultDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_Win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_Win
        {
            get { return _is_Win; }
            set { _is_Win = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
