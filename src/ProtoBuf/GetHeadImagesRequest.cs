/*
 * Request message pairing an int img_type (field 1) with a repeated list of QueryHeadImageDto
 * entries (field 2).
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetHeadImagesRequest")]
  public class GetHeadImagesRequest : IExtensible
  {
    
    /// <summary>
    /// Skipped when 0, so the receiver sees 0 whether or not it was set.
    /// </summary>
    private int _img_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"img_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int img_type
    {
      get { return _img_type; }
      set { _img_type = value; }
    }
    
    /// <summary>
    /// Each element becomes a separate length-delimited record with tag byte 0x12, and the list is
    /// filled in place on decoding.
    /// </summary>
    private readonly List<QueryHeadImageDto> _query_player_info = new List<QueryHeadImageDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"query_player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<QueryHeadImageDto> query_player_info
    {
      get { return _query_player_info; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
