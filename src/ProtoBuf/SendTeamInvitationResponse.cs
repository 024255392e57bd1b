/*
 * Reports the outcome of a team invitation as one enum field; the nested Result has nine outcomes
 * numbered 1 to 9.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendTeamInvitationResponse")]
  public class SendTeamInvitationResponse : IExtensible
  {
    
    /// <summary>
    /// OK is both the initializer and the default, so it is not written and an empty message reads
    /// back as OK; IN_TEAM goes out as 0x08 0x03.
    /// </summary>
    private SendTeamInvitationResponse.Result _result = SendTeamInvitationResponse.Result.OK;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(SendTeamInvitationResponse.Result.OK)]
    public SendTeamInvitationResponse.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// This is a separate type from SendTeamApplicationResponse.Result even where names match, so
    /// converting between the two by number would mismatch them: GUILD_WAR is 5 here and 6 there.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1,
      
      /// <summary>
      /// OFF_LINE is spelled differently from OFFLINE in the application enum, and the ProtoEnum
      /// Name carries this exact spelling.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"OFF_LINE", Value=2)]
      OFF_LINE = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"IN_TEAM", Value=3)]
      IN_TEAM = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_OPEN", Value=4)]
      NOT_OPEN = 4,
      
      [global::ProtoBuf.ProtoEnum(Name=@"GUILD_WAR", Value=5)]
      GUILD_WAR = 5,
      
      [global::ProtoBuf.ProtoEnum(Name=@"GUILD_WAR_IN_FIGHT_RANGE", Value=6)]
      GUILD_WAR_IN_FIGHT_RANGE = 6,
      
      [global::ProtoBuf.ProtoEnum(Name=@"GUILD_WAR_NEED_TOKEN", Value=7)]
      GUILD_WAR_NEED_TOKEN = 7,
      
      [global::ProtoBuf.ProtoEnum(Name=@"GUILD_WAR_NOT_SAME_GUILD", Value=8)]
      GUILD_WAR_NOT_SAME_GUILD = 8,
      
      [global::ProtoBuf.ProtoEnum(Name=@"GUILD_WAR_NOT_IN_FIGHT_RANGE", Value=9)]
      GUILD_WAR_NOT_IN_FIGHT_RANGE = 9
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
