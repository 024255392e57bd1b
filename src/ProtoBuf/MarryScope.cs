/*
 * Marriage scope codes 1 to 3 for protobuf-net; 0, the C# default, names no scope.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"MarryScope")]
  public enum MarryScope
  {
    [ProtoEnum(Name = @"GRATEFUL", Value = 1)] GRATEFUL = 1,
    [ProtoEnum(Name = @"DELICATE", Value = 2)] DELICATE = 2,
    [ProtoEnum(Name = @"lUXURY", Value = 3)] lUXURY = 3
  }
}
