/*
 * Declares a protobuf-net message with two required ints, physical_power on tag 1 and
 * last_update_time on tag 2. Both are always written, and undeclared fields go to the extension
 * object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPhysicalPowerInfoResponse")]
  public class GetPhysicalPowerInfoResponse : IExtensible
  {
    
    private int _physical_power;
    private int _last_update_time;
    private IExtension extensionObject;
    /// <summary>
    /// Required means a value of 0 is still sent, so the receiver always sees tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"physical_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int physical_power
    {
      get { return _physical_power; }
      set { _physical_power = value; }
    }
    /// <summary>
    /// A plain 32-bit int sent as a varint; values of 2^28 and above take five bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"last_update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int last_update_time
    {
      get { return _last_update_time; }
      set { _last_update_time = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
