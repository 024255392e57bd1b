/*
 * Protobuf-net request with two optional varint ints, activityId under tag 1 and difficulty under
 * tag 2. Each is left off the wire when 0 and reads back as 0 when missing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SweepActivityCombatRequest")]
  public class SweepActivityCombatRequest : IExtensible
  {
    
    private int _activityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activityId
    {
      get { return _activityId; }
      set { _activityId = value; }
    }
    
    private int _difficulty;
    /// <summary>
    /// Under TwosComplement a negative difficulty would still encode, as a ten-byte varint, and no
    /// range is enforced here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int difficulty
    {
      get { return _difficulty; }
      set { _difficulty = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
