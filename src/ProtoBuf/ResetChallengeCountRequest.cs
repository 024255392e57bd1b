/*
 * Sends two integer config ids, chapter_cfg_id and level_cfg_id, as varint fields 1 and 2, with an
 * extension object for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetChallengeCountRequest")]
  public class ResetChallengeCountRequest : IExtensible
  {
    
    /// <summary>
    /// Both ids default to 0 and a 0 is not written, so sending only a level id leaves
    /// chapter_cfg_id reading as 0 on the other side.
    /// </summary>
    private int _chapter_cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapter_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chapter_cfg_id
    {
      get { return _chapter_cfg_id; }
      set { _chapter_cfg_id = value; }
    }
    
    private int _level_cfg_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level_cfg_id
    {
      get { return _level_cfg_id; }
      set { _level_cfg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
