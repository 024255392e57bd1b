/*
 * Request message carrying one int, gem_type, as field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMarketGemInfoRequest")]
  public class GetMarketGemInfoRequest : IExtensible
  {
    
    /// <summary>
    /// Varint after tag 0x08, so gem_type 2 encodes as 08 02; gem_type 0 is not sent, so the
    /// receiver sees it as absent and reads 0.
    /// </summary>
    private int _gem_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gem_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gem_type
    {
      get { return _gem_type; }
      set { _gem_type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
