/*
 * Returns a BackUserDto as the nested message in field 1 of a protobuf-net reply.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClaimBackScoreRewardResponse")]
  public class ClaimBackScoreRewardResponse : IExtensible
  {
    
    /// <summary>
    /// A null back_info matches the default and is skipped; when set, DataFormat.Default writes it
    /// as a length-prefixed sub-message, and a reply without field 1 leaves it null.
    /// </summary>
    private BackUserDto _back_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"back_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BackUserDto))]
    public BackUserDto back_info
    {
      get { return _back_info; }
      set { _back_info = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
