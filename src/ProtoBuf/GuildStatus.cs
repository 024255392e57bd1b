/*
 * Guild status codes for protobuf-net, 0 to 5. Because GUILD_STATUS_NO_GUILD is 0, it is also what
 * default(GuildStatus) and any unassigned field of this type hold.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"GuildStatus")]
  public enum GuildStatus
  {
    [ProtoEnum(Name = @"GUILD_STATUS_NO_GUILD", Value = 0)] GUILD_STATUS_NO_GUILD = 0,
    [ProtoEnum(Name = @"GUILD_STATUS_CREATED", Value = 1)] GUILD_STATUS_CREATED = 1,
    [ProtoEnum(Name = @"GUILD_STATUS_FINISHED", Value = 2)] GUILD_STATUS_FINISHED = 2,
    [ProtoEnum(Name = @"GUILD_STATUS_BREAK_UP", Value = 3)] GUILD_STATUS_BREAK_UP = 3,
    [ProtoEnum(Name = @"GUILD_STATUS_BREAK_FINISHED", Value = 4)] GUILD_STATUS_BREAK_FINISHED = 4,
    [ProtoEnum(Name = @"GUILD_STATUS_UNREPAIR", Value = 5)] GUILD_STATUS_UNREPAIR = 5
  }
}
