/*
 * Reports the outcome of a team application as a single enum field; the nested Result lists ten
 * outcomes numbered 1 to 10.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendTeamApplicationResponse")]
  public class SendTeamApplicationResponse : IExtensible
  {
    
    /// <summary>
    /// OK is both the initializer and the default, so a success response sends no field and an
    /// absent field reads back as OK; NOT_LEADER goes out as 0x08 0x04.
    /// </summary>
    private SendTeamApplicationResponse.Result _result = SendTeamApplicationResponse.Result.OK;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(SendTeamApplicationResponse.Result.OK)]
    public SendTeamApplicationResponse.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// Numbers start at 1, so the CLR default of 0 names no member; the field initializer, not
    /// default(Result), keeps a new response at OK.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"OFFLINE", Value=2)]
      OFFLINE = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"NO_TEAM", Value=3)]
      NO_TEAM = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_LEADER", Value=4)]
      NOT_LEADER = 4,
      
      [global::ProtoBuf.ProtoEnum(Name=@"TEAM_FULL", Value=5)]
      TEAM_FULL = 5,
      
      /// <summary>
      /// The GUILD_WAR names take 6 to 10 here but 5 to 9 in the invitation response, so the same
      /// name carries different numbers in the two enums.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"GUILD_WAR", Value=6)]
      GUILD_WAR = 6,
      
      [global::ProtoBuf.ProtoEnum(Name=@"GUILD_WAR_IN_FIGHT_RANGE", Value=7)]
      GUILD_WAR_IN_FIGHT_RANGE = 7,
      
      [global::ProtoBuf.ProtoEnum(Name=@"GUILD_WAR_NEED_TOKEN", Value=8)]
      GUILD_WAR_NEED_TOKEN = 8,
      
      [global::ProtoBuf.ProtoEnum(Name=@"GUILD_WAR_NOT_SAME_GUILD", Value=9)]
      GUILD_WAR_NOT_SAME_GUILD = 9,
      
      [global::ProtoBuf.ProtoEnum(Name=@"GUILD_WAR_NOT_IN_FIGHT_RANGE", Value=10)]
      GUILD_WAR_NOT_IN_FIGHT_RANGE = 10
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
