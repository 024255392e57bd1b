/*
 * Holds a transfer config id and a finish time, both optional with a default of 0. protobuf-net
 * omits either field when it is 0, so an instance with both at 0 serializes to zero bytes. When
 * embedded as PublicPlayerInfo.transfer_info, that instance still appears as a present but empty
 * sub-message.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"TransFormationDto")]
  public class TransFormationDto : IExtensible
  {
    private int _transfer_cfg_id = default(int);
    private int _finish_time = default(int);
    private IExtension extensionObject;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"transfer_cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int transfer_cfg_id
        {
            get { return _transfer_cfg_id; }
            set { _transfer_cfg_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"finish_time", DataFormat = DataFormat.TwosComplement)]
        public int finish_time
        {
            get { return _finish_time; }
            set { _finish_time = value; }
        }
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
