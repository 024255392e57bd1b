/*
 * Describes one team member as a protobuf-net message with eight optional fields under tags 1 to
 * 8: six integers, a name string and an online flag. Each field is written only when it differs
 * from its default of zero, false or the empty string. As a result, a reader cannot tell an
 * explicit default from a field that was never sent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamPlayerDto")]
  public class TeamPlayerDto : IExtensible
  {
    
    /// <summary>
    /// Integer fields here use TwosComplement, a plain varint, so small non-negative values stay
    /// short on the wire.
    /// </summary>
    private int _clothes_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"clothes_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int clothes_id
    {
      get { return _clothes_id; }
      set { _clothes_id = value; }
    }
    
    private int _guild_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    
    /// <summary>
    /// Starts as the empty string rather than null, so reading a message without tag 4 still yields
    /// a usable string; an empty name matches the default and is not written.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    
    /// <summary>
    /// A value such as 300 takes the two varint bytes 0xAC 0x02, while any negative value takes ten
    /// bytes.
    /// </summary>
    private int _offline_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"offline_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int offline_time
    {
      get { return _offline_time; }
      set { _offline_time = value; }
    }
    
    /// <summary>
    /// Encoded as a varint 0 or 1; false is the default, so only true reaches the wire.
    /// </summary>
    private bool _online;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool online
    {
      get { return _online; }
      set { _online = value; }
    }
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    private int _profession;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
  
    /// <summary>
    /// Keeps fields from the stream that this contract does not define, so they are written back
    /// when the object is serialized again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
