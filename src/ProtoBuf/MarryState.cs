/*
 * Marriage state codes for protobuf-net, numbered 1 to 5 in declared order from SINGLE to
 * DIVORCING; the default 0 names no state.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"MarryState")]
  public enum MarryState
  {
    [ProtoEnum(Name = @"SINGLE", Value = 1)] SINGLE = 1,
    [ProtoEnum(Name = @"ENGAGED", Value = 2)] ENGAGED = 2,
    [ProtoEnum(Name = @"MARRYING", Value = 3)] MARRYING = 3,
    [ProtoEnum(Name = @"MARRIED", Value = 4)] MARRIED = 4,
    [ProtoEnum(Name = @"DIVORCING", Value = 5)] DIVORCING = 5
  }
}
