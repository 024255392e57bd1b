/*
 * Holds a protobuf record with three required fields (a share type, a player id and a player name)
 * plus two optional pet fields. The pet fields are dropped from the wire while they hold their
 * defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"ClientShareDto")]
  public class ClientShareDto : IExtensible
  {
    
    private ClientShareType _share_type;
    [ProtoMember(1, IsRequired = true, Name=@"share_type", DataFormat = DataFormat.TwosComplement)]
    public ClientShareType share_type
    {
      get { return _share_type; }
      set { _share_type = value; }
    }
    
    private int _player_id;
    [ProtoMember(2, IsRequired = true, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    /// <summary>
    /// This field is required but has no initializer, so it stays null until it is assigned or
    /// read.
    /// </summary>
    private string _player_name;
    [ProtoMember(3, IsRequired = true, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    
    /// <summary>
    /// A 0 id and an empty pet_name both mean nothing was sent. A real id of 0 cannot be told apart
    /// from an absent one.
    /// </summary>
    private int _pet_cfg_id = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"pet_cfg_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_cfg_id
    {
      get { return _pet_cfg_id; }
      set { _pet_cfg_id = value; }
    }
    
    private string _pet_name = "";
    [ProtoMember(5, IsRequired = false, Name=@"pet_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string pet_name
    {
      get { return _pet_name; }
      set { _pet_name = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
