/*
 * Describes one firework event pushed to the client as a protobuf-net message: a config id, a map
 * id, a player name and an x, y, z position in fields 1 to 6. Each field is optional and is
 * skipped on write when it equals its DefaultValue, so a zero or empty value reads back the same
 * as an absent field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FireFlowerPush")]
  public class FireFlowerPush : IExtensible
  {
    
    /// <summary>
    /// TwosComplement writes a plain varint, so an id of 300 takes two bytes but any negative id
    /// takes ten.
    /// </summary>
    private int _cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    
    private int _map_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    
    private string _player_name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    
    /// <summary>
    /// FixedSize stores the float in four bytes, so 0.5f and 12345.5f cost the same once written.
    /// The same rule applies to y and z.
    /// </summary>
    private float _x;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float x
    {
      get { return _x; }
      set { _x = value; }
    }
    
    private float _y;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float y
    {
      get { return _y; }
      set { _y = value; }
    }
    
    private float _z;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float z
    {
      get { return _z; }
      set { _z = value; }
    }
  
    /// <summary>
    /// Keeps fields this contract does not declare, so they survive a read followed by a re-write.
    /// Extensible creates it on first demand when createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
