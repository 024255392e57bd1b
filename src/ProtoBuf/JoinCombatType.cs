/*
 * Ways of joining a combat, as protobuf-net enum codes 0 to 7; NORMAL is 0 and so is the default.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"JoinCombatType")]
  public enum JoinCombatType
  {
    [ProtoEnum(Name = @"NORMAL", Value = 0)] NORMAL = 0,
    [ProtoEnum(Name = @"INSERT", Value = 1)] INSERT = 1,
    [ProtoEnum(Name = @"WATCH", Value = 2)] WATCH = 2,
    [ProtoEnum(Name = @"ADVANCED_PVP", Value = 3)] ADVANCED_PVP = 3,
    /// <summary>
    /// TEST, declared last, reuses 4, so FIRST_COMBAT == TEST is true and a received 4 compares
    /// equal to either member.
    /// </summary>
    [ProtoEnum(Name = @"FIRST_COMBAT", Value = 4)] FIRST_COMBAT = 4,
    [ProtoEnum(Name = @"RESUME", Value = 5)] RESUME = 5,
    [ProtoEnum(Name = @"REPLAY_RESUME", Value = 6)] REPLAY_RESUME = 6,
    [ProtoEnum(Name = @"IsMoving", Value = 7)] IsMoving = 7,
    // The fight's name for the tutorial battle's join, which QFirstCombat enters with FIRST_COMBAT's 4.
    [ProtoEnum(Name = @"TEST", Value = 4)] TEST = 4
  }
}
