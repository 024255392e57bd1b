/*
 * Describes one protobuf entry for a private-chat contact. Required fields cover the id, name,
 * profession, clothing config, online and focus flags and level, alongside two optional counters.
 * Member tags follow declaration order from 1 to 9, and required members are written even when
 * they are false or 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"PrivateChatPlayerInfoDto")]
  public class PrivateChatPlayerInfoDto : IExtensible
  {
    
    private int _player_id;
    [ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    /// <summary>
    /// This required string has no initializer, so it is null until it is assigned or decoded.
    /// </summary>
    private string _player_name;
    [ProtoMember(2, IsRequired = true, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    
    /// <summary>
    /// Optional: a count of 0 is left off the wire and read back as 0.
    /// </summary>
    private int _no_read_num = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"no_read_num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int no_read_num
    {
      get { return _no_read_num; }
      set { _no_read_num = value; }
    }
    
    private int _profession_id;
    [ProtoMember(4, IsRequired = true, Name=@"profession_id", DataFormat = DataFormat.TwosComplement)]
    public int profession_id
    {
      get { return _profession_id; }
      set { _profession_id = value; }
    }
    
    private int _cloth_cfg_id;
    [ProtoMember(5, IsRequired = true, Name=@"cloth_cfg_id", DataFormat = DataFormat.TwosComplement)]
    public int cloth_cfg_id
    {
      get { return _cloth_cfg_id; }
      set { _cloth_cfg_id = value; }
    }
    
    /// <summary>
    /// Optional with a default of 0, so a value of 0 cannot be told apart from one that was never
    /// sent.
    /// </summary>
    private int _last_talk_time = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"last_talk_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int last_talk_time
    {
      get { return _last_talk_time; }
      set { _last_talk_time = value; }
    }
    
    /// <summary>
    /// A required bool, written as a varint 0 or 1 even when false, unlike the optional top flag in
    /// ChatDto.
    /// </summary>
    private bool _is_online;
    [ProtoMember(7, IsRequired = true, Name=@"is_online", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_online
    {
      get { return _is_online; }
      set { _is_online = value; }
    }
    
    private bool _is_focused;
    [ProtoMember(8, IsRequired = true, Name=@"is_focused", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_focused
    {
      get { return _is_focused; }
      set { _is_focused = value; }
    }
    
    private int _level;
    [ProtoMember(9, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
