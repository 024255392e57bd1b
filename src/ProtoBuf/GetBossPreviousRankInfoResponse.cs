/*
 * Returns the previous boss ranking as a repeated field 1 of WorldBossRankDto entries in a
 * protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetBossPreviousRankInfoResponse")]
  public class GetBossPreviousRankInfoResponse : IExtensible
  {
    
    /// <summary>
    /// This list is get-only and created up front, so deserialization appends into it. An empty
    /// list writes no field-1 records.
    /// </summary>
    private readonly List<WorldBossRankDto> _previous_rank = new List<WorldBossRankDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"previous_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WorldBossRankDto> previous_rank
    {
      get { return _previous_rank; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
