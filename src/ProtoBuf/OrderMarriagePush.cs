/*
 * Push message with four optional fields: a flag, a nested player message and two integers.
 * protobuf-net writes each one only when it differs from its default, so a receiver sees false,
 * null or 0 for anything left out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderMarriagePush")]
  public class OrderMarriagePush : IExtensible
  {
    
    /// <summary>
    /// Field 1; false is not written.
    /// </summary>
    private bool _is_order;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_order
    {
      get { return _is_order; }
      set { _is_order = value; }
    }
    
    /// <summary>
    /// Field 2. It stays null unless the sender included it, so check it before reading its
    /// members.
    /// </summary>
    private MarryPlayerDto _main_player;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"main_player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MarryPlayerDto))]
    public MarryPlayerDto main_player
    {
      get { return _main_player; }
      set { _main_player = value; }
    }
    
    /// <summary>
    /// Field 3, a varint where an absent field and a value of 0 decode alike.
    /// </summary>
    private int _marry_scope;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"marry_scope", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int marry_scope
    {
      get { return _marry_scope; }
      set { _marry_scope = value; }
    }
    
    /// <summary>
    /// Field 4, a signed 32-bit value sent as a varint; 0 is not written and negative values take
    /// ten bytes.
    /// </summary>
    private int _order_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"order_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int order_time
    {
      get { return _order_time; }
      set { _order_time = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
