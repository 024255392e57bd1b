/*
 * Holds two integers for one protobuf-net message, each property wrapping a private field; peers
 * match the fields by tag number, so changing a tag breaks older peers while renaming a property
 * does not.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuicklyBuyRequest")]
  public class QuicklyBuyRequest : IExtensible
  {
    
    private int _buy_count;
    /// <summary>
    /// Varint under tag 1, so a count of 3 is sent as the bytes 08 03. A count of 0 equals the
    /// DefaultValue and is left out, and the reader still gets 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buy_count
    {
      get { return _buy_count; }
      set { _buy_count = value; }
    }
    
    private int _buy_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buy_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buy_type
    {
      get { return _buy_type; }
      set { _buy_type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
