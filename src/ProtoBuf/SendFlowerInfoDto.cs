/*
 * Pairs a flower id with a count as a two-field protobuf message and serves as the element type of
 * GlamourInfoDto.send_flower. Both fields are required, so every record carries both values even
 * when they are 0.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"SendFlowerInfoDto")]
  public class SendFlowerInfoDto : IExtensible
  {
    private int _flower_id;
    private int _count;
    private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"flower_id", DataFormat = DataFormat.TwosComplement)]
        public int flower_id
        {
            get { return _flower_id; }
            set { _flower_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
