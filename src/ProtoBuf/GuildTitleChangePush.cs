/*
 * Push message carrying a guild name and a new title as strings in fields 1 and 2, plus two
 * integers, player_id and positon, in fields 3 and 4. protobuf-net maps each by tag, and unknown
 * fields go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildTitleChangePush")]
  public class GuildTitleChangePush : IExtensible
  {
    
    /// <summary>
    /// Starts as an empty string, matching DefaultValue, so an empty name is left off the wire and
    /// reads back as empty.
    /// </summary>
    private string _guild_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    
    /// <summary>
    /// Follows the same empty-string rule as guild_name.
    /// </summary>
    private string _new_title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string new_title
    {
      get { return _new_title; }
      set { _new_title = value; }
    }
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    /// <summary>
    /// Tag 4 alone fixes this field's place in the encoding, and a value of 0 is omitted as the
    /// default.
    /// </summary>
    private int _positon;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"positon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int positon
    {
      get { return _positon; }
      set { _positon = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
