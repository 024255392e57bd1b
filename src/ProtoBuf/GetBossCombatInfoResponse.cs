/*
 * Returns boss combat details as protobuf-net fields 1 to 3: a WorldBossCombatDto, an
 * InspireBossType and an inspire buff count. Each field is optional and dropped on write when it
 * matches its DefaultValue.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetBossCombatInfoResponse")]
  public class GetBossCombatInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Null by default. A null boss_info is omitted, and it stays null when field 1 is absent.
    /// </summary>
    private WorldBossCombatDto _boss_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boss_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(WorldBossCombatDto))]
    public WorldBossCombatDto boss_info
    {
      get { return _boss_info; }
      set { _boss_info = value; }
    }
    
    /// <summary>
    /// The initializer and DefaultValue both use INSPIRE_BOSS_NONE, so an omitted field 2 reads
    /// back as that member. Keep the two in step.
    /// </summary>
    private InspireBossType _inspire_boss_type = InspireBossType.INSPIRE_BOSS_NONE;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inspire_boss_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(InspireBossType.INSPIRE_BOSS_NONE)]
    public InspireBossType inspire_boss_type
    {
      get { return _inspire_boss_type; }
      set { _inspire_boss_type = value; }
    }
    
    /// <summary>
    /// A count of 0 is not written. Any negative count would cost ten bytes as a TwosComplement
    /// varint.
    /// </summary>
    private int _inspire_buff_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"inspire_buff_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int inspire_buff_count
    {
      get { return _inspire_buff_count; }
      set { _inspire_buff_count = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
