/*
 * Protobuf-net message with three repeated int lists, one int and a TalentType enum. The lists are
 * not packed, so each element gets its own tag, and an empty list writes nothing. talent_type
 * starts as TALENT1, which is also its declared default, so a missing field decodes as TALENT1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillInfoDto")]
  public class SkillInfoDto : IExtensible
  {
    
    /// <summary>
    /// This getter-only readonly list receives appended elements during deserialization, so
    /// decoding into an instance that already holds values adds to them rather than replacing them.
    /// The same holds for the other two lists.
    /// </summary>
    private readonly List<int> _front_active_skill_1 = new List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"front_active_skill_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> front_active_skill_1
    {
      get { return _front_active_skill_1; }
    }
    
    private readonly List<int> _front_active_skill_2 = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"front_active_skill_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> front_active_skill_2
    {
      get { return _front_active_skill_2; }
    }
    
    private int _learned_skill_node_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"learned_skill_node_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int learned_skill_node_id
    {
      get { return _learned_skill_node_id; }
      set { _learned_skill_node_id = value; }
    }
    
    private readonly List<int> _learned_skills = new List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"learned_skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> learned_skills
    {
      get { return _learned_skills; }
    }
    
    /// <summary>
    /// The initializer and DefaultValue must name the same member, because TALENT1 is skipped on
    /// write and the reader relies on the initializer to restore it.
    /// </summary>
    private TalentType _talent_type = TalentType.TALENT1;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"talent_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(TalentType.TALENT1)]
    public TalentType talent_type
    {
      get { return _talent_type; }
      set { _talent_type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
