/*
 * Response message returning HeadImageDto entries as repeated field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetHeadImagesResponse")]
  public class GetHeadImagesResponse : IExtensible
  {
    
    /// <summary>
    /// An empty list writes nothing, and because the field is readonly, decoding into an existing
    /// instance adds to whatever entries it already holds.
    /// </summary>
    private readonly List<HeadImageDto> _head_image = new List<HeadImageDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"head_image", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<HeadImageDto> head_image
    {
      get { return _head_image; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
