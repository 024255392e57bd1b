/*
 * A protobuf-net message with a required slot number and a list of nested PetDto messages; the
 * list exists from construction and deserialization appends to it.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"FormationDto")]
    public class FormationDto : IExtensible
    {
        private int _player_formation_slot;
        private readonly List<PetDto> _front_pet = new List<PetDto>();
        private IExtension extensionObject;

        public FormationDto() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_formation_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_formation_slot
        {
            get { return _player_formation_slot; }
            set { _player_formation_slot = value; }
        }
        /// <summary>
        /// Each pet is written as its own length-prefixed field 2 entry; with no setter, callers
        /// change the list through its own methods such as Add or Clear.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"front_pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PetDto> front_pet
        {
            get { return _front_pet; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
