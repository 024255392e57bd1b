/*
 * Describes one row of a glamour ranking as a protobuf-net message: a guild name, a player id, a
 * player name and a score under tags 1 to 4. Only fields that differ from their DefaultValue are
 * written, so a row with a score of 0 and empty names carries just the player id.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankByGlamourForManDto")]
  public class RankByGlamourForManDto : IExtensible
  {
    
    /// <summary>
    /// Empty by default; a guild name of "" is not sent, and a reader gets "" back rather than
    /// null.
    /// </summary>
    private string _guild_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    private string _player_name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    
    private int _score;
    /// <summary>
    /// Varint under tag 4 with key byte 20, so a score of 150 encodes as 20 96 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
