/*
 * Protobuf-net message with one integer, now_time, as field 1; unknown wire fields go to the
 * extension slot so they are written back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeartBeatResponse")]
  public class HeartBeatResponse : IExtensible
  {
    
    private int _now_time;
    /// <summary>
    /// TwosComplement encodes as a plain varint, so a negative value costs ten bytes; zero equals
    /// the declared default and is left off the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"now_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int now_time
    {
      get { return _now_time; }
      set { _now_time = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
