/*
 * A protobuf-net message carrying one nested GuildApplyMemberDto, apply_member, at field tag 1,
 * plus an extension store for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyJoinGuildPush")]
  public class ApplyJoinGuildPush : IExtensible
  {
    
    private GuildApplyMemberDto _apply_member;
    /// <summary>
    /// Written as a nested message; a null apply_member, the default, writes nothing, so a reader
    /// gets null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"apply_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GuildApplyMemberDto))]
    public GuildApplyMemberDto apply_member
    {
      get { return _apply_member; }
      set { _apply_member = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
