/*
 * Protobuf-net reply with a player_id integer at tag 1 and a result code at tag 2. The nested enum
 * defines the result values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreatePlayerResponse")]
  public class CreatePlayerResponse : IExtensible
  {
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    /// <summary>
    /// The field is initialised to OK, which is also the DefaultValue, so an OK result is never
    /// written. A reply lacking tag 2 reads back as OK.
    /// </summary>
    private CreatePlayerResponse.Result _result = CreatePlayerResponse.Result.OK;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(CreatePlayerResponse.Result.OK)]
    public CreatePlayerResponse.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// The enum declares the single member OK, which is mapped to wire value 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
