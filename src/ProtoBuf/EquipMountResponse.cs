/*
 * Returns mount_cfg_id at tag 1 and mount_id at tag 2, both int varints mapped by protobuf-net,
 * with unknown fields kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipMountResponse")]
  public class EquipMountResponse : IExtensible
  {
    
    private int _mount_cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mount_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mount_cfg_id
    {
      get { return _mount_cfg_id; }
      set { _mount_cfg_id = value; }
    }
    
    private int _mount_id;
    /// <summary>
    /// mount_id sits at tag 2 here as in the request; 0 is omitted on write and is also what a
    /// missing field reads as.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mount_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mount_id
    {
      get { return _mount_id; }
      set { _mount_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
