/*
 * Pushes a player id together with a list of title ids; the id is skipped on the wire when zero,
 * and the list travels as repeated field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeTitlePush")]
  public class ChangeTitlePush : IExtensible
  {
    
    private int _playerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    
    /// <summary>
    /// Getter-only list: callers fill it with Add or Clear rather than assigning it, and incoming
    /// ids are appended in the order received.
    /// </summary>
    private readonly List<int> _titleIds = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"titleIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> titleIds
    {
      get { return _titleIds; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
