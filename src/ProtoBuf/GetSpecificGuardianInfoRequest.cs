/*
 * Request message selecting an entry by integer cfg_id in protobuf field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetSpecificGuardianInfoRequest")]
  public class GetSpecificGuardianInfoRequest : IExtensible
  {
    
    /// <summary>
    /// Written as a varint. A cfg_id of 0 equals the default, so it is omitted, and the reader
    /// cannot tell it from no value.
    /// </summary>
    private int _cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
