/*
 * Asks to claim an offline exploration reward, with a claim multiple as its only field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClaimOfflineExplorationRewardRequest")]
  public class ClaimOfflineExplorationRewardRequest : IExtensible
  {
    
    /// <summary>
    /// claim_multiple defaults to 0 and is then left off the wire; the property enforces no lower
    /// or upper bound.
    /// </summary>
    private int _claim_multiple;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"claim_multiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int claim_multiple
    {
      get { return _claim_multiple; }
      set { _claim_multiple = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
