/*
 * Login platform codes for protobuf-net, 1 and 2; the default 0 matches neither.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"LoginPlatformType")]
  public enum LoginPlatformType
  {
    [ProtoEnum(Name = @"LOGIN_WINDOWS", Value = 1)] LOGIN_WINDOWS = 1,
    [ProtoEnum(Name = @"LOGIN_SDK_LANMETIA", Value = 2)] LOGIN_SDK_LANMETIA = 2
  }
}
