/*
 * Protobuf-net message carrying five optional fields: account_id (1), identifying_code (2),
 * my_pos_in_queue (3), result (4) and total_num_in_queue (5). Integers are plain varints whose
 * zero default is omitted, the string defaults to "" and the nested Result enum defaults to OK,
 * each left off the wire when it equals its default. The two queue fields reuse the names in
 * LoginUpdateQueueWaitNumPush but carry different numbers there. Unknown wire fields are kept in
 * the extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginLsResultPush")]
  public class LoginLsResultPush : IExtensible
  {
    
    /// <summary>
    /// Field 1 here and in LoginGsRequest, with identifying_code as field 2 in both.
    /// </summary>
    private int _account_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"account_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int account_id
    {
      get { return _account_id; }
      set { _account_id = value; }
    }
    
    private string _identifying_code = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"identifying_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string identifying_code
    {
      get { return _identifying_code; }
      set { _identifying_code = value; }
    }
    
    /// <summary>
    /// Numbered 3 here but 1 in LoginUpdateQueueWaitNumPush, so values must be copied by name, not
    /// by reinterpreting bytes.
    /// </summary>
    private int _my_pos_in_queue;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"my_pos_in_queue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int my_pos_in_queue
    {
      get { return _my_pos_in_queue; }
      set { _my_pos_in_queue = value; }
    }
    
    /// <summary>
    /// Initialized to OK since the enum has no member at 0; OK also matches DefaultValue, so a
    /// message with no field 4 reads back as OK.
    /// </summary>
    private LoginLsResultPush.Result _result = LoginLsResultPush.Result.OK;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(LoginLsResultPush.Result.OK)]
    public LoginLsResultPush.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// Numbered 5 here but 2 in LoginUpdateQueueWaitNumPush; zero is omitted on write.
    /// </summary>
    private int _total_num_in_queue;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total_num_in_queue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_num_in_queue
    {
      get { return _total_num_in_queue; }
      set { _total_num_in_queue = value; }
    }
    
    /// <summary>
    /// Four members valued 1 to 4: OK, ERROR_ACCOUNT_OR_PWD, LOCKED and WAIT_QUEUE; adding one
    /// needs a new unused value and a matching ProtoEnum attribute.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"ERROR_ACCOUNT_OR_PWD", Value=2)]
      ERROR_ACCOUNT_OR_PWD = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"LOCKED", Value=3)]
      LOCKED = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"WAIT_QUEUE", Value=4)]
      WAIT_QUEUE = 4
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
