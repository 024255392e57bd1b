/*
 * Defines a protobuf-net message with a required int, player_id (field 1), and a required
 * WatchCombatType enum, watch_combat_type (field 2).
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WatchCombatRequest")]
    public class WatchCombatRequest : global::ProtoBuf.IExtensible
    {
        private int _player_id;
        /// <summary>
        /// Always written, even when 0, as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private WatchCombatType _watch_combat_type;
        /// <summary>
        /// The enum is sent as its numeric value. The field starts at the enum's 0 value until
        /// assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"watch_combat_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WatchCombatType watch_combat_type
        {
            get { return _watch_combat_type; }
            set { _watch_combat_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
