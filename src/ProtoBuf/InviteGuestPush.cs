/*
 * Protobuf-net message wrapping one nested MarryOrderDto as field 1, plus an extension slot for
 * unknown wire fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InviteGuestPush")]
  public class InviteGuestPush : IExtensible
  {
    
    /// <summary>
    /// Stays null until assigned or read; a null nested message is not written, so a reader sees
    /// the field as absent.
    /// </summary>
    private MarryOrderDto _marry_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"marry_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MarryOrderDto))]
    public MarryOrderDto marry_info
    {
      get { return _marry_info; }
      set { _marry_info = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
