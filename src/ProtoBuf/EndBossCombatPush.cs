/*
 * Describes a five-field push message that mixes a nested PlayerChangeDto, a bool, two ints and a
 * string, each mapped by tag through protobuf-net, with unknown fields kept in the extension
 * object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EndBossCombatPush")]
  public class EndBossCombatPush : IExtensible
  {
    
    private PlayerChangeDto _change;
    /// <summary>
    /// Encoded as a length-delimited nested message; when tag 1 is absent the property stays null,
    /// so readers must check change before using it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PlayerChangeDto))]
    public PlayerChangeDto change
    {
      get { return _change; }
      set { _change = value; }
    }
    
    private bool _is_win;
    /// <summary>
    /// A false is_win equals its default and is omitted, so a loss and a missing flag look the same
    /// to the reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_win
    {
      get { return _is_win; }
      set { _is_win = value; }
    }
    
    private int _rank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    
    private string _terminator_name = "";
    /// <summary>
    /// An empty name matches DefaultValue("") and is not sent; a receiver that gets no tag 4 keeps
    /// the "" initializer rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"terminator_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string terminator_name
    {
      get { return _terminator_name; }
      set { _terminator_name = value; }
    }
    
    private int _totol_damage;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"totol_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totol_damage
    {
      get { return _totol_damage; }
      set { _totol_damage = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
