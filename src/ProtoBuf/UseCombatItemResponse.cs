/*
 * Defines a protobuf-net message with two required ints, result and item_cfg_id, and an optional
 * int, item_cd. It also has a nested Result enum naming the codes 0, 1 and 2.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseCombatItemResponse")]
    public class UseCombatItemResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Pins names to the values 0, 1 and 2. Since result is declared as int, callers cast to
        /// compare. Example: (Result)2 is NO_LEFT_COUNT.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public enum Result
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
            OK = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"IN_CD", Value=1)]
            IN_CD = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"NO_LEFT_COUNT", Value=2)]
            NO_LEFT_COUNT = 2
        }
    
        /// <summary>
        /// Carried as int on the wire and in C#, so any value, not just the three enum members, can
        /// be sent and read.
        /// </summary>
        private int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _item_cfg_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_cfg_id
        {
            get { return _item_cfg_id; }
            set { _item_cfg_id = value; }
        }
        private int _item_cd = default(int);
        /// <summary>
        /// Optional with DefaultValue 0, so protobuf-net skips writing item_cd when it equals 0. A
        /// reader missing field 3 keeps 0, so an absent field and an explicit 0 look the same.
        /// Example: item_cd 5 is written, and item_cd 0 writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int item_cd
        {
            get { return _item_cd; }
            set { _item_cd = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
