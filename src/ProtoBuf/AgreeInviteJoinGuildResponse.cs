/*
 * A protobuf-net message with two optional ints, leave_guild_left_time at tag 1 and result at tag
 * 2, plus an extension store for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AgreeInviteJoinGuildResponse")]
  public class AgreeInviteJoinGuildResponse : IExtensible
  {
    
    private int _leave_guild_left_time;
    /// <summary>
    /// Written as a plain varint; a 0 is the declared default, so it is left out when written and
    /// reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leave_guild_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leave_guild_left_time
    {
      get { return _leave_guild_left_time; }
      set { _leave_guild_left_time = value; }
    }
    
    private int _result;
    /// <summary>
    /// Same encoding at tag 2; a result of 0 is not written and a reader that finds no tag 2 also
    /// gets 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
