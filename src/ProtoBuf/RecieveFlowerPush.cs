/*
 * Holds a pushed message with five integer fields and one string, numbered 1 to 6 in the order
 * declared; protobuf-net reads and writes them through the public properties, and incoming fields
 * this class does not declare are kept in the extension object so they survive a later
 * re-serialize.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecieveFlowerPush")]
  public class RecieveFlowerPush : IExtensible
  {
    
    private int _add_relation;
    /// <summary>
    /// Each int field defaults to 0, which is skipped when writing, so a receiver cannot tell an
    /// explicit 0 from an absent field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"add_relation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int add_relation
    {
      get { return _add_relation; }
      set { _add_relation = value; }
    }
    
    private int _config_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int config_id
    {
      get { return _config_id; }
      set { _config_id = value; }
    }
    
    private int _num;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    
    /// <summary>
    /// Starts as "" to match DefaultValue(""), so a fresh instance and one decoded without field 4
    /// both report an empty name, and an empty name is never sent.
    /// </summary>
    private string _send_name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"send_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string send_name
    {
      get { return _send_name; }
      set { _send_name = value; }
    }
    
    private int _sender_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sender_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sender_id
    {
      get { return _sender_id; }
      set { _sender_id = value; }
    }
    
    private int _total_relation;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"total_relation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_relation
    {
      get { return _total_relation; }
      set { _total_relation = value; }
    }
  
    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject only when createIfMissing is true; it stays
    /// null for messages with no unknown fields.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
