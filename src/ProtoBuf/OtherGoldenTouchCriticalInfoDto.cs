/*
 * Message with three optional fields, two varint integers and a string. Each field is left out of
 * the output when it equals its default.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherGoldenTouchCriticalInfoDto")]
  public class OtherGoldenTouchCriticalInfoDto : IExtensible
  {
    
    /// <summary>
    /// Field 1; 0 is the default and is not written.
    /// </summary>
    private int _critical_times;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"critical_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int critical_times
    {
      get { return _critical_times; }
      set { _critical_times = value; }
    }
    
    /// <summary>
    /// Field 2, encoded and defaulted the same way as field 1.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    /// <summary>
    /// Starts as the empty string, so reading a message without field 3 yields an empty string
    /// rather than null. The empty string itself is also not written.
    /// </summary>
    private string _player_name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
