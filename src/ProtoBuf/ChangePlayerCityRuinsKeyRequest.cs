/*
 * Protobuf request carrying a single integer key count, key_num, on tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangePlayerCityRuinsKeyRequest")]
  public class ChangePlayerCityRuinsKeyRequest : IExtensible
  {
    
    /// <summary>
    /// Zero is the declared default, so a key_num of 0 is not written; negative values encode as
    /// ten-byte varints.
    /// </summary>
    private int _key_num;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key_num
    {
      get { return _key_num; }
      set { _key_num = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
