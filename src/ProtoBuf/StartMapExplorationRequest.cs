/*
 * Protobuf-net request carrying a single optional varint int, map_config_id, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartMapExplorationRequest")]
  public class StartMapExplorationRequest : IExtensible
  {
    
    private int _map_config_id;
    /// <summary>
    /// A value of 0 equals the default and is not written, so the message then serializes to zero
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int map_config_id
    {
      get { return _map_config_id; }
      set { _map_config_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
