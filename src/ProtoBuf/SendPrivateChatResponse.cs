/*
 * Reports the outcome of a private message as a protobuf-net message with one enum field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendPrivateChatResponse")]
  public class SendPrivateChatResponse : IExtensible
  {
    
    /// <summary>
    /// The initializer and the default are both OTHER_BLACK_YOU, the enum's only member. That value
    /// is therefore not written, and a message with no field also reads back as OTHER_BLACK_YOU.
    /// </summary>
    private SendPrivateChatResponse.Result _result = SendPrivateChatResponse.Result.OTHER_BLACK_YOU;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(SendPrivateChatResponse.Result.OTHER_BLACK_YOU)]
    public SendPrivateChatResponse.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OTHER_BLACK_YOU", Value=1)]
      OTHER_BLACK_YOU = 1
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
