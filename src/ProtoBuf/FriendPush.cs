/*
 * Pushes one friend entry to the client as a protobuf-net message: a two-way flag, a name and a
 * player id in optional fields 1 to 3. Each field is dropped on write when it matches its
 * DefaultValue.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendPush")]
  public class FriendPush : IExtensible
  {
    
    /// <summary>
    /// False equals the DefaultValue, so it is not written. The receiver cannot tell a false flag
    /// from an absent one.
    /// </summary>
    private bool _is_two_way;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_two_way", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_two_way
    {
      get { return _is_two_way; }
      set { _is_two_way = value; }
    }
    
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    
    /// <summary>
    /// Encoded as a TwosComplement varint. An id of 0 is the default, so it never reaches the wire.
    /// </summary>
    private int _player_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
