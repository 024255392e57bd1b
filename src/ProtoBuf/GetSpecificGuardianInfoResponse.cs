/*
 * Response message wrapping one MapGuardianDto as nested field 1, which is encoded
 * length-delimited inside this message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetSpecificGuardianInfoResponse")]
  public class GetSpecificGuardianInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Starts null, and a null value is not serialized, so code reading this message should check
    /// map_guardian for null before using it.
    /// </summary>
    private MapGuardianDto _map_guardian;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_guardian", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MapGuardianDto))]
    public MapGuardianDto map_guardian
    {
      get { return _map_guardian; }
      set { _map_guardian = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
