/*
 * Declares a protobuf-net message holding a required Result code on field 1 and an optional int,
 * open_time, on field 2. The nested enum fixes the integer values that travel on the wire.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterGameResponse")]
  public class EnterGameResponse : IExtensible
  {
    
    private EnterGameResponse.Result _result;
    /// <summary>
    /// The initializer matches the DefaultValue attribute below, which is what lets an absent field
    /// 2 read back as 0.
    /// </summary>
    private int _open_time= (int)0;
    private IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EnterGameResponse.Result result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// Optional with a default of 0: protobuf-net skips writing it when it is 0, and an incoming
    /// message without field 2 leaves it at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"open_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int open_time
    {
      get { return _open_time; }
      set { _open_time = value; }
    }

    /// <summary>
    /// Written as its integer: OK travels as 1 and SERVER_NOT_OPEN as 2, so renumbering a member
    /// changes what peers decode.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SERVER_NOT_OPEN", Value=2)]
      SERVER_NOT_OPEN = 2
    }
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
