/*
 * Wraps one HeadImageDto as a nested message under tag 1 of a protobuf-net message. The field
 * defaults to null and is written, length-prefixed, only when set. An empty request therefore
 * reads back with head_image null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UploadHeadImageRequest")]
  public class UploadHeadImageRequest : IExtensible
  {
    
    private HeadImageDto _head_image;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"head_image", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(HeadImageDto))]
    public HeadImageDto head_image
    {
      get { return _head_image; }
      set { _head_image = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
