/*
 * Response message returning a repeated list of integer activity_cfg_id values as protobuf field
 * 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetTimingActivityOpenInfoResponse")]
  public class GetTimingActivityOpenInfoResponse : IExtensible
  {
    
    /// <summary>
    /// The list exists from construction and cannot be replaced. Decoding appends to it, and
    /// duplicates are kept as received.
    /// </summary>
    private readonly List<int> _activity_cfg_id = new List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"activity_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> activity_cfg_id
    {
      get { return _activity_cfg_id; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
