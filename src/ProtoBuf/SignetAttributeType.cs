using ProtoBuf;

namespace ProtoBuf
{
  /// <summary>
  /// Signet attribute types (SignetPropertyDto.signetAttribute); also the key of the attribute's text under LangConfig.SIGNETDESC_TITLE.
  /// </summary>
  [ProtoContract(Name = @"SignetAttributeType")]
  public enum SignetAttributeType
  {
    [ProtoEnum(Name = @"SIGNET_ATTRIBUTE_HP", Value = 1)] SIGNET_ATTRIBUTE_HP = 1,
    [ProtoEnum(Name = @"SIGNET_ATTRIBUTE_WIND", Value = 2)] SIGNET_ATTRIBUTE_WIND = 2,
    [ProtoEnum(Name = @"SIGNET_ATTRIBUTE_EARTH", Value = 3)] SIGNET_ATTRIBUTE_EARTH = 3
  }
}
