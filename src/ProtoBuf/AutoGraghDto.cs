/*
 * Defines a protobuf-net message with two required fields, a varint player id and a string, plus
 * an extension holder that keeps unknown fields read from the wire so they are written back out on
 * re-serialization.
 */
using System;
using ProtoBuf;
namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"AutoGraghDto")]
  public partial class AutoGraghDto : IExtensible
  {
    private int _player_id;
    private string _autogragh;
    [ProtoMember(1, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    [ProtoMember(2, IsRequired = true, Name = @"autogragh", DataFormat = DataFormat.Default)]
    public string autogragh
    {
      get { return _autogragh; }
      set { _autogragh = value; }
    }
    
    /// <summary>
    /// Stays null until GetExtensionObject is called with createIfMissing true, which happens when
    /// reading meets a tag this class does not declare.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
