/*
 * Request message holding one integer field, npc_location, sent as a plain varint.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NpcDialogRequest")]
  public class NpcDialogRequest : IExtensible
  {
    
    /// <summary>
    /// When left at 0 it is not serialized, so the receiver cannot tell 0 apart from unset.
    /// </summary>
    private int _npc_location;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"npc_location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int npc_location
    {
      get { return _npc_location; }
      set { _npc_location = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
