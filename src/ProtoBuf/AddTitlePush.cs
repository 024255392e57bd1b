/*
 * A protobuf-net message with one optional int, title_id, at field tag 1, plus an extension store
 * for fields it does not know.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddTitlePush")]
  public class AddTitlePush : IExtensible
  {
    
    private int _title_id;
    /// <summary>
    /// Written as a plain varint; 0 matches the declared default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int title_id
    {
      get { return _title_id; }
      set { _title_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
