/*
 * Requests team information for one activity as a protobuf-net message with a single optional
 * integer field, activity_id.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetActivityTeamInfoRequest")]
  public class GetActivityTeamInfoRequest : IExtensible
  {
    
    /// <summary>
    /// An activity_id of 0 equals the DefaultValue and is not written. The receiver therefore reads
    /// 0 whether it was sent or omitted.
    /// </summary>
    private int _activity_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
