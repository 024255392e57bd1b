/*
 * Response message carrying a float exp_add_ratio in field 1 and an integer world_level in field
 * 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetWorldLevelInfoResponse")]
  public class GetWorldLevelInfoResponse : IExtensible
  {
    
    /// <summary>
    /// FixedSize writes the float as four raw bytes. A value of 0 equals the default and is not
    /// sent, so a missing field reads back as 0.
    /// </summary>
    private float _exp_add_ratio;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exp_add_ratio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float exp_add_ratio
    {
      get { return _exp_add_ratio; }
      set { _exp_add_ratio = value; }
    }
    
    /// <summary>
    /// Varint-encoded, and 0 is omitted in the same way as the float above.
    /// </summary>
    private int _world_level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"world_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int world_level
    {
      get { return _world_level; }
      set { _world_level = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
