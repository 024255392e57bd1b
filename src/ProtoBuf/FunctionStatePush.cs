/*
 * Pushes a function state to the client as protobuf-net fields 1 to 6: four combat flags, a
 * FunctionStateEnum value and an integer sub-state. All fields are optional, and each is dropped
 * on write when it matches its DefaultValue, so a reader sees the default for any field not sent.
 * The four flags use the same names and numbers as fields 1 to 4 of GetAdvancedPvpInfoResponse.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FunctionStatePush")]
  public class FunctionStatePush : IExtensible
  {
    
    /// <summary>
    /// Fields 1 to 4 are bools. Only true is written, as a one-byte varint after its tag.
    /// </summary>
    private bool _combat_1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"combat_1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool combat_1
    {
      get { return _combat_1; }
      set { _combat_1 = value; }
    }
    
    private bool _combat_2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"combat_2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool combat_2
    {
      get { return _combat_2; }
      set { _combat_2 = value; }
    }
    
    private bool _combat_end_1;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"combat_end_1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool combat_end_1
    {
      get { return _combat_end_1; }
      set { _combat_end_1 = value; }
    }
    
    private bool _combat_end_2;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"combat_end_2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool combat_end_2
    {
      get { return _combat_end_2; }
      set { _combat_end_2 = value; }
    }
    
    /// <summary>
    /// The initializer and the DefaultValue name the same enum member, and they must stay in step.
    /// If they differed, sending the DefaultValue would omit field 5, and the receiver would read
    /// back the initializer's value instead.
    /// </summary>
    private FunctionStateEnum _function_state = FunctionStateEnum.FUNCTION_STATE_ADVANCED_PVP_BASE;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"function_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(FunctionStateEnum.FUNCTION_STATE_ADVANCED_PVP_BASE)]
    public FunctionStateEnum function_state
    {
      get { return _function_state; }
      set { _function_state = value; }
    }
    
    /// <summary>
    /// TwosComplement varint. A sub_state of 0 is never written, and an absent field reads back as
    /// 0.
    /// </summary>
    private int _sub_state;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sub_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sub_state
    {
      get { return _sub_state; }
      set { _sub_state = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
