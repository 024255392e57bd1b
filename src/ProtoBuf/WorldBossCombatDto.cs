/*
 * Protocol-buffer message with the boss's remaining hp as a float, remaining time and max hp as
 * ints, one WorldBossRankDto in myself_rank and a list of them in top_five_rank, as fields 1 to 5;
 * each rank is a nested message written length-prefixed.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldBossCombatDto")]
  public class WorldBossCombatDto : IExtensible
  {
    
    private float _boss_left_hp;
    /// <summary>
    /// Stored as a fixed 4-byte float, unlike the int boss_max_hp; 0f is the default and is not
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boss_left_hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float boss_left_hp
    {
      get { return _boss_left_hp; }
      set { _boss_left_hp = value; }
    }
    
    private int _boss_left_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_left_time
    {
      get { return _boss_left_time; }
      set { _boss_left_time = value; }
    }
    
    private int _boss_max_hp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"boss_max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_max_hp
    {
      get { return _boss_max_hp; }
      set { _boss_max_hp = value; }
    }
    
    private WorldBossRankDto _myself_rank;
    /// <summary>
    /// Null by default and then not sent; when set it is embedded as a length-prefixed
    /// WorldBossRankDto.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myself_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(WorldBossRankDto))]
    public WorldBossRankDto myself_rank
    {
      get { return _myself_rank; }
      set { _myself_rank = value; }
    }
    
    /// <summary>
    /// Never null and filled in place on decode; the class itself does not cap its count, each
    /// entry going out as its own field 5 item.
    /// </summary>
    private readonly List<WorldBossRankDto> _top_five_rank = new List<WorldBossRankDto>();
    [global::ProtoBuf.ProtoMember(5, Name=@"top_five_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WorldBossRankDto> top_five_rank
    {
      get { return _top_five_rank; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
