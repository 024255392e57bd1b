/*
 * Pushes a nested MarryPlayerDto as field 1 and an integer response as varint field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseInviteMarriagePush")]
  public class ResponseInviteMarriagePush : IExtensible
  {
    
    /// <summary>
    /// Null by default and omitted while null, so a push without field 1 leaves invited_player
    /// null.
    /// </summary>
    private MarryPlayerDto _invited_player;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"invited_player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MarryPlayerDto))]
    public MarryPlayerDto invited_player
    {
      get { return _invited_player; }
      set { _invited_player = value; }
    }
    
    /// <summary>
    /// A plain int, not an enum, so any value passes through; 0 is the DefaultValue and is not
    /// written.
    /// </summary>
    private int _response;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"response", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int response
    {
      get { return _response; }
      set { _response = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
