/*
 * Data object holding three byte arrays, big_head_image, mid_head_image and small_head_image, in
 * fields 1, 2 and 4. It also holds an integer player_id in field 3 and an integer upload_time in
 * field 5. The arrays are carried as length-delimited fields, and nothing here checks their size
 * or content.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeadImageDto")]
  public class HeadImageDto : IExtensible
  {
    
    /// <summary>
    /// Null by default and omitted while null, so a reader gets null for any image the sender left
    /// out.
    /// </summary>
    private byte[] _big_head_image = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"big_head_image", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] big_head_image
    {
      get { return _big_head_image; }
      set { _big_head_image = value; }
    }
    
    /// <summary>
    /// Follows the same null rule as big_head_image.
    /// </summary>
    private byte[] _mid_head_image = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mid_head_image", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] mid_head_image
    {
      get { return _mid_head_image; }
      set { _mid_head_image = value; }
    }
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    /// <summary>
    /// Follows the same null-by-default rule. Each image field is independent, so any subset of the
    /// three may be present.
    /// </summary>
    private byte[] _small_head_image = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"small_head_image", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] small_head_image
    {
      get { return _small_head_image; }
      set { _small_head_image = value; }
    }
    
    /// <summary>
    /// A plain int varint; 0 is omitted as the default, and this class does not state the unit.
    /// </summary>
    private int _upload_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"upload_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int upload_time
    {
      get { return _upload_time; }
      set { _upload_time = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
