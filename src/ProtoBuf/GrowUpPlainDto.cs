/*
 * Data object combining a repeated integer list claimed_reward in field 1, a bool has_buy in field
 * 2 and an integer trigger_time in field 3. protobuf-net maps each of them through its tag.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GrowUpPlainDto")]
  public class GrowUpPlainDto : IExtensible
  {
    
    /// <summary>
    /// Readonly list filled by appending during decode. Duplicates are kept, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly List<int> _claimed_reward = new List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"claimed_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> claimed_reward
    {
      get { return _claimed_reward; }
    }
    
    /// <summary>
    /// Defaults to false, so false is omitted and only true goes on the wire.
    /// </summary>
    private bool _has_buy;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"has_buy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool has_buy
    {
      get { return _has_buy; }
      set { _has_buy = value; }
    }
    
    /// <summary>
    /// A trigger_time of 0 is likewise omitted and reads back as 0.
    /// </summary>
    private int _trigger_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"trigger_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trigger_time
    {
      get { return _trigger_time; }
      set { _trigger_time = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
