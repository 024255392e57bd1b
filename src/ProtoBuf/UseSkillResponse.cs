/*
 * Defines a protobuf-net message with three required ints and one optional int. The required ones
 * are result, skill_id and left_energy, and the optional one is skill_cd.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseSkillResponse")]
    public class UseSkillResponse : global::ProtoBuf.IExtensible
    {
        private int _result;
        /// <summary>
        /// The result is a plain int with no enum defined here. It is required, so 0 is written
        /// explicitly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _skill_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }
        private int _left_energy;
        /// <summary>
        /// Always serialised, so left_energy 0 is distinguishable from a missing value. A negative
        /// value would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_energy
        {
            get { return _left_energy; }
            set { _left_energy = value; }
        }
        private int _skill_cd = default(int);
        /// <summary>
        /// Optional with default 0, so protobuf-net omits skill_cd when it is 0, and a reader
        /// without field 4 sees 0. Example: skill_cd 3 is sent, and skill_cd 0 produces no field 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skill_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skill_cd
        {
            get { return _skill_cd; }
            set { _skill_cd = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
