/*
 * Returns buy_count on field 1 and level_cfg_id on field 2, both varint integers mapped by
 * protobuf-net through the properties.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetChallengeCountResponse")]
  public class ResetChallengeCountResponse : IExtensible
  {
    
    /// <summary>
    /// A buy_count of 0 equals the DefaultValue and is omitted; for example, a response with
    /// buy_count 0 and level_cfg_id 5 carries only field 2 and decodes back to the same pair.
    /// </summary>
    private int _buy_count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buy_count
    {
      get { return _buy_count; }
      set { _buy_count = value; }
    }
    
    private int _level_cfg_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level_cfg_id
    {
      get { return _level_cfg_id; }
      set { _level_cfg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
