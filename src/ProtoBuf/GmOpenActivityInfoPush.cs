/*
 * Push message delivering a repeated list of GmOpenActivityDto entries as protobuf field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GmOpenActivityInfoPush")]
  public class GmOpenActivityInfoPush : IExtensible
  {
    
    /// <summary>
    /// Readonly list that exists from construction. Decoding appends each received entry, and an
    /// empty list puts nothing on the wire.
    /// </summary>
    private readonly List<GmOpenActivityDto> _gm_activity_dto = new List<GmOpenActivityDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"gm_activity_dto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GmOpenActivityDto> gm_activity_dto
    {
      get { return _gm_activity_dto; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
