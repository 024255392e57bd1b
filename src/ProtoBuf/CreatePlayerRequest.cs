/*
 * Protobuf-net request with a name string at tag 1 and a profession_id integer at tag 2.
 * Default-valued fields are not written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreatePlayerRequest")]
  public class CreatePlayerRequest : IExtensible
  {
    
    private string _player_name = "";
    /// <summary>
    /// The field starts as "" to match the DefaultValue, so an empty name is omitted; other names
    /// are written length-prefixed UTF-8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    
    private int _profession_id;
    /// <summary>
    /// Plain varint. A value of 0 equals the default and is dropped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"profession_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int profession_id
    {
      get { return _profession_id; }
      set { _profession_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
