/*
 * Describes a player as a protobuf message: id, detail_profession, level and name in required
 * fields 1 to 4, then an optional map id and x, y, z position. protobuf-net writes the optional
 * members only when they differ from 0, so a player at the origin of map 0 costs nothing for
 * fields 5 to 8 and reads back as zeros. Tags this class does not declare are preserved in the
 * extension object, so they are written out again on re-serialization.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"CompareNotesPlayerDto")]
  public class CompareNotesPlayerDto : IExtensible
  {
    private int _id;
    private int _detail_profession;
    private int _level;
    /// <summary>
    /// Has no initializer, so it stays null until it is assigned or read from the wire.
    /// </summary>
    private string _name;
    private int _map_id = default(int);
    private float _x = default(float);
    private float _y = default(float);
    private float _z = default(float);
    private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"detail_profession", DataFormat = DataFormat.TwosComplement)]
        public int detail_profession
        {
            get { return _detail_profession; }
            set { _detail_profession = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
        public int map_id
        {
            get { return _map_id; }
            set { _map_id = value; }
        }
        /// <summary>
        /// FixedSize stores the float as four little-endian bytes under wire type 5, so with key
        /// byte (6 &lt;&lt; 3) | 5 = 53 a nonzero x costs 5 bytes whatever its magnitude; y and z
        /// follow the same pattern with keys 61 and 69.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(6, IsRequired = false, Name=@"x", DataFormat = DataFormat.FixedSize)]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(7, IsRequired = false, Name=@"y", DataFormat = DataFormat.FixedSize)]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(8, IsRequired = false, Name=@"z", DataFormat = DataFormat.FixedSize)]
        public float z
        {
            get { return _z; }
            set { _z = value; }
        }
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
