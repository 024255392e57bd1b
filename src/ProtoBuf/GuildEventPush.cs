/*
 * Push message wrapping one GuildEventDto as nested field 1, which is encoded length-delimited.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildEventPush")]
  public class GuildEventPush : IExtensible
  {
    
    /// <summary>
    /// Null by default. A null guild_event is skipped on write, and on read it stays null when the
    /// sender left it out.
    /// </summary>
    private GuildEventDto _guild_event;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GuildEventDto))]
    public GuildEventDto guild_event
    {
      get { return _guild_event; }
      set { _guild_event = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
