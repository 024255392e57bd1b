/*
 * Protobuf-net request with two optional integers: cfg_id at tag 1 and compose_num at tag 2. Both
 * are plain varints skipped when 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ComposePetEggRequest")]
  public class ComposePetEggRequest : IExtensible
  {
    
    private int _cfg_id;
    /// <summary>
    /// Because the DefaultValue is 0, an unset cfg_id and an explicit 0 are indistinguishable to
    /// the receiver.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    
    private int _compose_num;
    /// <summary>
    /// A negative count would be sign-extended to a ten-byte varint; 0 is omitted entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"compose_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int compose_num
    {
      get { return _compose_num; }
      set { _compose_num = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
