/*
 * Protobuf-net request with gem_cfg_id at tag 1 and gem_num at tag 2. Both are varint integers
 * omitted when 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DecomposeGemRequest")]
  public class DecomposeGemRequest : IExtensible
  {
    
    private int _gem_cfg_id;
    /// <summary>
    /// Zero matches the DefaultValue, so it sends no bytes, and the receiver reads a missing tag as
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gem_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gem_cfg_id
    {
      get { return _gem_cfg_id; }
      set { _gem_cfg_id = value; }
    }
    
    private int _gem_num;
    /// <summary>
    /// For example, gem_num 2 writes tag 2 followed by a one-byte varint, while a negative value
    /// would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gem_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gem_num
    {
      get { return _gem_num; }
      set { _gem_num = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
