/*
 * Returns campfire state as protobuf-net fields 1 to 3: a daily-open flag, a time-left integer and
 * a level. All three are optional and skipped on write when they equal their defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCampfireInfoResponse")]
  public class GetCampfireInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Only true is written. A false flag and a missing field both read back as false.
    /// </summary>
    private bool _is_daily_open;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_daily_open", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_daily_open
    {
      get { return _is_daily_open; }
      set { _is_daily_open = value; }
    }
    
    /// <summary>
    /// A left_time of 0 is the default and is not sent. Negative values would take ten bytes as
    /// TwosComplement varints.
    /// </summary>
    private int _left_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
