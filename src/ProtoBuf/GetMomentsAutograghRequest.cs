/*
 * Request message sending a list of int player_id values as repeated field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMomentsAutograghRequest")]
  public class GetMomentsAutograghRequest : IExtensible
  {
    
    /// <summary>
    /// Not packed: ids 5 and 9 go out as 08 05 08 09, one tag per value; an empty list sends
    /// nothing.
    /// </summary>
    private readonly List<int> _player_id = new List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> player_id
    {
      get { return _player_id; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
