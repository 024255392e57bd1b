/*
 * Protobuf-net response with one field, result, typed by the nested SweepActivityCombatResult enum
 * whose members run from 1 to 4. result starts at SWEEP_OK, which is also its declared default, so
 * SWEEP_OK is not written and an empty message decodes as SWEEP_OK.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SweepActivityCombatResponse")]
  public class SweepActivityCombatResponse : IExtensible
  {
    
    private SweepActivityCombatResponse.SweepActivityCombatResult _result = SweepActivityCombatResponse.SweepActivityCombatResult.SWEEP_OK;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(SweepActivityCombatResponse.SweepActivityCombatResult.SWEEP_OK)]
    public SweepActivityCombatResponse.SweepActivityCombatResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// Members are encoded as varints of their ProtoEnum Value, which must equal the C# constant.
    /// For example, SWEEP_IN_TEAM is byte 03 after tag byte 08.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SweepActivityCombatResult")]
    public enum SweepActivityCombatResult
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SWEEP_OK", Value=1)]
      SWEEP_OK = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"SWEEP_ROUND_NOT_ENOUGH", Value=2)]
      SWEEP_ROUND_NOT_ENOUGH = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"SWEEP_IN_TEAM", Value=3)]
      SWEEP_IN_TEAM = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"SWEEP_TIME_NOT_ENOUGH", Value=4)]
      SWEEP_TIME_NOT_ENOUGH = 4
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
