/*
 * Declares a protobuf-net message with one int, player_id, on wire field 1, keeping undeclared
 * incoming fields in the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetOtherPlayerBasicInfoRequest")]
  public class GetOtherPlayerBasicInfoRequest : IExtensible
  {
    
    private int _player_id;
    private IExtension extensionObject;
    /// <summary>
    /// Required, so it is written even when 0; a negative id would take ten varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
