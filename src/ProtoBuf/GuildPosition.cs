/*
 * Guild ranks as protobuf-net enum codes, from 1 for GUILD_POSITION_PRESIDENT to 6 for
 * GUILD_POSITION_RESPOND_MEMBER. There is no 0 member, so a default-initialized field holds a
 * value that matches no position.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"GuildPosition")]
  public enum GuildPosition
  {
    [ProtoEnum(Name = @"GUILD_POSITION_PRESIDENT", Value = 1)] GUILD_POSITION_PRESIDENT = 1,
    [ProtoEnum(Name = @"GUILD_POSITION_VICE_PRESIDENT", Value = 2)] GUILD_POSITION_VICE_PRESIDENT = 2,
    [ProtoEnum(Name = @"GUILD_POSITION_ELITE", Value = 3)] GUILD_POSITION_ELITE = 3,
    [ProtoEnum(Name = @"GUILD_POSITION_MEMBER", Value = 4)] GUILD_POSITION_MEMBER = 4,
    [ProtoEnum(Name = @"GUILD_POSITION_TRAINEE_MEMBER", Value = 5)] GUILD_POSITION_TRAINEE_MEMBER = 5,
    [ProtoEnum(Name = @"GUILD_POSITION_RESPOND_MEMBER", Value = 6)] GUILD_POSITION_RESPOND_MEMBER = 6
  }
}
