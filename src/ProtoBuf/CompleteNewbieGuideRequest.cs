/*
 * Protobuf-net request with a single guide_id integer at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompleteNewbieGuideRequest")]
  public class CompleteNewbieGuideRequest : IExtensible
  {
    
    private int _guide_id;
    /// <summary>
    /// Plain varint. Since the DefaultValue is 0, sending guide_id 0 produces an empty message
    /// body.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guide_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guide_id
    {
      get { return _guide_id; }
      set { _guide_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
