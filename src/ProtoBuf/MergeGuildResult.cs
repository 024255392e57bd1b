/*
 * Result codes for a guild merge, sent through protobuf-net. MERGE_GUILD_OK is 0, which is also
 * the default, and the other results take 1 to 3.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"MergeGuildResult")]
  public enum MergeGuildResult
  {
    [ProtoEnum(Name = @"MERGE_GUILD_OK", Value = 0)] MERGE_GUILD_OK = 0,
    [ProtoEnum(Name = @"MERGE_GUILD_NOT_ON_LINE", Value = 1)] MERGE_GUILD_NOT_ON_LINE = 1,
    [ProtoEnum(Name = @"MERGE_GUILD_MERGE_NUM", Value = 2)] MERGE_GUILD_MERGE_NUM = 2,
    [ProtoEnum(Name = @"MERGE_GUILD_TOMERGED_LEVEL_BIG", Value = 3)] MERGE_GUILD_TOMERGED_LEVEL_BIG = 3
  }
}
