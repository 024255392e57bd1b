/*
 * Moments event codes 1 to 4 for protobuf-net. The two footprint kinds, big and small, take 3 and
 * 4, and 0 names no event.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"MomentsEventType")]
  public enum MomentsEventType
  {
    [ProtoEnum(Name = @"RESPOND_MOOD", Value = 1)] RESPOND_MOOD = 1,
    [ProtoEnum(Name = @"LEAVE_MESSAGE", Value = 2)] LEAVE_MESSAGE = 2,
    [ProtoEnum(Name = @"BIG_STEP_FOOTPRINT", Value = 3)] BIG_STEP_FOOTPRINT = 3,
    [ProtoEnum(Name = @"SMALL_STEP_FOOTPRINT", Value = 4)] SMALL_STEP_FOOTPRINT = 4
  }
}
