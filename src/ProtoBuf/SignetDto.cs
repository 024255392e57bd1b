/*
 * Protobuf-net message holding two ints, two bools and a repeated list of SignetPropertyDto
 * sub-messages under tags 1 to 5. Zero and false are the declared defaults and are omitted when
 * serializing. A field missing on decode keeps the zero or false it starts with.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SignetDto")]
  public class SignetDto : IExtensible
  {
    
    private int _cfgId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cfgId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cfgId
    {
      get { return _cfgId; }
      set { _cfgId = value; }
    }
    
    private bool _equiped;
    /// <summary>
    /// A bool is encoded as a varint 0 or 1, so true on tag 2 becomes bytes 10 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equiped", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool equiped
    {
      get { return _equiped; }
      set { _equiped = value; }
    }
    
    private int _id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    private bool _save;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"save", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool save
    {
      get { return _save; }
      set { _save = value; }
    }
    
    /// <summary>
    /// The list is readonly and has only a getter, so the serializer adds decoded entries to this
    /// same instance and callers change its contents instead of replacing it. Each element is
    /// written as its own length-delimited tag-5 entry, and an empty list writes nothing.
    /// </summary>
    private readonly List<SignetPropertyDto> _signet_property = new List<SignetPropertyDto>();
    [global::ProtoBuf.ProtoMember(5, Name=@"signet_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SignetPropertyDto> signet_property
    {
      get { return _signet_property; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
