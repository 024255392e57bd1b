/*
 * A response contract combining an optional int combat_counts (tag 1), a repeated ItemDto list
 * drop (tag 2) and an optional float offline_exploration_time (tag 3). A scalar equal to its
 * DefaultValue is omitted from the output.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetOfflineExplorationRewardResponse")]
  public class GetOfflineExplorationRewardResponse : IExtensible
  {
    
    /// <summary>
    /// A TwosComplement varint. A value of 0 is not written, so a missing tag 1 reads back as 0.
    /// </summary>
    private int _combat_counts;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"combat_counts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combat_counts
    {
      get { return _combat_counts; }
      set { _combat_counts = value; }
    }
    
    /// <summary>
    /// This list is never null and starts empty. Decoded ItemDto entries are appended to it in wire
    /// order.
    /// </summary>
    private readonly List<ItemDto> _drop = new List<ItemDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ItemDto> drop
    {
      get { return _drop; }
    }
    
    /// <summary>
    /// FixedSize encodes the float as a fixed 4-byte value rather than a varint. 0.0 equals the
    /// default, so it is skipped.
    /// </summary>
    private float _offline_exploration_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"offline_exploration_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float offline_exploration_time
    {
      get { return _offline_exploration_time; }
      set { _offline_exploration_time = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
