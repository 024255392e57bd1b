/*
 * Protobuf-net message with one boolean, combat, as field 1, plus an extension slot for unknown
 * wire fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JoinAdvancedPvpCombatRequest")]
  public class JoinAdvancedPvpCombatRequest : IExtensible
  {
    
    /// <summary>
    /// False equals the declared default, so only a true value is actually written.
    /// </summary>
    private bool _combat;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"combat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool combat
    {
      get { return _combat; }
      set { _combat = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
