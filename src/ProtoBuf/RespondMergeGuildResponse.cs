/*
 * Returns new_guild_id on field 1 and an integer result on field 2, both varints, with unknown
 * fields preserved in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespondMergeGuildResponse")]
  public class RespondMergeGuildResponse : IExtensible
  {
    
    /// <summary>
    /// Both default to 0 and a 0 is not written, so a message with only result set decodes with
    /// new_guild_id as 0.
    /// </summary>
    private int _new_guild_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_guild_id
    {
      get { return _new_guild_id; }
      set { _new_guild_id = value; }
    }
    
    private int _result;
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
