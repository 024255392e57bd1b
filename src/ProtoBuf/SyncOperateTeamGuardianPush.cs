/*
 * Protobuf-net message pairing an optional int, assist_count under tag 1 and omitted when 0, with
 * a repeated list of TeamGuardianStateDto sub-messages under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncOperateTeamGuardianPush")]
  public class SyncOperateTeamGuardianPush : IExtensible
  {
    
    private int _assist_count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"assist_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int assist_count
    {
      get { return _assist_count; }
      set { _assist_count = value; }
    }
    
    /// <summary>
    /// This readonly getter-only list receives decoded entries appended by the serializer. Each
    /// element is written as a separate length-delimited tag-2 entry, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly List<TeamGuardianStateDto> _team_guardian_states = new List<TeamGuardianStateDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"team_guardian_states", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<TeamGuardianStateDto> team_guardian_states
    {
      get { return _team_guardian_states; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
