/*
 * Request message with two optional ints, last_id (field 1) and num (field 2).
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMailListRequest")]
  public class GetMailListRequest : IExtensible
  {
    
    /// <summary>
    /// 0 is the default and is never written, so a last_id of 0 arrives as an absent field and
    /// reads back as 0.
    /// </summary>
    private int _last_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"last_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_id
    {
      get { return _last_id; }
      set { _last_id = value; }
    }
    
    /// <summary>
    /// Varint with tag byte 0x10, so num 20 encodes as 10 14; 0 is omitted in the same way.
    /// </summary>
    private int _num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
