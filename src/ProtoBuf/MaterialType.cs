/*
 * Material category codes for items, sent through protobuf-net as their Value numbers. Values run
 * from 1 to 24 without gaps, then 26 and 29. There is no 0 member, so default(MaterialType) names
 * no category.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"MaterialType")]
  public enum MaterialType
  {
    [ProtoEnum(Name = @"MAT_GUARD_KEY", Value = 1)] MAT_GUARD_KEY = 1,
    [ProtoEnum(Name = @"MAT_XP_BOOK", Value = 2)] MAT_XP_BOOK = 2,
    [ProtoEnum(Name = @"MAT_GEM", Value = 3)] MAT_GEM = 3,
    [ProtoEnum(Name = @"MAT_BEAST_SOUL", Value = 4)] MAT_BEAST_SOUL = 4,
    [ProtoEnum(Name = @"MAT_SOUR_STONE", Value = 5)] MAT_SOUR_STONE = 5,
    [ProtoEnum(Name = @"MAT_PIECE", Value = 6)] MAT_PIECE = 6,
    [ProtoEnum(Name = @"MAT_PET_EGG", Value = 7)] MAT_PET_EGG = 7,
    [ProtoEnum(Name = @"MAT_GIFT_BOX", Value = 8)] MAT_GIFT_BOX = 8,
    [ProtoEnum(Name = @"MAT_GENERAL", Value = 9)] MAT_GENERAL = 9,
    [ProtoEnum(Name = @"MAT_ACTIVE_SKILL", Value = 10)] MAT_ACTIVE_SKILL = 10,
    [ProtoEnum(Name = @"MAT_EQUIPMENT", Value = 11)] MAT_EQUIPMENT = 11,
    [ProtoEnum(Name = @"MAT_TASK_REWARD", Value = 12)] MAT_TASK_REWARD = 12,
    [ProtoEnum(Name = @"MAT_LADDER_STAMINA", Value = 13)] MAT_LADDER_STAMINA = 13,
    [ProtoEnum(Name = @"MAT_PET_PIECE", Value = 14)] MAT_PET_PIECE = 14,
    [ProtoEnum(Name = @"MAT_PLAYER_SKILL_BOOK", Value = 15)] MAT_PLAYER_SKILL_BOOK = 15,
    [ProtoEnum(Name = @"MAT_PHYSICAL_POWER", Value = 16)] MAT_PHYSICAL_POWER = 16,
    [ProtoEnum(Name = @"MAT_EGG_ROLL", Value = 17)] MAT_EGG_ROLL = 17,
    [ProtoEnum(Name = @"MAT_TREASURE_MAP", Value = 18)] MAT_TREASURE_MAP = 18,
    [ProtoEnum(Name = @"MAT_FLOWER", Value = 19)] MAT_FLOWER = 19,
    [ProtoEnum(Name = @"MAT_RENAME_CARD", Value = 20)] MAT_RENAME_CARD = 20,
    [ProtoEnum(Name = @"MAT_TITLE_ITME", Value = 21)] MAT_TITLE_ITME = 21,
    [ProtoEnum(Name = @"MAT_GUILD_RED_PACKET", Value = 22)] MAT_GUILD_RED_PACKET = 22,
    /// <summary>
    /// The C# name and its ProtoEnum Name both use this mixed casing, so lookups by name, such as
    /// Enum.Parse without ignoreCase, must match it exactly.
    /// </summary>
    [ProtoEnum(Name = @"MAT_SNOW_MaTERIAL", Value = 23)] MAT_SNOW_MaTERIAL = 23,
    [ProtoEnum(Name = @"MAT_FIRE_FLOWER", Value = 24)] MAT_FIRE_FLOWER = 24,
    /// <summary>
    /// 25 is skipped: the numbering goes from MAT_FIRE_FLOWER at 24 to 26, so a received 25 maps to
    /// no member.
    /// </summary>
    [ProtoEnum(Name = @"MAT_CHANGE_SEX", Value = 26)] MAT_CHANGE_SEX = 26,
    /// <summary>
    /// 27 and 28 are skipped too; 29 is the highest value and still fits in one varint byte.
    /// </summary>
    [ProtoEnum(Name = @"MAT_CHANGE_BODY", Value = 29)] MAT_CHANGE_BODY = 29
  }
}
