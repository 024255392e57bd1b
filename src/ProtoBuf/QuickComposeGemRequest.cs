/*
 * Describes one gem-compose request as a protobuf-net message. It has a bool flag (tag 1), three
 * ints (tags 2, 3 and 5), and two repeated ItemDto lists (tags 4 and 6). Scalars equal to their
 * defaults (false or 0) are skipped when writing. The lists are filled in place rather than
 * replaced. Tags the class does not declare are held in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuickComposeGemRequest")]
  public class QuickComposeGemRequest : IExtensible
  {
    
    /// <summary>
    /// A bool encodes as a varint 0 or 1. False is the default, so only true is actually sent.
    /// </summary>
    private bool _cost_gem_on_equipment;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cost_gem_on_equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool cost_gem_on_equipment
    {
      get { return _cost_gem_on_equipment; }
      set { _cost_gem_on_equipment = value; }
    }
    
    private int _equipment_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipment_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipment_id
    {
      get { return _equipment_id; }
      set { _equipment_id = value; }
    }
    
    private int _gem_cfg_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gem_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gem_cfg_id
    {
      get { return _gem_cfg_id; }
      set { _gem_cfg_id = value; }
    }
    
    /// <summary>
    /// Readonly with no setter. The serializer adds each decoded tag-4 ItemDto to this same
    /// instance, and senders use Add. An empty list produces no bytes.
    /// </summary>
    private readonly List<ItemDto> _gem_in_bag = new List<ItemDto>();
    [global::ProtoBuf.ProtoMember(4, Name=@"gem_in_bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ItemDto> gem_in_bag
    {
      get { return _gem_in_bag; }
    }
    
    /// <summary>
    /// Tag 5 sits after the list at tag 4 because the tags follow alphabetical field order, not
    /// declaration grouping.
    /// </summary>
    private int _gem_on_equipment;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gem_on_equipment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gem_on_equipment
    {
      get { return _gem_on_equipment; }
      set { _gem_on_equipment = value; }
    }
    
    /// <summary>
    /// The same pattern as gem_in_bag, but at tag 6. Each element is a separate length-prefixed
    /// entry, so element order is preserved.
    /// </summary>
    private readonly List<ItemDto> _item_in_market = new List<ItemDto>();
    [global::ProtoBuf.ProtoMember(6, Name=@"item_in_market", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ItemDto> item_in_market
    {
      get { return _item_in_market; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
