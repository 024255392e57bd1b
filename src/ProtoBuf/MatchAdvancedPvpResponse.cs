/*
 * Response message holding one optional flag as field 1, which protobuf-net omits when it is
 * false.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MatchAdvancedPvpResponse")]
  public class MatchAdvancedPvpResponse : IExtensible
  {
    
    /// <summary>
    /// Because false equals the declared default, a reply of false and a reply without the field
    /// decode the same way.
    /// </summary>
    private bool _is_match;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_match", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_match
    {
      get { return _is_match; }
      set { _is_match = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
