/*
 * Carries one boolean flag as a protobuf-net message; false is the declared default and is left
 * off the wire, so a false request serializes to an empty message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RideMountRequest")]
  public class RideMountRequest : IExtensible
  {
    
    private bool _is_ride;
    /// <summary>
    /// Varint field 1: true is written as the two bytes 0x08 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_ride", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_ride
    {
      get { return _is_ride; }
      set { _is_ride = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
