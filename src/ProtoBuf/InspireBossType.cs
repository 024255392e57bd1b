/*
 * Inspire boss codes for protobuf-net. INSPIRE_BOSS_NONE is 1 rather than 0, so
 * default(InspireBossType) matches no member.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"InspireBossType")]
  public enum InspireBossType
  {
    [ProtoEnum(Name = @"INSPIRE_BOSS_NONE", Value = 1)] INSPIRE_BOSS_NONE = 1,
    [ProtoEnum(Name = @"INSPIRE_BOSS_PRIMARY", Value = 2)] INSPIRE_BOSS_PRIMARY = 2,
    [ProtoEnum(Name = @"INSPIRE_BOSS_SENIOR", Value = 3)] INSPIRE_BOSS_SENIOR = 3
  }
}
