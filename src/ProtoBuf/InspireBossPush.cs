/*
 * Protobuf-net message with one string, player_name, as field 1, plus an extension slot that keeps
 * unknown wire fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InspireBossPush")]
  public class InspireBossPush : IExtensible
  {
    
    /// <summary>
    /// Starts as an empty string to match the declared default, so a missing field on read leaves
    /// "" rather than null.
    /// </summary>
    private string _player_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
