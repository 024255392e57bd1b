/*
 * Carries a five-field protobuf request in which four varint ints and one nested PositionDto are
 * mapped by tag numbers 1 to 5 through protobuf-net, with unrecognized fields kept in the
 * extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterSceneRequest")]
  public class EnterSceneRequest : IExtensible
  {
    
    private int _load_player_count;
    /// <summary>
    /// Like every int here, 0 equals the DefaultValue and is left out of the payload, so the
    /// receiver reads 0 whether it was sent or not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"load_player_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int load_player_count
    {
      get { return _load_player_count; }
      set { _load_player_count = value; }
    }
    
    private PositionDto _position;
    /// <summary>
    /// Serialized as a length-delimited sub-message only when position is non-null; null writes
    /// nothing for tag 2, and a reader that finds no tag 2 keeps null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PositionDto))]
    public PositionDto position
    {
      get { return _position; }
      set { _position = value; }
    }
    
    private int _respawn_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"respawn_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int respawn_id
    {
      get { return _respawn_id; }
      set { _respawn_id = value; }
    }
    
    private int _scene_id;
    /// <summary>
    /// scene_id and scene_type use tags 4 and 5; on the wire the numbers identify them, not the
    /// property names.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scene_id
    {
      get { return _scene_id; }
      set { _scene_id = value; }
    }
    
    private int _scene_type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"scene_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scene_type
    {
      get { return _scene_type; }
      set { _scene_type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
