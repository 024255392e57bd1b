/*
 * Returns three fields: a bool flag, a nested MapLocationDto and a Result enum declared inside the
 * class. protobuf-net encodes the enum by its numeric value as a varint and the nested DTO as an
 * embedded message when it is non-null, while undeclared fields go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyToTeamInvitationResponse")]
  public class ReplyToTeamInvitationResponse : IExtensible
  {
    
    /// <summary>
    /// false is the DefaultValue, so only true is written.
    /// </summary>
    private bool _is_open_guardian_ui;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_open_guardian_ui", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_open_guardian_ui
    {
      get { return _is_open_guardian_ui; }
      set { _is_open_guardian_ui = value; }
    }
    
    /// <summary>
    /// Null by default and skipped when null, so an absent field 2 leaves leader_location null.
    /// </summary>
    private MapLocationDto _leader_location;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leader_location", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MapLocationDto))]
    public MapLocationDto leader_location
    {
      get { return _leader_location; }
      set { _leader_location = value; }
    }
    
    /// <summary>
    /// Initialised to OK, which is also its DefaultValue, so OK is never written and a response
    /// without field 3 decodes as OK; only non-OK values are sent.
    /// </summary>
    private ReplyToTeamInvitationResponse.Result _result = ReplyToTeamInvitationResponse.Result.OK;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(ReplyToTeamInvitationResponse.Result.OK)]
    public ReplyToTeamInvitationResponse.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=2)]
      FAILED = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"OFFLINE", Value=3)]
      OFFLINE = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"EXPLORING", Value=4)]
      EXPLORING = 4,
      
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_LEADER", Value=5)]
      NOT_LEADER = 5,
      
      [global::ProtoBuf.ProtoEnum(Name=@"EXPIRED", Value=6)]
      EXPIRED = 6,
      
      [global::ProtoBuf.ProtoEnum(Name=@"TEAM_FULL", Value=7)]
      TEAM_FULL = 7,
      
      [global::ProtoBuf.ProtoEnum(Name=@"COMBATTING", Value=8)]
      COMBATTING = 8
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
