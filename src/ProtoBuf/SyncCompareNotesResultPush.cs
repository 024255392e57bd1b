/*
 * Defines a protobuf-net message with two repeated int lists: win_player as field 1 and
 * lose_player as field 2.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncCompareNotesResultPush")]
    public class SyncCompareNotesResultPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly with a getter only, so deserialisation appends to this instance.
        /// Without IsPacked, each id is written under its own field-1 tag. Example: ids 7 and 9
        /// yield two entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _win_player = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"win_player", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> win_player
        {
            get { return _win_player; }
        }

        /// <summary>
        /// Same encoding as win_player, but under field 2. An empty list emits nothing, and after
        /// reading it stays empty rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _lose_player = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"lose_player", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> lose_player
        {
            get { return _lose_player; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
