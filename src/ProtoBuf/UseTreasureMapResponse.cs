/*
 * Protocol-buffer response with a single int field, event_id, as field 1; fields not in the
 * contract are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseTreasureMapResponse")]
  public class UseTreasureMapResponse : IExtensible
  {
    
    private int _event_id;
    /// <summary>
    /// Skipped on the wire when 0; a reader that gets an empty message sees event_id as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int event_id
    {
      get { return _event_id; }
      set { _event_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
