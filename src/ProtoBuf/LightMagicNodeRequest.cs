/*
 * Protobuf-net message with one integer, loop_cfg_id, as field 1, plus an extension slot for
 * unknown wire fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LightMagicNodeRequest")]
  public class LightMagicNodeRequest : IExtensible
  {
    
    private int _loop_cfg_id;
    /// <summary>
    /// Zero equals the default and is omitted; negative values encode as ten-byte varints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"loop_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int loop_cfg_id
    {
      get { return _loop_cfg_id; }
      set { _loop_cfg_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
