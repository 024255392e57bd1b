/*
 * Asks to claim a ladder reward by item config id, sent as the optional field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClaimLadderRewardRequest")]
  public class ClaimLadderRewardRequest : IExtensible
  {
    
    /// <summary>
    /// An item_cfg_id of 0 equals the DefaultValue and is omitted, so the receiver cannot tell it
    /// apart from a field that was never set.
    /// </summary>
    private int _item_cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_cfg_id
    {
      get { return _item_cfg_id; }
      set { _item_cfg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
