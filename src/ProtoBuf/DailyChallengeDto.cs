/*
 * Protobuf-net record of one player entry, with nine optional fields at tags 1 to 9. Seven of them
 * are varint integers, covering equipment config ids, combat effectiveness, player id, level and
 * profession. The other two are a challenged flag and a name string. Every field matching its
 * default of 0, false or "" is skipped when writing, so only populated fields take space on the
 * wire. Unknown tags are kept in the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyChallengeDto")]
  public class DailyChallengeDto : IExtensible
  {
    
    private int _clothes_cfg_id;
    /// <summary>
    /// Plain varint. A value of 0 is omitted, and an absent tag 1 reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"clothes_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int clothes_cfg_id
    {
      get { return _clothes_cfg_id; }
      set { _clothes_cfg_id = value; }
    }
    
    private int _combat_effectiveness;
    /// <summary>
    /// A 32-bit signed varint. Values above 127 need more than one byte, and negative ones take ten
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"combat_effectiveness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combat_effectiveness
    {
      get { return _combat_effectiveness; }
      set { _combat_effectiveness = value; }
    }
    
    private bool _is_challenged;
    /// <summary>
    /// A value of false equals the DefaultValue and is omitted. Only a true value produces bytes
    /// for tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_challenged", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_challenged
    {
      get { return _is_challenged; }
      set { _is_challenged = value; }
    }
    
    private int _player_id;
    /// <summary>
    /// Plain varint, skipped when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    private int _player_level;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_level
    {
      get { return _player_level; }
      set { _player_level = value; }
    }
    
    private string _player_name = "";
    /// <summary>
    /// The field starts as "" to match the DefaultValue, so an unnamed entry writes nothing for tag
    /// 6.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    
    private int _profession;
    /// <summary>
    /// Plain varint integer, not an enum, so any int value round-trips unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
    
    private int _weapon_cfg_id;
    /// <summary>
    /// Tags 8 and 9 follow the same rule as tag 1: 0 is treated as unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"weapon_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weapon_cfg_id
    {
      get { return _weapon_cfg_id; }
      set { _weapon_cfg_id = value; }
    }
    
    private int _wing_cfg_id;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"wing_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_cfg_id
    {
      get { return _wing_cfg_id; }
      set { _wing_cfg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
