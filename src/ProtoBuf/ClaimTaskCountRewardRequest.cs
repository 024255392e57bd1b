/*
 * Asks to claim a task count reward by index, sent as field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClaimTaskCountRewardRequest")]
  public class ClaimTaskCountRewardRequest : IExtensible
  {
    
    /// <summary>
    /// The index is stored as given; an index of 0 is the default and is not sent, so it arrives as
    /// 0 only because the receiver's field starts at 0.
    /// </summary>
    private int _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
