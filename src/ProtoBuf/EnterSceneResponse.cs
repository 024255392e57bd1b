/*
 * Describes a response made of one bool and four repeated message lists, each under its own tag,
 * which protobuf-net fills item by item; unknown fields survive in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterSceneResponse")]
  public class EnterSceneResponse : IExtensible
  {
    
    private bool _is_in_multi_player_combat;
    /// <summary>
    /// False is not written, so only a true flag appears on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_in_multi_player_combat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_in_multi_player_combat
    {
      get { return _is_in_multi_player_combat; }
      set { _is_in_multi_player_combat = value; }
    }
    
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net adds decoded items to this existing
    /// list; deserializing into the same instance twice accumulates entries.
    /// </summary>
    private readonly List<LightMonsterDto> _lucky_trip_monster = new List<LightMonsterDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"lucky_trip_monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<LightMonsterDto> lucky_trip_monster
    {
      get { return _lucky_trip_monster; }
    }
    
    private readonly List<RareMonsterCountDto> _monster_count = new List<RareMonsterCountDto>();
    [global::ProtoBuf.ProtoMember(3, Name=@"monster_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RareMonsterCountDto> monster_count
    {
      get { return _monster_count; }
    }
    
    private readonly List<OtherPlayerDto> _player = new List<OtherPlayerDto>();
    /// <summary>
    /// Each OtherPlayerDto is written as a separate tag 4 length-delimited record; an empty list
    /// emits nothing and reads back as an empty list, never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<OtherPlayerDto> player
    {
      get { return _player; }
    }
    
    private readonly List<RareMonsterDto> _rare_monster = new List<RareMonsterDto>();
    [global::ProtoBuf.ProtoMember(5, Name=@"rare_monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RareMonsterDto> rare_monster
    {
      get { return _rare_monster; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
