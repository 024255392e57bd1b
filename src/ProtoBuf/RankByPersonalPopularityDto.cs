/*
 * Describes one row of a personal popularity ranking: a popularity value, a player id, a player
 * name, a profession and a zone name under tags 1 to 5. The protobuf-net attributes give each
 * field's tag and encoding, and values equal to their DefaultValue are not written. Tags the class
 * does not know are held in the extension object and written back out with it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankByPersonalPopularityDto")]
  public class RankByPersonalPopularityDto : IExtensible
  {
    
    private int _personal_popularity;
    /// <summary>
    /// Tag 1 with key byte 08, so a popularity of 300 encodes as 08 AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"personal_popularity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int personal_popularity
    {
      get { return _personal_popularity; }
      set { _personal_popularity = value; }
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
    
    private int _profession;
    /// <summary>
    /// Integer under tag 4; a profession of 0 is not sent, so it reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
    
    private string _zone_name = "";
    /// <summary>
    /// Length-prefixed UTF-8 under tag 5 with key byte 2A; it starts as "", so it is null only if a
    /// caller sets it to null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"zone_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zone_name
    {
      get { return _zone_name; }
      set { _zone_name = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
