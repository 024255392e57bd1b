/*
 * Protobuf-net response with an int physical_power under tag 1 and a result under tag 2, typed by
 * the nested SweepResultType enum. result starts at SWEEP_RESULT_OK, which is also its
 * DefaultValue, so that outcome is not written and a missing tag 2 decodes as SWEEP_RESULT_OK.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SweepChapterLevelResponse")]
  public class SweepChapterLevelResponse : IExtensible
  {
    
    private int _physical_power;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"physical_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int physical_power
    {
      get { return _physical_power; }
      set { _physical_power = value; }
    }
    
    /// <summary>
    /// Keep the initializer and DefaultValue on the same member, or an omitted SWEEP_RESULT_OK
    /// would decode as whatever the initializer names.
    /// </summary>
    private SweepChapterLevelResponse.SweepResultType _result = SweepChapterLevelResponse.SweepResultType.SWEEP_RESULT_OK;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(SweepChapterLevelResponse.SweepResultType.SWEEP_RESULT_OK)]
    public SweepChapterLevelResponse.SweepResultType result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// Values 1 to 3 each encode as a single varint byte after tag byte 10.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SweepResultType")]
    public enum SweepResultType
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SWEEP_RESULT_OK", Value=1)]
      SWEEP_RESULT_OK = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"SWEEP_RESULT_NOT_ENOUGH_CHALLENGE_COUNT", Value=2)]
      SWEEP_RESULT_NOT_ENOUGH_CHALLENGE_COUNT = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"SWEEP_RESULT_NOT_ENOUGH_PHYSIC_POWER", Value=3)]
      SWEEP_RESULT_NOT_ENOUGH_PHYSIC_POWER = 3
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
