/*
 * Response message wrapping one MagicLevelDto as embedded field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMagicLevelResponse")]
  public class GetMagicLevelResponse : IExtensible
  {
    
    /// <summary>
    /// Null by default and not written while null; a reply lacking field 1 leaves it null, so code
    /// reading magic_level needs a null check.
    /// </summary>
    private MagicLevelDto _magic_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"magic_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MagicLevelDto))]
    public MagicLevelDto magic_level
    {
      get { return _magic_level; }
      set { _magic_level = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
