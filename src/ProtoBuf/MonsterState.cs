/*
 * Monster state codes for protobuf-net; LM_STATE_FREE is 0 and is also the default.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"MonsterState")]
  public enum MonsterState
  {
    /// <summary>
    /// Protobuf writes this -1 as a ten-byte varint.
    /// </summary>
    [ProtoEnum(Name = @"LM_STATE_DEAD", Value = -1)] LM_STATE_DEAD = -1,
    [ProtoEnum(Name = @"LM_STATE_FREE", Value = 0)] LM_STATE_FREE = 0,
    [ProtoEnum(Name = @"LM_STATE_COMBAT", Value = 1)] LM_STATE_COMBAT = 1
  }
}
