/*
 * Numbers the guild operations 1 to 11 with no gaps, as protobuf-net enum values. The number, not
 * the C# name, is what goes on the wire, so renumbering a member changes what peers receive for
 * it, while renaming the C# member alone does not.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"GuildOp")]
  public enum GuildOp
  {
    [ProtoEnum(Name = @"DISMISS_GUILD", Value = 1)] DISMISS_GUILD = 1,
    [ProtoEnum(Name = @"INVITE_MEMBER", Value = 2)] INVITE_MEMBER = 2,
    [ProtoEnum(Name = @"APPROVE_MEMBER", Value = 3)] APPROVE_MEMBER = 3,
    [ProtoEnum(Name = @"LEVEL_UP_GUILD", Value = 4)] LEVEL_UP_GUILD = 4,
    [ProtoEnum(Name = @"LEVEL_UP_SCIENCE", Value = 5)] LEVEL_UP_SCIENCE = 5,
    [ProtoEnum(Name = @"CHANGE_POSITION", Value = 6)] CHANGE_POSITION = 6,
    [ProtoEnum(Name = @"KICK_OUT", Value = 7)] KICK_OUT = 7,
    [ProtoEnum(Name = @"CHANGE_MANIFESTO", Value = 8)] CHANGE_MANIFESTO = 8,
    [ProtoEnum(Name = @"QUIT_GUILD", Value = 9)] QUIT_GUILD = 9,
    [ProtoEnum(Name = @"MERGE_GUILD", Value = 10)] MERGE_GUILD = 10,
    [ProtoEnum(Name = @"IMPEACH_PRESIDENT", Value = 11)] IMPEACH_PRESIDENT = 11
  }
}
