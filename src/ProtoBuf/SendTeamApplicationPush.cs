/*
 * Pushes the sending player's details as a single nested message in field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendTeamApplicationPush")]
  public class SendTeamApplicationPush : IExtensible
  {
    
    /// <summary>
    /// Null by default, and then not written. When set, the nested object is serialized
    /// length-prefixed; a receiver of an empty push sees null.
    /// </summary>
    private TeamOpPlayerDto _sender;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TeamOpPlayerDto))]
    public TeamOpPlayerDto sender
    {
      get { return _sender; }
      set { _sender = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
