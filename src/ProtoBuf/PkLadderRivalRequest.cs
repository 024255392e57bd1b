/*
 * Request message with a revenge flag (field 1) and a rival id (field 2), both optional.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PkLadderRivalRequest")]
  public class PkLadderRivalRequest : IExtensible
  {
    
    /// <summary>
    /// Only true is written; false and absent decode alike.
    /// </summary>
    private bool _revenge;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"revenge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool revenge
    {
      get { return _revenge; }
      set { _revenge = value; }
    }
    
    /// <summary>
    /// Sent as a varint and omitted at 0; a negative id would take ten bytes.
    /// </summary>
    private int _rival_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rival_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rival_id
    {
      get { return _rival_id; }
      set { _rival_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
