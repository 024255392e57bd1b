/*
 * Defines the integer codes that tag guild event records sent through protobuf-net. Each member's
 * ProtoEnum Value is the number written on the wire, and its Name string is the label used in
 * schema and text forms.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"GuildEventType")]
  public enum GuildEventType
  {
    /// <summary>
    /// No member has the value 0, so a field of this type that is never assigned holds a number
    /// that names no event.
    /// </summary>
    [ProtoEnum(Name = @"NEW_MEMBER_JOIN", Value = 10)] NEW_MEMBER_JOIN = 10,
    [ProtoEnum(Name = @"MEMBER_QUITE", Value = 20)] MEMBER_QUITE = 20,
    [ProtoEnum(Name = @"MEMBER_CHANGE_POSITION", Value = 30)] MEMBER_CHANGE_POSITION = 30,
    [ProtoEnum(Name = @"MEMBER_BLESSING", Value = 40)] MEMBER_BLESSING = 40,
    [ProtoEnum(Name = @"CONTIRBUTE", Value = 50)] CONTIRBUTE = 50,
    [ProtoEnum(Name = @"SCIENCE_LEVEL_UP", Value = 60)] SCIENCE_LEVEL_UP = 60,
    [ProtoEnum(Name = @"COST_GUILD_GOLD", Value = 70)] COST_GUILD_GOLD = 70,
    [ProtoEnum(Name = @"MERGE_GUILD_EVENT", Value = 80)] MERGE_GUILD_EVENT = 80,
    [ProtoEnum(Name = @"BUILD_ENOUGH_TO_LEVEL_UP", Value = 90)] BUILD_ENOUGH_TO_LEVEL_UP = 90,
    [ProtoEnum(Name = @"TRAINEE_BECOME_MEMBER", Value = 100)] TRAINEE_BECOME_MEMBER = 100,
    [ProtoEnum(Name = @"CREATE_GUILD_EVENT", Value = 110)] CREATE_GUILD_EVENT = 110,
    [ProtoEnum(Name = @"GUILD_LEVEL_UP", Value = 120)] GUILD_LEVEL_UP = 120,
    [ProtoEnum(Name = @"START_DISMISS_GUILD_EVENT", Value = 130)] START_DISMISS_GUILD_EVENT = 130,
    /// <summary>
    /// Unlike the rest, which step by ten, this is 131, one above START_DISMISS_GUILD_EVENT. Values
    /// from 130 up take two varint bytes on the wire, while 10 through 120 fit in one, since one
    /// byte holds up to 127.
    /// </summary>
    [ProtoEnum(Name = @"CANCEL_DISMISS_GUILD_EVENT", Value = 131)] CANCEL_DISMISS_GUILD_EVENT = 131,
    [ProtoEnum(Name = @"RESPOND_CREATE", Value = 140)] RESPOND_CREATE = 140,
    [ProtoEnum(Name = @"UPDATE_MANIFESTO", Value = 150)] UPDATE_MANIFESTO = 150,
    [ProtoEnum(Name = @"SERVICE_CHARGE_NOT_ENOUGH", Value = 160)] SERVICE_CHARGE_NOT_ENOUGH = 160,
    [ProtoEnum(Name = @"UPDATE_GUILD_NOTICE", Value = 170)] UPDATE_GUILD_NOTICE = 170,
    [ProtoEnum(Name = @"UPDATE_GUILD_TITLE", Value = 180)] UPDATE_GUILD_TITLE = 180,
    [ProtoEnum(Name = @"OPEN_CAMP_FIRE", Value = 190)] OPEN_CAMP_FIRE = 190,
    [ProtoEnum(Name = @"CAMP_FIRE_LEVEL_UP", Value = 200)] CAMP_FIRE_LEVEL_UP = 200,
    [ProtoEnum(Name = @"CAMP_FIRE_END", Value = 210)] CAMP_FIRE_END = 210
  }
}
