/*
 * Hunt match states as protobuf-net codes 1 to 4. The first three are for player, team and room
 * queues, 4 is for a match room, and 0 names none.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"HuntMatchStateType")]
  public enum HuntMatchStateType
  {
    [ProtoEnum(Name = @"HUNT_MATCH_IN_QUEUE_PLAYER", Value = 1)] HUNT_MATCH_IN_QUEUE_PLAYER = 1,
    [ProtoEnum(Name = @"HUNT_MATCH_IN_QUEUE_TEAM", Value = 2)] HUNT_MATCH_IN_QUEUE_TEAM = 2,
    [ProtoEnum(Name = @"HUNT_MATCH_IN_QUEUE_ROOM", Value = 3)] HUNT_MATCH_IN_QUEUE_ROOM = 3,
    [ProtoEnum(Name = @"HUNT_MATCH_IN_MATCH_ROOM", Value = 4)] HUNT_MATCH_IN_MATCH_ROOM = 4
  }
}
