/*
 * Replies to a leveling activity reward claim with an int result code and declares a nested Result
 * enum.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClaimLevelingActivityRewardResponse")]
  public class ClaimLevelingActivityRewardResponse : IExtensible
  {
    
    /// <summary>
    /// result is a plain int, not the Result type, so its default 0 is omitted on the wire and
    /// matches none of the enum members.
    /// </summary>
    private int _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// Wire values match the C# values: OK is 1, LEVEL_ERROR is 2, REPEAT_ERROR is 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"LEVEL_ERROR", Value=2)]
      LEVEL_ERROR = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"REPEAT_ERROR", Value=3)]
      REPEAT_ERROR = 3
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
