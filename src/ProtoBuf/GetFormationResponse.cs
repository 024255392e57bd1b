/*
 * Returns the player's formation slot as a single optional protobuf-net integer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetFormationResponse")]
  public class GetFormationResponse : IExtensible
  {
    
    /// <summary>
    /// Slot 0 is the default and is not sent, so a reader that receives no tag 1 sees slot 0; a
    /// negative slot would take ten varint bytes.
    /// </summary>
    private int _player_formation_slot;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_formation_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_formation_slot
    {
      get { return _player_formation_slot; }
      set { _player_formation_slot = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
