/*
 * Protobuf-net message with two integers, new_soul_level as field 1 and new_soul_value as field 2.
 * Both are optional varints whose zero default is left off the wire; unknown fields are kept in
 * the extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelUpBeastResponse")]
  public class LevelUpBeastResponse : IExtensible
  {
    
    private int _new_soul_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_soul_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_soul_level
    {
      get { return _new_soul_level; }
      set { _new_soul_level = value; }
    }
    
    /// <summary>
    /// A zero value is omitted, so a reader gets zero here either way, whether it was sent or not.
    /// </summary>
    private int _new_soul_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_soul_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_soul_value
    {
      get { return _new_soul_value; }
      set { _new_soul_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
