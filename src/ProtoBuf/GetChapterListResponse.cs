/*
 * Returns the chapter list as a repeated field 1 of ChapterDto entries in a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetChapterListResponse")]
  public class GetChapterListResponse : IExtensible
  {
    
    /// <summary>
    /// Get-only and never null. Deserialization appends into this instance, and an empty list sends
    /// nothing.
    /// </summary>
    private readonly List<ChapterDto> _chapter = new List<ChapterDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"chapter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChapterDto> chapter
    {
      get { return _chapter; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
