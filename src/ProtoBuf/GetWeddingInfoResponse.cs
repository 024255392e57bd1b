/*
 * Response message wrapping a single MarryOrderDto as nested protobuf field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetWeddingInfoResponse")]
  public class GetWeddingInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Stays null when the sender leaves field 1 out, and a null marry_order is not written, so
    /// null is how absence shows on both sides.
    /// </summary>
    private MarryOrderDto _marry_order;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"marry_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MarryOrderDto))]
    public MarryOrderDto marry_order
    {
      get { return _marry_order; }
      set { _marry_order = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
