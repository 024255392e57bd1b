/*
 * Represents a protobuf record of a required notice id, an ordered list of string parameters and
 * an optional message text. ChatDto embeds it as its notice field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"NoticeDto")]
  public class NoticeDto : IExtensible
  {
    
    private int _notice_id;
    [ProtoMember(1, IsRequired = true, Name=@"notice_id", DataFormat = DataFormat.TwosComplement)]
    public int notice_id
    {
      get { return _notice_id; }
      set { _notice_id = value; }
    }
    
    private readonly List<string> _param = new List<string>();
    [ProtoMember(2, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> param
    {
      get { return _param; }
    }
    
    /// <summary>
    /// Empty text equals the default and is omitted, so a reader sees an empty string whether or
    /// not the sender set one.
    /// </summary>
    private string _msg = "";
    [ProtoMember(3, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
