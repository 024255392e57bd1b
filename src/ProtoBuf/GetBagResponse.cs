/*
 * Returns the bag contents as one optional ItemBagDto in field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetBagResponse")]
  public class GetBagResponse : IExtensible
  {
    
    /// <summary>
    /// Defaults to null. A null bag is not written, and a reply without field 1 leaves bag null, so
    /// callers must check for that.
    /// </summary>
    private ItemBagDto _bag;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ItemBagDto))]
    public ItemBagDto bag
    {
      get { return _bag; }
      set { _bag = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
