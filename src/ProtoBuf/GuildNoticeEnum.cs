/*
 * Codes for guild notice messages, sent by protobuf-net as their Value numbers 101 to 106. The
 * send, get or claim, and sum notices appear once for red packets and once for lucky bags, three
 * numbers apart.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"GuildNoticeEnum")]
  public enum GuildNoticeEnum
  {
    [ProtoEnum(Name = @"GUILD_NOTICE_SEND_RED_PACKET", Value = 101)] GUILD_NOTICE_SEND_RED_PACKET = 101,
    [ProtoEnum(Name = @"GUILD_NOTICE_GET_RED_PACKET", Value = 102)] GUILD_NOTICE_GET_RED_PACKET = 102,
    [ProtoEnum(Name = @"GUILD_NOTICE_SUM_RED_PACKET", Value = 103)] GUILD_NOTICE_SUM_RED_PACKET = 103,
    [ProtoEnum(Name = @"GUILD_NOTICE_SEND_LUCKY_BAG", Value = 104)] GUILD_NOTICE_SEND_LUCKY_BAG = 104,
    [ProtoEnum(Name = @"GUILD_NOTICE_CLAIM_LUCKY_BAG", Value = 105)] GUILD_NOTICE_CLAIM_LUCKY_BAG = 105,
    [ProtoEnum(Name = @"GUILD_NOTICE_SUM_LUCKY_BAG", Value = 106)] GUILD_NOTICE_SUM_LUCKY_BAG = 106
  }
}
