/*
 * Describes one protobuf record that pairs a config id and a star total with a list of claimed
 * star values and two lists of nested LevelDto messages. The nested lists are serialized as
 * embedded messages under tags 4 and 5, each element as its own LevelDto.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"ChapterDto")]
  public class ChapterDto : IExtensible
  {
    
    private int _cfg_id;
    [ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = DataFormat.TwosComplement)]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    
    private int _total_star;
    [ProtoMember(2, IsRequired = true, Name=@"total_star", DataFormat = DataFormat.TwosComplement)]
    public int total_star
    {
      get { return _total_star; }
      set { _total_star = value; }
    }
    
    /// <summary>
    /// The list is getter-only, so protobuf-net fills it in place. Deserializing into an existing
    /// instance appends to whatever is already there.
    /// </summary>
    private readonly List<int> _claimed_star = new List<int>();
    [ProtoMember(3, Name=@"claimed_star", DataFormat = DataFormat.TwosComplement)]
    public List<int> claimed_star
    {
      get { return _claimed_star; }
    }
    
    /// <summary>
    /// easy_level and hard_level share one element type, so only the tag, 4 or 5, tells a reader
    /// which list an entry belongs to.
    /// </summary>
    private readonly List<LevelDto> _easy_level = new List<LevelDto>();
    [ProtoMember(4, Name=@"easy_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<LevelDto> easy_level
    {
      get { return _easy_level; }
    }
    
    private readonly List<LevelDto> _hard_level = new List<LevelDto>();
    [ProtoMember(5, Name=@"hard_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<LevelDto> hard_level
    {
      get { return _hard_level; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
