/*
 * Kinds of guild task as protobuf-net enum codes 0 to 7. NO_TASK takes 0, the C# default, and the
 * three combat kinds occupy 3 to 5 in numbered order.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"GuildTaskType")]
  public enum GuildTaskType
  {
    [ProtoEnum(Name = @"NO_TASK", Value = 0)] NO_TASK = 0,
    [ProtoEnum(Name = @"HAND_IN_ITEM", Value = 1)] HAND_IN_ITEM = 1,
    [ProtoEnum(Name = @"HAND_IN_PET", Value = 2)] HAND_IN_PET = 2,
    [ProtoEnum(Name = @"COMBAT_1", Value = 3)] COMBAT_1 = 3,
    [ProtoEnum(Name = @"COMBAT_2", Value = 4)] COMBAT_2 = 4,
    [ProtoEnum(Name = @"COMBAT_3", Value = 5)] COMBAT_3 = 5,
    [ProtoEnum(Name = @"GUILD_TASK_COLLECT", Value = 6)] GUILD_TASK_COLLECT = 6,
    [ProtoEnum(Name = @"GUILD_TASK_NPC_DIALOG", Value = 7)] GUILD_TASK_NPC_DIALOG = 7
  }
}
