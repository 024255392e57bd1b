/*
 * Declares a protobuf-net message with two repeated int fields, new_online_player on tag 1 and
 * new_offline_player on tag 2. Each list is created with the instance and exposed only through a
 * getter, so deserialization appends into the existing list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterGamePush")]
  public class EnterGamePush : IExtensible
  {
    
    /// <summary>
    /// readonly keeps both lists non-null; an empty list writes nothing at all.
    /// </summary>
    private readonly List<int> _new_online_player = new List<int>();
    private readonly List<int> _new_offline_player = new List<int>();
    private IExtension extensionObject;
    /// <summary>
    /// Not packed, so each element goes out as its own tag plus varint; order and duplicates are
    /// kept, for example [5, 5] writes field 1 twice.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"new_online_player", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> new_online_player
    {
      get { return _new_online_player; }
    }

    [global::ProtoBuf.ProtoMember(2, Name=@"new_offline_player", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> new_offline_player
    {
      get { return _new_offline_player; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
