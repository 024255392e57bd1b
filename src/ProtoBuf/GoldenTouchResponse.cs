/*
 * Response message returning one integer, critical_times, as protobuf field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoldenTouchResponse")]
  public class GoldenTouchResponse : IExtensible
  {
    
    /// <summary>
    /// Varint-encoded. A count of 0 matches the default and is omitted, so the receiver reads 0
    /// both when it was sent and when it was absent.
    /// </summary>
    private int _critical_times;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"critical_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int critical_times
    {
      get { return _critical_times; }
      set { _critical_times = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
