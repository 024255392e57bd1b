/*
 * Returns one BeastDto as optional field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetBeastInfoResponse")]
  public class GetBeastInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Defaults to null. A null beast is not written, and if field 1 is missing the property stays
    /// null after reading.
    /// </summary>
    private BeastDto _beast;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"beast", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BeastDto))]
    public BeastDto beast
    {
      get { return _beast; }
      set { _beast = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
