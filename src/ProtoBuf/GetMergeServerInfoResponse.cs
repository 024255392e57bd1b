/*
 * Response message wrapping one MergeGiftInfoDto, merge_info, as embedded field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMergeServerInfoResponse")]
  public class GetMergeServerInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Null is the default, so a null value writes nothing and a reply without field 1 decodes with
    /// merge_info null; check it before dereferencing.
    /// </summary>
    private MergeGiftInfoDto _merge_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"merge_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MergeGiftInfoDto))]
    public MergeGiftInfoDto merge_info
    {
      get { return _merge_info; }
      set { _merge_info = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
