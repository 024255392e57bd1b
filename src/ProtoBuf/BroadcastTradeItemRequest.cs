/*
 * A protobuf-net message with an optional bool, free, at tag 1 and an int, item_id, at tag 2, plus
 * an extension store for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BroadcastTradeItemRequest")]
  public class BroadcastTradeItemRequest : IExtensible
  {
    
    private bool _free;
    /// <summary>
    /// Written as a varint of 0 or 1; false is the declared default, so it is not written and reads
    /// back as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"free", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool free
    {
      get { return _free; }
      set { _free = value; }
    }
    
    private int _item_id;
    /// <summary>
    /// Written as a plain varint; an item_id of 0 is the default and is left out when written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
