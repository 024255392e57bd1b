/*
 * Sends a bool is_equip at tag 1 and an int mount_id at tag 2 via protobuf-net, keeping unknown
 * fields in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipMountRequest")]
  public class EquipMountRequest : IExtensible
  {
    
    private bool _is_equip;
    /// <summary>
    /// False is not written, so a request with is_equip false carries only mount_id, or nothing at
    /// all when mount_id is also 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_equip
    {
      get { return _is_equip; }
      set { _is_equip = value; }
    }
    
    private int _mount_id;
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
