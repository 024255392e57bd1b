/*
 * Move codes SET = 1 and SWAP = 3; neither 2 nor the default 0 names a member.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"MoveType")]
  public enum MoveType
  {
    [ProtoEnum(Name = @"SET", Value = 1)] SET = 1,
    [ProtoEnum(Name = @"SWAP", Value = 3)] SWAP = 3
  }
}
