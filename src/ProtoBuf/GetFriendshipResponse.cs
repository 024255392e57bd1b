/*
 * Answers a friendship query with one optional protobuf-net bool flag for the blacklist state.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetFriendshipResponse")]
  public class GetFriendshipResponse : IExtensible
  {
    
    /// <summary>
    /// Only true is written; false is the default, so an absent tag 1 decodes as false.
    /// </summary>
    private bool _is_black;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_black", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_black
    {
      get { return _is_black; }
      set { _is_black = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
