/*
 * Protobuf-net message carrying guild_id, guild_name and inviter_name as fields 1 to 3. Each field
 * is optional with a declared default that is left off the wire, so an all-default message encodes
 * to no field bytes. Unknown fields read from the wire are kept in the extension slot and written
 * back on re-serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InviteJoinGuildPush")]
  public class InviteJoinGuildPush : IExtensible
  {
    
    private int _guild_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    
    /// <summary>
    /// Both string fields start as "" to match their DefaultValue, so an absent field reads back as
    /// an empty string, never null.
    /// </summary>
    private string _guild_name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    
    private string _inviter_name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"inviter_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string inviter_name
    {
      get { return _inviter_name; }
      set { _inviter_name = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
