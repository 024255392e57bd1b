/*
 * Answers a request for advanced PvP data with protobuf-net fields 1 to 9: four combat flags, the
 * caller's own AdvancedPvpDto, its rank, a statue value, a total score and a type. Every field is
 * optional and skipped on write when it equals its DefaultValue, so false, 0 and null all read
 * back the same as an absent field. Fields 1 to 4 carry the same names and numbers as in
 * FunctionStatePush.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAdvancedPvpInfoResponse")]
  public class GetAdvancedPvpInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Only a true flag reaches the wire. Fields 2 to 4 follow the same rule.
    /// </summary>
    private bool _combat_1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"combat_1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool combat_1
    {
      get { return _combat_1; }
      set { _combat_1 = value; }
    }
    
    private bool _combat_2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"combat_2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool combat_2
    {
      get { return _combat_2; }
      set { _combat_2 = value; }
    }
    
    private bool _combat_end_1;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"combat_end_1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool combat_end_1
    {
      get { return _combat_end_1; }
      set { _combat_end_1 = value; }
    }
    
    private bool _combat_end_2;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"combat_end_2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool combat_end_2
    {
      get { return _combat_end_2; }
      set { _combat_end_2 = value; }
    }
    
    /// <summary>
    /// Nested message that is null by default. A null my_info is omitted, and a reply without field
    /// 5 leaves it null.
    /// </summary>
    private AdvancedPvpDto _my_info;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"my_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(AdvancedPvpDto))]
    public AdvancedPvpDto my_info
    {
      get { return _my_info; }
      set { _my_info = value; }
    }
    
    /// <summary>
    /// A rank of 0 matches the default and is not written. The receiver cannot tell 0 apart from a
    /// missing rank.
    /// </summary>
    private int _my_rank;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int my_rank
    {
      get { return _my_rank; }
      set { _my_rank = value; }
    }
    
    private int _statue;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"statue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int statue
    {
      get { return _statue; }
      set { _statue = value; }
    }
    
    /// <summary>
    /// TwosComplement varint, so a score of 150 takes two bytes while any negative score takes ten.
    /// </summary>
    private int _total_score;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"total_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_score
    {
      get { return _total_score; }
      set { _total_score = value; }
    }
    
    private int _type;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
  
    /// <summary>
    /// Holds fields this contract does not declare so they survive a re-write. Extensible creates
    /// it only when createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
