/*
 * Response message with a bool has_guild (field 1) and an int online_num (field 2), both optional
 * and omitted from the wire when they hold their defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGuildOnlineNumResponse")]
  public class GetGuildOnlineNumResponse : IExtensible
  {
    
    /// <summary>
    /// false is the default and is not written, so a reply without field 1 reads as has_guild
    /// false.
    /// </summary>
    private bool _has_guild;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"has_guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool has_guild
    {
      get { return _has_guild; }
      set { _has_guild = value; }
    }
    
    /// <summary>
    /// Varint with tag byte 0x10; an online_num of 0 is skipped.
    /// </summary>
    private int _online_num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"online_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int online_num
    {
      get { return _online_num; }
      set { _online_num = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
