/*
 * Defines two protobuf-net messages built around repeated ItemDto lists: WeddingGiftDto pairs a
 * name and a player id with one list, and MergeGiftInfoDto pairs two required strings with two
 * separate lists. Every list is readonly and filled by appending during reading, and each message
 * keeps unknown fields in its extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"WeddingGiftDto")]
  public partial class WeddingGiftDto : IExtensible
  {
    private string _name;
    private int _player_id;
    private readonly List<ItemDto> _item 
      = new List<ItemDto>();
    
    /// <summary>
    /// Tags, not declaration order, fix wire identity: name is 1, item 2 and player_id 3 even
    /// though the fields are declared in another order.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [ProtoMember(2, Name = @"item", DataFormat = DataFormat.Default)]
    public List<ItemDto> item
    {
      get { return _item; }
    }
    [ProtoMember(3, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"MergeGiftInfoDto")]
  public partial class MergeGiftInfoDto : IExtensible
  {
    private string _merge_server;
    private string _merge_time;
    private readonly List<ItemDto> _item_info 
      = new List<ItemDto>();
    
    /// <summary>
    /// Kept apart from _item_info by its own tag 4, so the two lists never mix on the wire; each
    /// item read goes to whichever list its tag names.
    /// </summary>
    private readonly List<ItemDto> _extra_item_info 
      = new List<ItemDto>();
    
    [ProtoMember(1, IsRequired = true, Name = @"merge_server", DataFormat = DataFormat.Default)]
    public string merge_server
    {
      get { return _merge_server; }
      set { _merge_server = value; }
    }
    [ProtoMember(2, IsRequired = true, Name = @"merge_time", DataFormat = DataFormat.Default)]
    public string merge_time
    {
      get { return _merge_time; }
      set { _merge_time = value; }
    }
    [ProtoMember(3, Name = @"item_info", DataFormat = DataFormat.Default)]
    public List<ItemDto> item_info
    {
      get { return _item_info; }
    }
    [ProtoMember(4, Name = @"extra_item_info", DataFormat = DataFormat.Default)]
    public List<ItemDto> extra_item_info
    {
      get { return _extra_item_info; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
