/*
 * Sends one string, new_name, as field 1; it starts as and defaults to "", so an empty name yields
 * a zero-length message that decodes back as "", with unknown fields kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RenameGuildRequest")]
  public class RenameGuildRequest : IExtensible
  {
    
    private string _new_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string new_name
    {
      get { return _new_name; }
      set { _new_name = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
