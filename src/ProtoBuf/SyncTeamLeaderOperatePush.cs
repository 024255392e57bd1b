/*
 * Protobuf-net message with two optional varint ints, operate_type under tag 1 and operate_value
 * under tag 2, each omitted when 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncTeamLeaderOperatePush")]
  public class SyncTeamLeaderOperatePush : IExtensible
  {
    
    private int _operate_type;
    /// <summary>
    /// operate_type is a plain int, not an enum, so no set of allowed values is checked at decode
    /// time. Any int, including a 0 read from an absent field, comes through as is.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int operate_type
    {
      get { return _operate_type; }
      set { _operate_type = value; }
    }
    
    private int _operate_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"operate_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int operate_value
    {
      get { return _operate_value; }
      set { _operate_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
