/*
 * Mail category codes exchanged through protobuf-net, each sent as its Value number. The numbers
 * run from 0 to 49, but not every number is used, and one pair is declared out of numeric order.
 * Only the Value in each attribute matters on the wire, so neither the gaps nor the declaration
 * order affect encoding. Every value here is below 128, so each takes one varint byte.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"MailType")]
  public enum MailType
  {
    /// <summary>
    /// MAIL_GM holds 0, so it is also the value of default(MailType) and of any field of this type
    /// that is never assigned.
    /// </summary>
    [ProtoEnum(Name = @"MAIL_GM", Value = 0)] MAIL_GM = 0,
    [ProtoEnum(Name = @"MAIL_TASK", Value = 1)] MAIL_TASK = 1,
    [ProtoEnum(Name = @"MAIL_TRADE_BUY", Value = 2)] MAIL_TRADE_BUY = 2,
    [ProtoEnum(Name = @"MAIL_TRADE_EARN", Value = 3)] MAIL_TRADE_EARN = 3,
    [ProtoEnum(Name = @"MAIL_TRADE_TAKE_BACK", Value = 4)] MAIL_TRADE_TAKE_BACK = 4,
    [ProtoEnum(Name = @"MAIL_CREATE_GUILD_FAIL", Value = 5)] MAIL_CREATE_GUILD_FAIL = 5,
    [ProtoEnum(Name = @"MAIL_GUILD_JOIN", Value = 6)] MAIL_GUILD_JOIN = 6,
    [ProtoEnum(Name = @"MAIL_EXIT_GUILD", Value = 7)] MAIL_EXIT_GUILD = 7,
    /// <summary>
    /// The numbering jumps from 7 to 10 here; 8 and 9 name no member, so a received 8 or 9 is a
    /// MailType value with no name.
    /// </summary>
    [ProtoEnum(Name = @"MAIL_DAILY_REWARD", Value = 10)] MAIL_DAILY_REWARD = 10,
    [ProtoEnum(Name = @"MAIL_WORLD_BOSS", Value = 11)] MAIL_WORLD_BOSS = 11,
    [ProtoEnum(Name = @"MAIL_REAL_PVP", Value = 12)] MAIL_REAL_PVP = 12,
    [ProtoEnum(Name = @"MAIL_ADVANCED_PVP_SCORE", Value = 13)] MAIL_ADVANCED_PVP_SCORE = 13,
    [ProtoEnum(Name = @"MAIL_ADVANCED_PVP_GUILD", Value = 14)] MAIL_ADVANCED_PVP_GUILD = 14,
    [ProtoEnum(Name = @"MAIL_OFFLINE_REWARD", Value = 15)] MAIL_OFFLINE_REWARD = 15,
    [ProtoEnum(Name = @"MAIL_RECHARGE_BONUS", Value = 16)] MAIL_RECHARGE_BONUS = 16,
    [ProtoEnum(Name = @"MAIL_RECHARGE_RANKING", Value = 17)] MAIL_RECHARGE_RANKING = 17,
    [ProtoEnum(Name = @"MAIL_ADVANCED_PVP_NOT_JOIN_COMBAT", Value = 18)] MAIL_ADVANCED_PVP_NOT_JOIN_COMBAT = 18,
    [ProtoEnum(Name = @"MAIL_VIRTUAL_BATTLE_REWAORD", Value = 19)] MAIL_VIRTUAL_BATTLE_REWAORD = 19,
    [ProtoEnum(Name = @"MAIL_DROP", Value = 20)] MAIL_DROP = 20,
    [ProtoEnum(Name = @"MAIL_GUILD_WAR_BACK_TOKEN", Value = 21)] MAIL_GUILD_WAR_BACK_TOKEN = 21,
    [ProtoEnum(Name = @"MAIL_GUILD_WAR_ONE", Value = 22)] MAIL_GUILD_WAR_ONE = 22,
    [ProtoEnum(Name = @"MAIL_GUILD_WAR_WEEK", Value = 23)] MAIL_GUILD_WAR_WEEK = 23,
    [ProtoEnum(Name = @"MAIL_GUILD_WAR_OPEN", Value = 24)] MAIL_GUILD_WAR_OPEN = 24,
    [ProtoEnum(Name = @"MAIL_HUNT_EXTRA_NUM", Value = 25)] MAIL_HUNT_EXTRA_NUM = 25,
    [ProtoEnum(Name = @"MAIL_MERGE_SERVER_REWARD", Value = 26)] MAIL_MERGE_SERVER_REWARD = 26,
    [ProtoEnum(Name = @"MAIL_CONTINUE_LOGIN_REWARD", Value = 27)] MAIL_CONTINUE_LOGIN_REWARD = 27,
    [ProtoEnum(Name = @"MAIL_AUCTION_TRADE_ITEM_FAILED", Value = 28)] MAIL_AUCTION_TRADE_ITEM_FAILED = 28,
    /// <summary>
    /// 29 is skipped between MAIL_AUCTION_TRADE_ITEM_FAILED at 28 and this 30.
    /// </summary>
    [ProtoEnum(Name = @"MAIL_CANCEL_ORDER_MARRIAGE", Value = 30)] MAIL_CANCEL_ORDER_MARRIAGE = 30,
    [ProtoEnum(Name = @"MAIL_ORDER_MARRIAGE_SUCCESS", Value = 31)] MAIL_ORDER_MARRIAGE_SUCCESS = 31,
    /// <summary>
    /// 32 is skipped as well; the next used value is 33.
    /// </summary>
    [ProtoEnum(Name = @"MAIL_DIVORCE_RESULT", Value = 33)] MAIL_DIVORCE_RESULT = 33,
    [ProtoEnum(Name = @"MAIL_WEDDING_SUCCESS", Value = 34)] MAIL_WEDDING_SUCCESS = 34,
    [ProtoEnum(Name = @"MAIL_WEDDING_OFF_LINE_REWARD", Value = 35)] MAIL_WEDDING_OFF_LINE_REWARD = 35,
    [ProtoEnum(Name = @"MAIL_HAND_FLOWER", Value = 36)] MAIL_HAND_FLOWER = 36,
    [ProtoEnum(Name = @"MAIL_CANCEL_ORDER_RETURN_DIAMOND", Value = 37)] MAIL_CANCEL_ORDER_RETURN_DIAMOND = 37,
    [ProtoEnum(Name = @"MAIL_SEND_WEDDING_GIFT", Value = 38)] MAIL_SEND_WEDDING_GIFT = 38,
    [ProtoEnum(Name = @"MAIL_SEND_LIMIT_DIAMOND_CHANGE", Value = 39)] MAIL_SEND_LIMIT_DIAMOND_CHANGE = 39,
    /// <summary>
    /// Declared before MAIL_BACK_USER_REWARD although its 41 is higher than that member's 40.
    /// Enum.GetValues returns members sorted by value, so it lists 40 before 41 regardless.
    /// </summary>
    [ProtoEnum(Name = @"MAIL_COST_BONUS_REWARD_VALUE", Value = 41)] MAIL_COST_BONUS_REWARD_VALUE = 41,
    [ProtoEnum(Name = @"MAIL_BACK_USER_REWARD", Value = 40)] MAIL_BACK_USER_REWARD = 40,
    [ProtoEnum(Name = @"MAIL_GROUP_BUY", Value = 42)] MAIL_GROUP_BUY = 42,
    [ProtoEnum(Name = @"MAIL_TYPE_NORMAL", Value = 43)] MAIL_TYPE_NORMAL = 43,
    [ProtoEnum(Name = @"MAIL_TYPE_CFG", Value = 44)] MAIL_TYPE_CFG = 44,
    [ProtoEnum(Name = @"MAIL_TYPE_FRIEND", Value = 45)] MAIL_TYPE_FRIEND = 45,
    [ProtoEnum(Name = @"MAIL_TYPE_ORGAN_BE_CAPTURED", Value = 46)] MAIL_TYPE_ORGAN_BE_CAPTURED = 46,
    [ProtoEnum(Name = @"MAIL_TYPE_ZHEN_FA_CHANGE", Value = 47)] MAIL_TYPE_ZHEN_FA_CHANGE = 47,
    [ProtoEnum(Name = @"MAIL_TYPE_ZHEN_FA_GRASP", Value = 48)] MAIL_TYPE_ZHEN_FA_GRASP = 48,
    /// <summary>
    /// 49 is the highest value in use. A member added with an already used number would compare
    /// equal to the existing member that holds it.
    /// </summary>
    [ProtoEnum(Name = @"MAIL_PET_HUNT_CLEARANCE", Value = 49)] MAIL_PET_HUNT_CLEARANCE = 49
  }
}
