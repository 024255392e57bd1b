/*
 * Carries an error text, a signed error_id and an unsigned msg_id at tags 1 to 3, all handled by
 * protobuf-net, with unknown fields kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ErrorPush")]
  public class ErrorPush : IExtensible
  {
    
    private string _err_info = "";
    /// <summary>
    /// An empty err_info equals DefaultValue("") and is not sent; when tag 1 is missing the
    /// property keeps its "" initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string err_info
    {
      get { return _err_info; }
      set { _err_info = value; }
    }
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    
    private uint _msg_id;
    /// <summary>
    /// For a uint, TwosComplement yields a plain varint of at most five bytes; 0 is omitted, so a
    /// missing msg_id reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"msg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint msg_id
    {
      get { return _msg_id; }
      set { _msg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
