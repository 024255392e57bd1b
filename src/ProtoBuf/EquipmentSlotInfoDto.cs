/*
 * Holds one equipment slot's four integers as a protobuf message, all marked required so
 * protobuf-net writes every one even when it is 0. An all-zero slot therefore still takes 8 bytes:
 * four one-byte keys (tags 1 to 4, varint wire type) plus four one-byte zero varints.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"EquipmentSlotInfoDto")]
  public class EquipmentSlotInfoDto : IExtensible
  {
    private int _equipment_type;
    private int _enhance_level;
    private int _enhance_progress;
    private int _star;
    private IExtension extensionObject;
        /// <summary>
        /// TwosComplement is plain varint: values 0 to 127 fit in one byte, but a negative value is
        /// sign-extended to 10 bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"equipment_type", DataFormat = DataFormat.TwosComplement)]
        public int equipment_type
        {
            get { return _equipment_type; }
            set { _equipment_type = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"enhance_level", DataFormat = DataFormat.TwosComplement)]
        public int enhance_level
        {
            get { return _enhance_level; }
            set { _enhance_level = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"enhance_progress", DataFormat = DataFormat.TwosComplement)]
        public int enhance_progress
        {
            get { return _enhance_progress; }
            set { _enhance_progress = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
