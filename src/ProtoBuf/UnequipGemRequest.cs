/*
 * Sends equipId under tag 1 and an integer solt under tag 2, both varints in a protobuf-net
 * message. Either field at 0 is omitted and reads back as 0. For example, equipId 7 with solt 2
 * encodes as the four bytes 08 07 10 02.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnequipGemRequest")]
  public class UnequipGemRequest : IExtensible
  {
    
    private int _equipId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipId
    {
      get { return _equipId; }
      set { _equipId = value; }
    }
    
    private int _solt;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"solt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int solt
    {
      get { return _solt; }
      set { _solt = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
