/*
 * Declares a protobuf-net message of nine optional fields on tags 1 to 9: ints, strings and bools.
 * Each field has an initializer equal to its DefaultValue attribute. protobuf-net skips writing
 * any field that still holds its default, and a field absent from the wire keeps its initializer.
 * For example, player_id 7 and name "A" with everything else left at default produce only tags 1
 * and 2 on the wire.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetOtherPlayerBasicInfoResponse")]
  public class GetOtherPlayerBasicInfoResponse : IExtensible
  {
    
    /// <summary>
    /// These initializers must match the DefaultValue attributes below. That match is what lets an
    /// omitted field read back as the same value the sender left out.
    /// </summary>
    private int _player_id= (int)0;
    private string _name = "";
    private int _level= (int)0;
    private int _profession= (int)0;
    private int _clothes_id= (int)0;
    private bool _is_in_team= false;
    private bool _is_online= false;
    private int _guild_id= (int)0;
    private string _guild_name = "";
    private IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }

    /// <summary>
    /// Strings go out as length-prefixed UTF-8; "" equals the default and is not written, and a
    /// missing tag 2 leaves name as "", not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// level is skipped on write when 0; for example, level 30 becomes one tag byte plus one varint
    /// byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"clothes_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int clothes_id
    {
      get { return _clothes_id; }
      set { _clothes_id = value; }
    }

    /// <summary>
    /// Bools travel as varint 0 or 1; since false is the default, only true is ever written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"is_in_team", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_in_team
    {
      get { return _is_in_team; }
      set { _is_in_team = value; }
    }

    /// <summary>
    /// The same rule holds for is_online: false is omitted, so a receiver cannot tell "sent false"
    /// from "not sent".
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"is_online", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_online
    {
      get { return _is_online; }
      set { _is_online = value; }
    }

    /// <summary>
    /// guild_id of 0 is omitted on write and reads back as 0 when missing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }

    /// <summary>
    /// guild_name is written only when it is not "", and it defaults to "" when tag 9 is absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }

    /// <summary>
    /// Unknown tags above 9 from a peer are kept here rather than dropped.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
