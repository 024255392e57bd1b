/*
 * Carries three required int fields as a protobuf-net message; each is always written, even when
 * zero, as a varint keyed by its tag, and unknown fields read from the wire are kept in the
 * extension object for re-serialization.
 */
using System;
using ProtoBuf;
namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"CollectionNpcDto")]
  public partial class CollectionNpcDto : IExtensible
  {
    private int _cfg_id;
    private int _location;
    private int _next_available;
    [ProtoMember(1, IsRequired = true, Name = @"cfg_id", DataFormat = DataFormat.TwosComplement)]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    [ProtoMember(2, IsRequired = true, Name = @"location", DataFormat = DataFormat.TwosComplement)]
    public int location
    {
      get { return _location; }
      set { _location = value; }
    }
    /// <summary>
    /// Tag 3 is this value's wire identity: renaming the property is harmless, but changing the
    /// number breaks compatibility with data already encoded.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"next_available", DataFormat = DataFormat.TwosComplement)]
    public int next_available
    {
      get { return _next_available; }
      set { _next_available = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
