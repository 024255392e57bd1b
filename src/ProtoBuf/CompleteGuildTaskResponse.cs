/*
 * Protobuf-net reply with three optional integers at tags 1 to 3: guild_status, guild_task_id and
 * star. Each is encoded as a plain varint.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompleteGuildTaskResponse")]
  public class CompleteGuildTaskResponse : IExtensible
  {
    
    private int _guild_status;
    /// <summary>
    /// TwosComplement means a standard varint. A negative value such as -1 is sign-extended and
    /// takes ten bytes, while 0 is omitted because it equals the DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_status
    {
      get { return _guild_status; }
      set { _guild_status = value; }
    }
    
    private int _guild_task_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_task_id
    {
      get { return _guild_task_id; }
      set { _guild_task_id = value; }
    }
    
    /// <summary>
    /// star follows the same rule, so a star of 0 and an absent field both read back as 0.
    /// </summary>
    private int _star;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
