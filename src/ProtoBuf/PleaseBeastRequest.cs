/*
 * Sends a beast_cfg_id at tag 2 and a repeated list of BeastSoul messages at tag 1, as a
 * protobuf-net request.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PleaseBeastRequest")]
  public class PleaseBeastRequest : IExtensible
  {
    
    /// <summary>
    /// The list is readonly and has a getter only. The serializer appends decoded items to it, and
    /// callers fill it with Add. Each element is written as its own tag-1 entry, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly List<BeastSoul> _ate_soul = new List<BeastSoul>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ate_soul", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BeastSoul> ate_soul
    {
      get { return _ate_soul; }
    }
    
    private int _beast_cfg_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"beast_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beast_cfg_id
    {
      get { return _beast_cfg_id; }
      set { _beast_cfg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
