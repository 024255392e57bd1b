/*
 * Replies to a daily task prize claim with a back score value and the config id, each an optional
 * int field skipped when it is 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClaimDailyTaskPrizeResponse")]
  public class ClaimDailyTaskPrizeResponse : IExtensible
  {
    
    /// <summary>
    /// back_score is field 1 and cfg_id is field 2, the reverse of ClaimDailyTaskPrizeRequest,
    /// where cfg_id is field 1, so the two types cannot stand in for each other.
    /// </summary>
    private int _back_score;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"back_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int back_score
    {
      get { return _back_score; }
      set { _back_score = value; }
    }
    
    private int _cfg_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
