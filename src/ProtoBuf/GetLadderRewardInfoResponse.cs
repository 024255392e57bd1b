/*
 * Response message holding a repeated list of LadderRewardDto values in field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetLadderRewardInfoResponse")]
  public class GetLadderRewardInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Getter-only, so protobuf-net adds decoded items to this instance's list rather than
    /// replacing it; zero items produce zero bytes.
    /// </summary>
    private readonly List<LadderRewardDto> _reward = new List<LadderRewardDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<LadderRewardDto> reward
    {
      get { return _reward; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
