/*
 * Describes one recharge activity as a protobuf-net message with ten fields under tags 1 to 10:
 * two lists of RechargeActivityAccumulativeDto, a list of RechargeActivityRankDto, two strings and
 * five integers. The three lists are read-only fields created with the object, so decoding appends
 * into them and a caller never has to create them. Scalar fields at their default of 0 or "" are
 * left out of the encoding, and unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RechargeActivityDto")]
  public class RechargeActivityDto : IExtensible
  {
    
    /// <summary>
    /// Repeated nested message under tag 1. Each entry is a separate length-prefixed
    /// RechargeActivityAccumulativeDto, and entries keep their wire order.
    /// </summary>
    private readonly List<RechargeActivityAccumulativeDto> _accumulative = new List<RechargeActivityAccumulativeDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"accumulative", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RechargeActivityAccumulativeDto> accumulative
    {
      get { return _accumulative; }
    }
    
    private string _activity_icon = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activity_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string activity_icon
    {
      get { return _activity_icon; }
      set { _activity_icon = value; }
    }
    
    private int _activity_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    
    private string _activity_name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"activity_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string activity_name
    {
      get { return _activity_name; }
      set { _activity_name = value; }
    }
    
    /// <summary>
    /// Same element type as accumulative but under tag 5, so only the tag number keeps the two
    /// lists apart on the wire.
    /// </summary>
    private readonly List<RechargeActivityAccumulativeDto> _costDto = new List<RechargeActivityAccumulativeDto>();
    [global::ProtoBuf.ProtoMember(5, Name=@"costDto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RechargeActivityAccumulativeDto> costDto
    {
      get { return _costDto; }
    }
    
    private int _end_time;
    /// <summary>
    /// Signed 32-bit varint under tag 6; 0 is treated as unset and not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }
    
    private int _misc_id;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"misc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int misc_id
    {
      get { return _misc_id; }
      set { _misc_id = value; }
    }
    
    /// <summary>
    /// List under tag 8. When bytes are merged into an instance that already has entries, the new
    /// entries are added after the old ones rather than replacing them.
    /// </summary>
    private readonly List<RechargeActivityRankDto> _rank = new List<RechargeActivityRankDto>();
    [global::ProtoBuf.ProtoMember(8, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RechargeActivityRankDto> rank
    {
      get { return _rank; }
    }
    
    private int _type;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    
    private int _weight;
    /// <summary>
    /// Tag 10 with key byte 50, so a weight of 3 encodes as 50 03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weight
    {
      get { return _weight; }
      set { _weight = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
