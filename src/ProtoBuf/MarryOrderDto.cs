/*
 * Describes an order as a protobuf-net message: an id, two required nested player records, two
 * ints, and a repeated list of further records of the same MarryPlayerDto shape. Nested records
 * are written as length-prefixed sub-messages, and the list is filled by appending during reading,
 * so it is never null. MarryPlayerDto mixes required fields, which are always written, with two
 * optional ids that are skipped when zero and read back as zero when absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"MarryOrderDto")]
  public partial class MarryOrderDto : IExtensible
  {
    private int _marry_id;
    private MarryPlayerDto _main_player_info = null;
    private MarryPlayerDto _other_player_info = null;
    private int _engage_time;
    private int _marry_scope;
    /// <summary>
    /// Readonly and created up front: the property has no setter, so protobuf-net reads tag 6 by
    /// adding to this same list, and callers must add to or clear it rather than replace it.
    /// </summary>
    private readonly List<MarryPlayerDto> _guest 
      = new List<MarryPlayerDto>();
    
    [ProtoMember(1, IsRequired = true, Name = @"marry_id", DataFormat = DataFormat.TwosComplement)]
    public int marry_id
    {
      get { return _marry_id; }
      set { _marry_id = value; }
    }
    /// <summary>
    /// Nested message written under tag 2 with wire type 2, key byte (2&lt;&lt;3)|2 = 0x12,
    /// followed by the sub-message's length and bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"main_player_info", DataFormat = DataFormat.Default)]
    public MarryPlayerDto main_player_info
    {
      get { return _main_player_info; }
      set { _main_player_info = value; }
    }
    [ProtoMember(3, IsRequired = true, Name = @"other_player_info", DataFormat = DataFormat.Default)]
    public MarryPlayerDto other_player_info
    {
      get { return _other_player_info; }
      set { _other_player_info = value; }
    }
    [ProtoMember(4, IsRequired = true, Name = @"engage_time", DataFormat = DataFormat.TwosComplement)]
    public int engage_time
    {
      get { return _engage_time; }
      set { _engage_time = value; }
    }
    [ProtoMember(5, IsRequired = true, Name = @"marry_scope", DataFormat = DataFormat.TwosComplement)]
    public int marry_scope
    {
      get { return _marry_scope; }
      set { _marry_scope = value; }
    }
    /// <summary>
    /// Not marked required: each element becomes its own tag-6 entry, and an empty list writes
    /// nothing at all.
    /// </summary>
    [ProtoMember(6, Name = @"guest", DataFormat = DataFormat.Default)]
    public List<MarryPlayerDto> guest
    {
      get { return _guest; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"MarryPlayerDto")]
  public partial class MarryPlayerDto : IExtensible
  {
    private int _player_id;
    private string _player_name;
    private int _profession;
    private int _cloth_id = default(int);
    private int _weapon_id = default(int);
    [ProtoMember(1, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    [ProtoMember(2, IsRequired = true, Name = @"player_name", DataFormat = DataFormat.Default)]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    [ProtoMember(3, IsRequired = true, Name = @"profession", DataFormat = DataFormat.TwosComplement)]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
    /// <summary>
    /// DefaultValue matches the field initializer: a zero cloth_id is not written, and on reading
    /// an absent tag 4 leaves the initializer's zero in place; weapon_id below follows the same
    /// rule.
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name = @"cloth_id", DataFormat = DataFormat.TwosComplement)]
    public int cloth_id
    {
      get { return _cloth_id; }
      set { _cloth_id = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name = @"weapon_id", DataFormat = DataFormat.TwosComplement)]
    public int weapon_id
    {
      get { return _weapon_id; }
      set { _weapon_id = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
