/*
 * Protobuf-net message of three optional varint ints under tags 1 to 3, each omitted when 0. It is
 * the element type of SignetDto.signet_property, so several of these nest inside one SignetDto as
 * length-delimited entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SignetPropertyDto")]
  public class SignetPropertyDto : IExtensible
  {
    
    /// <summary>
    /// The value is carried as a plain int rather than an enum type, so any number, including one
    /// with no SignetAttributeType member, decodes and round-trips unchanged.
    /// </summary>
    private int _signetAttribute;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"signetAttribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signetAttribute
    {
      get { return _signetAttribute; }
      set { _signetAttribute = value; }
    }
    
    private int _signetQuality;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"signetQuality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signetQuality
    {
      get { return _signetQuality; }
      set { _signetQuality = value; }
    }
    
    private int _signetValue;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"signetValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signetValue
    {
      get { return _signetValue; }
      set { _signetValue = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
