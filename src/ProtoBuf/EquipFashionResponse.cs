/*
 * Returns one fashion_id at protobuf tag 1, mapped by protobuf-net, with unknown fields held in
 * the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipFashionResponse")]
  public class EquipFashionResponse : IExtensible
  {
    
    private int _fashion_id;
    /// <summary>
    /// Zero is not sent, so an absent field and an id of 0 both read back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fashion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fashion_id
    {
      get { return _fashion_id; }
      set { _fashion_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
