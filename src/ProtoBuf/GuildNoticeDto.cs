/*
 * Represents a protobuf record of two required ids and an ordered list of string parameters.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"GuildNoticeDto")]
  public class GuildNoticeDto : IExtensible
  {
    
    private int _guild_id;
    [ProtoMember(1, IsRequired = true, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
    public int guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    
    private int _notice_id;
    [ProtoMember(2, IsRequired = true, Name=@"notice_id", DataFormat = DataFormat.TwosComplement)]
    public int notice_id
    {
      get { return _notice_id; }
      set { _notice_id = value; }
    }
    
    /// <summary>
    /// The repeated strings keep their order on the wire, each written as its own field 3. With no
    /// strings, nothing is written and the reader gets an empty list.
    /// </summary>
    private readonly List<string> _param = new List<string>();
    [ProtoMember(3, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> param
    {
      get { return _param; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
