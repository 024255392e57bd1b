/*
 * Push message with a repeated nested player message (field 1) and a scene id (field 2), so
 * several players can arrive in one message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherPlayerEnterScenePush")]
  public class OtherPlayerEnterScenePush : IExtensible
  {
    
    /// <summary>
    /// Get-only and never null; an empty list means no player entries were sent.
    /// </summary>
    private readonly List<OtherPlayerDto> _player = new List<OtherPlayerDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<OtherPlayerDto> player
    {
      get { return _player; }
    }
    
    /// <summary>
    /// Sent as a varint; 0 is the default and is omitted.
    /// </summary>
    private int _scene_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scene_id
    {
      get { return _scene_id; }
      set { _scene_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
