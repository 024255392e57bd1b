/*
 * Declares a protobuf-net message with a required int, player_id, on tag 1 and a nested
 * TransFormationDto, now_statues, on tag 2. Undeclared fields are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TransformationPush")]
  public class TransformationPush : IExtensible
  {
    
    private int _player_id;
    private TransFormationDto _now_statues;
    private IExtension extensionObject;
    /// <summary>
    /// Always written, including 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    /// <summary>
    /// Encoded by the TransFormationDto contract and carried length-prefixed under tag 2; the name
    /// now_statues is used as it stands.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"now_statues", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TransFormationDto now_statues
    {
      get { return _now_statues; }
      set { _now_statues = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
