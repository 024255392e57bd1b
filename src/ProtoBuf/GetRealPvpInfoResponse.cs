/*
 * A response contract wrapping one optional nested RealPvpInfoDto, info, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRealPvpInfoResponse")]
  public class GetRealPvpInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Left null when tag 1 is missing. Assigning null causes the field to be omitted on write.
    /// </summary>
    private RealPvpInfoDto _info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(RealPvpInfoDto))]
    public RealPvpInfoDto info
    {
      get { return _info; }
      set { _info = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
