/*
 * Bundles a guild notice, a general notice and a list of timed notices as one protobuf-net
 * message. The two single notices default to null and are written as nested messages only when
 * set. The list is repeated under tag 3, one entry per element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimedNoticePush")]
  public class TimedNoticePush : IExtensible
  {
    
    private GuildNoticeDto _guild_notice;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GuildNoticeDto))]
    public GuildNoticeDto guild_notice
    {
      get { return _guild_notice; }
      set { _guild_notice = value; }
    }
    
    private NoticeDto _notice;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(NoticeDto))]
    public NoticeDto notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    
    /// <summary>
    /// Read-only reference: decoding appends to this list, so an instance reused across reads keeps
    /// its earlier entries.
    /// </summary>
    private readonly List<TimedNoticeDto> _timed_notice = new List<TimedNoticeDto>();
    [global::ProtoBuf.ProtoMember(3, Name=@"timed_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<TimedNoticeDto> timed_notice
    {
      get { return _timed_notice; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
