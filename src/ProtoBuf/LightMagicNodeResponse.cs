/*
 * Protobuf-net message pairing a nested MagicLevelDto as field 1 with a boolean success as field
 * 2. Neither is required; unknown wire fields are kept in the extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LightMagicNodeResponse")]
  public class LightMagicNodeResponse : IExtensible
  {
    
    /// <summary>
    /// Null by default; a null nested message is not written, so readers must handle magic_level
    /// being null.
    /// </summary>
    private MagicLevelDto _magic_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"magic_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MagicLevelDto))]
    public MagicLevelDto magic_level
    {
      get { return _magic_level; }
      set { _magic_level = value; }
    }
    
    /// <summary>
    /// False is the default and is omitted, so only a true success produces bytes for this field.
    /// </summary>
    private bool _success;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
