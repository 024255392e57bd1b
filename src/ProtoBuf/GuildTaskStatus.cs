/*
 * Guild task progress codes for protobuf-net; NEW_GUILD_TASK is 0, so it is also the C# default
 * value.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"GuildTaskStatus")]
  public enum GuildTaskStatus
  {
    [ProtoEnum(Name = @"NEW_GUILD_TASK", Value = 0)] NEW_GUILD_TASK = 0,
    [ProtoEnum(Name = @"UNFINISHED_GUILD_TASK", Value = 1)] UNFINISHED_GUILD_TASK = 1,
    [ProtoEnum(Name = @"FINISHED_GUILD_TASK", Value = 2)] FINISHED_GUILD_TASK = 2
  }
}
