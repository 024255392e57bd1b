/*
 * A request contract with one optional varint int, activity_cfg_id, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRechargeActivityRankInfoRequest")]
  public class GetRechargeActivityRankInfoRequest : IExtensible
  {
    
    /// <summary>
    /// An activity_cfg_id of 0 equals the default and is not sent, so the receiver sees it as
    /// absent and decodes 0.
    /// </summary>
    private int _activity_cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activity_cfg_id
    {
      get { return _activity_cfg_id; }
      set { _activity_cfg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
