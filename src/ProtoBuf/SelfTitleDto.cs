/*
 * Holds a list of title entries as a protobuf-net message with a single repeated field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelfTitleDto")]
  public class SelfTitleDto : IExtensible
  {
    
    /// <summary>
    /// Created up front with no setter, so readers never see null; an empty list writes nothing.
    /// </summary>
    private readonly List<TitleInfoDto> _title_info = new List<TitleInfoDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"title_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<TitleInfoDto> title_info
    {
      get { return _title_info; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
