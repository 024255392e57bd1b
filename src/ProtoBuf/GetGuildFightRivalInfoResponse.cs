/*
 * Protobuf-net message carrying a list of GuildFightRivalDto entries as repeated field 1, plus a
 * slot for fields this class does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGuildFightRivalInfoResponse")]
  public class GetGuildFightRivalInfoResponse : IExtensible
  {
    
    /// <summary>
    /// The list has no setter, so decoding adds items to it, and an empty list writes no bytes.
    /// </summary>
    private readonly List<GuildFightRivalDto> _rival = new List<GuildFightRivalDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rival", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GuildFightRivalDto> rival
    {
      get { return _rival; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
