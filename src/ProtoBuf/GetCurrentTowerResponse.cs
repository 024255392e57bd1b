/*
 * Reports the current tower and two floor values as three optional protobuf-net integers, each
 * left off the wire when it is zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCurrentTowerResponse")]
  public class GetCurrentTowerResponse : IExtensible
  {
    
    /// <summary>
    /// All three ints use TwosComplement varints and a zero default, so a reply of tower 0 with
    /// floors 0 costs no bytes and decodes back to zeros.
    /// </summary>
    private int _current_tower;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"current_tower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int current_tower
    {
      get { return _current_tower; }
      set { _current_tower = value; }
    }
    
    private int _max_floor;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_floor
    {
      get { return _max_floor; }
      set { _max_floor = value; }
    }
    
    /// <summary>
    /// step_max_floor travels under tag 3; renumbering any tag here breaks decoding against peers
    /// that still use the old number.
    /// </summary>
    private int _step_max_floor;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"step_max_floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int step_max_floor
    {
      get { return _step_max_floor; }
      set { _step_max_floor = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
