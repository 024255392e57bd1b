/*
 * Protocol-buffer entry with two booleans and an int level as fields 1 to 3; VipInfoDto carries a
 * list of these in its detail field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VipDetailDto")]
  public class VipDetailDto : IExtensible
  {
    
    private bool _buy_item;
    /// <summary>
    /// Booleans go as one-byte varints and false, the default, is not written, so only true flags
    /// cost space on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buy_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool buy_item
    {
      get { return _buy_item; }
      set { _buy_item = value; }
    }
    
    private bool _free_item;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"free_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool free_item
    {
      get { return _free_item; }
      set { _free_item = value; }
    }
    
    private int _vip_level;
    /// <summary>
    /// Plain varint: a level of 5 takes one byte after the tag, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip_level
    {
      get { return _vip_level; }
      set { _vip_level = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
