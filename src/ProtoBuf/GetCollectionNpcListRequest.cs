/*
 * Requests the collection NPC list for one map id, sent as a single optional protobuf-net field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCollectionNpcListRequest")]
  public class GetCollectionNpcListRequest : IExtensible
  {
    
    /// <summary>
    /// Zero is the default and is not written, so a map id of 0 and an absent one decode alike.
    /// </summary>
    private int _map_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
