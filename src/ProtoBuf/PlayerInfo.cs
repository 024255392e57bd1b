/*
 * Carries one player's summary record as a protobuf-net message: nine optional fields with tags 1
 * to 9, eight of them ints and one a string, plus a slot for unknown fields. The serializer reads
 * and writes each property through its backing field. A value equal to its declared default (0, or
 * the empty string for name) is left off the wire, and on reading an absent tag leaves the
 * initializer's value in place. Tags the class does not declare are kept in the extension object,
 * so decoding and re-encoding carries them through.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerInfo")]
  public class PlayerInfo : IExtensible
  {
    
    /// <summary>
    /// Tag 1. TwosComplement writes the int as a plain varint, so a negative value such as -1 takes
    /// ten bytes, while 0 is not written at all.
    /// </summary>
    private int _auxiliary_pet_cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"auxiliary_pet_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int auxiliary_pet_cfg_id
    {
      get { return _auxiliary_pet_cfg_id; }
      set { _auxiliary_pet_cfg_id = value; }
    }
    
    /// <summary>
    /// The tags run in alphabetical order of the field names. Renumbering one changes the wire
    /// format, and peers built against the old numbers would read it as a different field.
    /// </summary>
    private int _clothes_cfg_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"clothes_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int clothes_cfg_id
    {
      get { return _clothes_cfg_id; }
      set { _clothes_cfg_id = value; }
    }
    
    private int _delete_time_left;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"delete_time_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int delete_time_left
    {
      get { return _delete_time_left; }
      set { _delete_time_left = value; }
    }
    
    private int _equip_wing_cfg_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equip_wing_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equip_wing_cfg_id
    {
      get { return _equip_wing_cfg_id; }
      set { _equip_wing_cfg_id = value; }
    }
    
    /// <summary>
    /// Tag 5 in this message. Tags are scoped per message, so PokeDexInfoDto using id at tag 1 does
    /// not conflict with it.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    private int _level;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    
    /// <summary>
    /// Initialised to "" to match DefaultValue(""). An absent tag 7 therefore reads back as an
    /// empty string, not null, and an empty name is not written.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    
    private int _profession;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
    
    private int _weapon_cfg_id;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"weapon_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weapon_cfg_id
    {
      get { return _weapon_cfg_id; }
      set { _weapon_cfg_id = value; }
    }
  
    /// <summary>
    /// Extensible.GetExtensionObject creates this only when createIfMissing is true. It stores
    /// fields whose tags this class does not declare.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
