/*
 * Returns boss opening data as three optional integer protobuf-net fields: the boss level, the
 * combat time left and the open time left.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetBossOpenInfoResponse")]
  public class GetBossOpenInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Each of the three fields is a TwosComplement varint dropped on write when it is 0. A
    /// receiver reads 0 for any field not sent.
    /// </summary>
    private int _boss_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boss_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_level
    {
      get { return _boss_level; }
      set { _boss_level = value; }
    }
    
    /// <summary>
    /// A value of 300 encodes in two bytes, while a negative value encodes in ten.
    /// </summary>
    private int _combat_time_left;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"combat_time_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combat_time_left
    {
      get { return _combat_time_left; }
      set { _combat_time_left = value; }
    }
    
    private int _open_time_left;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"open_time_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int open_time_left
    {
      get { return _open_time_left; }
      set { _open_time_left = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
