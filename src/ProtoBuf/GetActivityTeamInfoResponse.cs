/*
 * Returns team information as a repeated field 1 of ActivityTeamInfoDto entries in a protobuf-net
 * message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetActivityTeamInfoResponse")]
  public class GetActivityTeamInfoResponse : IExtensible
  {
    
    /// <summary>
    /// The list is get-only and never null, because deserialization appends into this instance. An
    /// empty list writes no field-1 records.
    /// </summary>
    private readonly List<ActivityTeamInfoDto> _activity_info = new List<ActivityTeamInfoDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"activity_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ActivityTeamInfoDto> activity_info
    {
      get { return _activity_info; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
