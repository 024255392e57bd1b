/*
 * Declares a protobuf-net message wrapping one PlayerDto, player, as wire field 1, with undeclared
 * fields kept in the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPlayerInfoResponse")]
  public class GetPlayerInfoResponse : IExtensible
  {
    
    private PlayerDto _player;
    private IExtension extensionObject;
    /// <summary>
    /// Encoded by PlayerDto's own contract and nested under tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PlayerDto player
    {
      get { return _player; }
      set { _player = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
