/*
 * Returns guild applicant entries as a repeated protobuf-net field of GuildApplyMemberDto items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGuildApplyMemberInfoResponse")]
  public class GetGuildApplyMemberInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Each applicant is a separate tag 1 entry; an empty list is sent as nothing and decodes back
    /// to an empty list.
    /// </summary>
    private readonly List<GuildApplyMemberDto> _apply_member = new List<GuildApplyMemberDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"apply_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GuildApplyMemberDto> apply_member
    {
      get { return _apply_member; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
