/*
 * Defines a protobuf-net message with a required bool, is_in, and two optional fields, watcher and
 * player_id. Each optional field is omitted when it holds its default, so readers fall back to
 * null or 0.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WatcherEnterInPush")]
    public class WatcherEnterInPush : global::ProtoBuf.IExtensible
    {
        private bool _is_in;
        /// <summary>
        /// Required, so is_in = false is still written as field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_in", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_in
        {
            get { return _is_in; }
            set { _is_in = value; }
        }
        private WatcherDto _watcher = default(WatcherDto);
        /// <summary>
        /// Optional, with DefaultValue(null). When left null it is not written, and a reader
        /// without field 2 keeps null, so watcher is checked before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"watcher", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public WatcherDto watcher
        {
            get { return _watcher; }
            set { _watcher = value; }
        }
        private int _player_id = default(int);
        /// <summary>
        /// Optional, with default 0. A player_id of 0 is never sent, and a missing field 3 reads
        /// back as 0, so the two cases look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
