/*
 * Request with three required integers: row at field 1, col at field 2 and new_pet_id at field 3.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplaceTeamPetRequest")]
    public class ReplaceTeamPetRequest : global::ProtoBuf.IExtensible
    {
        private int _row;
        /// <summary>
        /// Each int is a varint. A request with row 1, col 2 and pet id 300 takes 2, 2 and 3 bytes
        /// including tags, which is 7 bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"row", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int row
        {
            get { return _row; }
            set { _row = value; }
        }
        private int _col;
        /// <summary>
        /// Tag numbers, not declaration order, identify these fields on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"col", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int col
        {
            get { return _col; }
            set { _col = value; }
        }
        private int _new_pet_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"new_pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int new_pet_id
        {
            get { return _new_pet_id; }
            set { _new_pet_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
