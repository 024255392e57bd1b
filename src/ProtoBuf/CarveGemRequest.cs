/*
 * Protobuf request naming an equipment id (tag 1) and a gem config id (tag 2) as two optional
 * integers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CarveGemRequest")]
  public class CarveGemRequest : IExtensible
  {
    
    /// <summary>
    /// Zero is the declared default and is never written, so an equipment_id of 0 reaches the
    /// receiver as an absent field that decodes to 0.
    /// </summary>
    private int _equipment_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipment_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipment_id
    {
      get { return _equipment_id; }
      set { _equipment_id = value; }
    }
    
    /// <summary>
    /// Encoded as a two's-complement varint: small positive ids take one or two bytes, and negative
    /// ids take ten.
    /// </summary>
    private int _gem_cfg_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gem_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gem_cfg_id
    {
      get { return _gem_cfg_id; }
      set { _gem_cfg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
