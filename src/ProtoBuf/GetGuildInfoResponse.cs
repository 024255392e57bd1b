/*
 * Response message wrapping a single GuildDto as embedded message field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGuildInfoResponse")]
  public class GetGuildInfoResponse : IExtensible
  {
    
    /// <summary>
    /// The default is null, so a null guild is left out, and a reply without field 1 decodes with
    /// guild still null; check it before use.
    /// </summary>
    private GuildDto _guild;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GuildDto))]
    public GuildDto guild
    {
      get { return _guild; }
      set { _guild = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
