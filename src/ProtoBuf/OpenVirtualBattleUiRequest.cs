/*
 * Request message with a single bool, open, as field 1; it uses the same layout as
 * OpenVirtualBattleUiPush.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenVirtualBattleUiRequest")]
  public class OpenVirtualBattleUiRequest : IExtensible
  {
    
    /// <summary>
    /// Defaults to false, so sending false writes no bytes for this field.
    /// </summary>
    private bool _open;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"open", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool open
    {
      get { return _open; }
      set { _open = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
