/*
 * Lists the guild fight states as protobuf-net enum codes numbered 1 to 6 in declared order, so a
 * state's wire value is its position in the list; 0, the C# default, names none of them.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"GuildFightStateType")]
  public enum GuildFightStateType
  {
    [ProtoEnum(Name = @"GUILD_FIGHT_LOCKED", Value = 1)] GUILD_FIGHT_LOCKED = 1,
    [ProtoEnum(Name = @"GUILD_FIGHT_PREPARE", Value = 2)] GUILD_FIGHT_PREPARE = 2,
    [ProtoEnum(Name = @"GUILD_FIGHT_FIGHT", Value = 3)] GUILD_FIGHT_FIGHT = 3,
    [ProtoEnum(Name = @"GUILD_FIGHT_ELIMINE", Value = 4)] GUILD_FIGHT_ELIMINE = 4,
    [ProtoEnum(Name = @"GUILD_FIGHT_FIGHT_END", Value = 5)] GUILD_FIGHT_FIGHT_END = 5,
    [ProtoEnum(Name = @"GUILD_FIGHT_ALL_END", Value = 6)] GUILD_FIGHT_ALL_END = 6
  }
}
