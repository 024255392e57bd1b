/*
 * Protobuf-net message with one integer, current_star, as field 1, plus an extension slot for
 * unknown wire fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelUpTaskStarRequest")]
  public class LevelUpTaskStarRequest : IExtensible
  {
    
    private int _current_star;
    /// <summary>
    /// Zero equals the declared default and is omitted, so a current_star of 0 arrives as an absent
    /// field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"current_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int current_star
    {
      get { return _current_star; }
      set { _current_star = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
