/*
 * Announces a leader change, carrying the new and old leader as TeamOpPlayerDto submessages under
 * tags 1 and 2 of a protobuf-net message. Both default to null and are written, length-prefixed,
 * only when set. A reader must therefore allow for either leader being null after decoding.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TransferLeaderPush")]
  public class TransferLeaderPush : IExtensible
  {
    
    private TeamOpPlayerDto _new_leader;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TeamOpPlayerDto))]
    public TeamOpPlayerDto new_leader
    {
      get { return _new_leader; }
      set { _new_leader = value; }
    }
    
    private TeamOpPlayerDto _old_leader;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"old_leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TeamOpPlayerDto))]
    public TeamOpPlayerDto old_leader
    {
      get { return _old_leader; }
      set { _old_leader = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
