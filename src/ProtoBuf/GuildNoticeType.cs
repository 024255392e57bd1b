using ProtoBuf;

namespace ProtoBuf
{
  /// <summary>
  /// Guild notice ids (GuildNoticeDto.notice_id); each id is also the key of its text under LangConfig.NOTICE_CONTENT. The numbers are this project's own.
  /// </summary>
  [ProtoContract(Name = @"GuildNoticeType")]
  public enum GuildNoticeType
  {
    [ProtoEnum(Name = @"GUILD_CONTRIBUTE", Value = 1)] GUILD_CONTRIBUTE = 1,
    [ProtoEnum(Name = @"GUILDTRAINING_BREAK1", Value = 2)] GUILDTRAINING_BREAK1 = 2,
    [ProtoEnum(Name = @"GUILDTRAINING_BREAK2", Value = 3)] GUILDTRAINING_BREAK2 = 3,
    [ProtoEnum(Name = @"GUILD_SHOP_PROP_BUY", Value = 4)] GUILD_SHOP_PROP_BUY = 4,
    [ProtoEnum(Name = @"GUILD_SHOP_ADV_BUY", Value = 5)] GUILD_SHOP_ADV_BUY = 5,
    [ProtoEnum(Name = @"GUILD_SALARY_BUY", Value = 6)] GUILD_SALARY_BUY = 6,
    [ProtoEnum(Name = @"GUILD_LUCKYDRAW_BUY", Value = 7)] GUILD_LUCKYDRAW_BUY = 7
  }
}
