/*
 * Push message carrying two integers, event_type in field 1 and level in field 2, both written as
 * varints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildCampfirePush")]
  public class GuildCampfirePush : IExtensible
  {
    
    /// <summary>
    /// A value of 0 matches the default and is not written, so a zero event_type and a missing one
    /// look the same to the reader.
    /// </summary>
    private int _event_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"event_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int event_type
    {
      get { return _event_type; }
      set { _event_type = value; }
    }
    
    /// <summary>
    /// The same default rule as field 1 applies to level.
    /// </summary>
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
