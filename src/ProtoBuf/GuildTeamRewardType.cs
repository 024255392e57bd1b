/*
 * Guild team reward codes for protobuf-net; NO_REWARD is 0, the default.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"GuildTeamRewardType")]
  public enum GuildTeamRewardType
  {
    [ProtoEnum(Name = @"NO_REWARD", Value = 0)] NO_REWARD = 0,
    [ProtoEnum(Name = @"ALL_MEMBER", Value = 230021)] ALL_MEMBER = 230021,
    [ProtoEnum(Name = @"LEAD_TRAINEE_MEMBER", Value = 230022)] LEAD_TRAINEE_MEMBER = 230022,
    /// <summary>
    /// Declared last yet numbered 1, far below the six-digit values above, which take three varint
    /// bytes each.
    /// </summary>
    [ProtoEnum(Name = @"GUILD_TEAM_REWARD_REACH_MAX", Value = 1)] GUILD_TEAM_REWARD_REACH_MAX = 1
  }
}
