/*
 * Push message carrying one integer, field 1, encoded as a varint.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonthCardDayPush")]
  public class MonthCardDayPush : IExtensible
  {
    
    /// <summary>
    /// Zero is the default and is not written. TwosComplement encoding means a negative value would
    /// take ten bytes on the wire.
    /// </summary>
    private int _day;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
