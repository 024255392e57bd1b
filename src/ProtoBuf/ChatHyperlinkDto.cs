/*
 * Describes one protobuf hyperlink entry: a required type enum plus optional position and id
 * fields. Every optional member defaults to 0 and is left off the wire when it equals 0, so a
 * reader cannot tell an explicit 0 from an absent field. ChatDto and PrivateChatDto use the class
 * as a list element.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"ChatHyperlinkDto")]
  public class ChatHyperlinkDto : IExtensible
  {
    
    /// <summary>
    /// This required enum is always written as a varint of its underlying integer.
    /// </summary>
    private ChatHyperlinkType _hyperlink_type;
    [ProtoMember(1, IsRequired = true, Name=@"hyperlink_type", DataFormat = DataFormat.TwosComplement)]
    public ChatHyperlinkType hyperlink_type
    {
      get { return _hyperlink_type; }
      set { _hyperlink_type = value; }
    }
    
    /// <summary>
    /// start_index and length are plain integers. Nothing here checks them against any text length
    /// or against each other.
    /// </summary>
    private int _start_index = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"start_index", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int start_index
    {
      get { return _start_index; }
      set { _start_index = value; }
    }
    
    private int _length = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"length", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int length
    {
      get { return _length; }
      set { _length = value; }
    }
    
    /// <summary>
    /// pet_id, pet_spirit_id, quality, trade_item_id, quick_function_id and signet_id all follow
    /// the same default-zero rule. A sender can set only the ones that apply, and the rest cost no
    /// bytes.
    /// </summary>
    private int _pet_id = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    
    private int _pet_spirit_id = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"pet_spirit_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_spirit_id
    {
      get { return _pet_spirit_id; }
      set { _pet_spirit_id = value; }
    }
    
    private int _quality = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    
    private int _trade_item_id = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"trade_item_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int trade_item_id
    {
      get { return _trade_item_id; }
      set { _trade_item_id = value; }
    }
    
    private int _quick_function_id = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"quick_function_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int quick_function_id
    {
      get { return _quick_function_id; }
      set { _quick_function_id = value; }
    }
    
    private int _signet_id = default(int);
    [ProtoMember(9, IsRequired = false, Name=@"signet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int signet_id
    {
      get { return _signet_id; }
      set { _signet_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
