/*
 * Declares a protobuf-net message with two required ints, now_time on tag 1 and time_zone on tag
 * 2. Both are written even when 0.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetServerTimeResponse")]
  public class GetServerTimeResponse : IExtensible
  {
    
    private int _now_time;
    private int _time_zone;
    private IExtension extensionObject;
    /// <summary>
    /// A 32-bit signed int, so it holds values only up to 2147483647; larger values cannot be
    /// carried in this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"now_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int now_time
    {
      get { return _now_time; }
      set { _now_time = value; }
    }
    /// <summary>
    /// A negative time_zone is valid here, but TwosComplement encodes it in ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"time_zone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time_zone
    {
      get { return _time_zone; }
      set { _time_zone = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
