/*
 * Holds four required integers for one protobuf record. ChapterDto uses it as the element type of
 * its level lists.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"LevelDto")]
  public class LevelDto : IExtensible
  {
    
    private int _cfg_id;
    [ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = DataFormat.TwosComplement)]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    
    private int _easy_star;
    [ProtoMember(2, IsRequired = true, Name=@"easy_star", DataFormat = DataFormat.TwosComplement)]
    public int easy_star
    {
      get { return _easy_star; }
      set { _easy_star = value; }
    }
    
    /// <summary>
    /// The tags skip from 2 to 4, so field 3 has no member here. If field 3 arrives, it is not
    /// bound to any property and is held in the extension object instead.
    /// </summary>
    private int _challenge_count_left;
    [ProtoMember(4, IsRequired = true, Name=@"challenge_count_left", DataFormat = DataFormat.TwosComplement)]
    public int challenge_count_left
    {
      get { return _challenge_count_left; }
      set { _challenge_count_left = value; }
    }
    
    private int _buy_count;
    [ProtoMember(5, IsRequired = true, Name=@"buy_count", DataFormat = DataFormat.TwosComplement)]
    public int buy_count
    {
      get { return _buy_count; }
      set { _buy_count = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
