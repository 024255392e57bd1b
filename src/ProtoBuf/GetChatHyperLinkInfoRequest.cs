/*
 * Asks for the details behind a chat hyperlink as a protobuf-net message with five optional
 * integer fields: pet, pet spirit, player, signet and trade item ids. Each field is a
 * TwosComplement varint and is left out on write when it equals 0, so a receiver sees 0 for any id
 * not set.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetChatHyperLinkInfoRequest")]
  public class GetChatHyperLinkInfoRequest : IExtensible
  {
    
    /// <summary>
    /// Field numbers 1 to 5 here follow the alphabetical order of the names. Renumbering any of
    /// them would break decoding by the other side.
    /// </summary>
    private int _pet_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    
    private int _pet_spirit_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pet_spirit_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_spirit_id
    {
      get { return _pet_spirit_id; }
      set { _pet_spirit_id = value; }
    }
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    private int _signet_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"signet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signet_id
    {
      get { return _signet_id; }
      set { _signet_id = value; }
    }
    
    /// <summary>
    /// A trade_item_id of 300 takes two bytes as a varint, while a negative id takes ten.
    /// </summary>
    private int _trade_item_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"trade_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trade_item_id
    {
      get { return _trade_item_id; }
      set { _trade_item_id = value; }
    }
  
    /// <summary>
    /// Keeps fields this contract does not declare, so they survive a read followed by a re-write.
    /// Extensible creates it on first demand when createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
