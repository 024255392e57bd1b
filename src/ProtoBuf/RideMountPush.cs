/*
 * Pushes three fields, a bool is_ride on 1, an integer mount_cfg_id on 2 and an integer player_id
 * on 3, with unknown fields kept via IExtensible.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RideMountPush")]
  public class RideMountPush : IExtensible
  {
    
    /// <summary>
    /// Only true is written since false is the DefaultValue, so a push with is_ride false carries
    /// no field 1.
    /// </summary>
    private bool _is_ride;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_ride", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_ride
    {
      get { return _is_ride; }
      set { _is_ride = value; }
    }
    
    /// <summary>
    /// 0 matches the DefaultValue and is omitted; for example, is_ride false with mount_cfg_id 0
    /// and player_id 7 encodes only field 3.
    /// </summary>
    private int _mount_cfg_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mount_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mount_cfg_id
    {
      get { return _mount_cfg_id; }
      set { _mount_cfg_id = value; }
    }
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
