/*
 * Push message that wraps a single nested guild info message as field 1, serialized by
 * protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MergeGuildPush")]
  public class MergeGuildPush : IExtensible
  {
    
    /// <summary>
    /// Reference type with a null default. When the sender leaves it out, this stays null, so
    /// readers must check it before use.
    /// </summary>
    private GuildBasicInfoDto _guild_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GuildBasicInfoDto))]
    public GuildBasicInfoDto guild_info
    {
      get { return _guild_info; }
      set { _guild_info = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
