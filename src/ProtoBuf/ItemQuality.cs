/*
 * Item quality grades as protobuf-net codes rising from D = 1 to SSS = 7, so numeric comparison
 * follows declared order; for example, SS (6) > A (4).
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"ItemQuality")]
  public enum ItemQuality
  {
    [ProtoEnum(Name = @"D", Value = 1)] D = 1,
    [ProtoEnum(Name = @"C", Value = 2)] C = 2,
    [ProtoEnum(Name = @"B", Value = 3)] B = 3,
    [ProtoEnum(Name = @"A", Value = 4)] A = 4,
    [ProtoEnum(Name = @"S", Value = 5)] S = 5,
    [ProtoEnum(Name = @"SS", Value = 6)] SS = 6,
    [ProtoEnum(Name = @"SSS", Value = 7)] SSS = 7
  }
}
