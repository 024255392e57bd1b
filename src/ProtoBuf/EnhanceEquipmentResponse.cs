/*
 * Maps a three-int protobuf message, tags 1 to 3, onto properties that protobuf-net fills during
 * deserialization; undeclared fields go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnhanceEquipmentResponse")]
  public class EnhanceEquipmentResponse : IExtensible
  {
    
    private int _enhanced_level;
    /// <summary>
    /// Zero is omitted on write, and any field missing from the payload leaves its property at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enhanced_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int enhanced_level
    {
      get { return _enhanced_level; }
      set { _enhanced_level = value; }
    }
    
    private int _enhanced_progress;
    /// <summary>
    /// TwosComplement writes plain varints, so a progress of 100 takes one byte but -1 takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enhanced_progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int enhanced_progress
    {
      get { return _enhanced_progress; }
      set { _enhanced_progress = value; }
    }
    
    private int _equipment_type;
    /// <summary>
    /// Tag 3 must match the peer's definition; reusing or renumbering it would misread older
    /// payloads.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"equipment_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipment_type
    {
      get { return _equipment_type; }
      set { _equipment_type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
