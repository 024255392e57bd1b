/*
 * Gives names to integer message identifiers and marks them for protobuf-net, with one enum member
 * per identifier. Each member's ProtoEnum attribute repeats the member name as Name and its
 * constant as Value, so the C# integer, the schema name and the number on the wire agree. Apart
 * from one alias near the end, values rise strictly in declaration order from 1024 to 7025, so no
 * other two members share a number. Members carry a MSG_ or PUSH_ prefix and sit in bands of
 * nearby numbers. Nothing here holds state or runs code.
 */
using ProtoBuf;
using ProtoBuf.Meta;

namespace ProtoBuf
{
    /// <summary>
    /// ProtoContract lets protobuf-net treat MsgIdEnum as a contract type. Its Name is the type
    /// name protobuf-net uses when it describes this enum in a schema, kept apart from the C#
    /// identifier, so renaming the C# type alone leaves that name as it is. No underlying type is
    /// declared, so members are int, and 7025, the largest value, is far below int.MaxValue.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MsgIdEnum")]
    public enum MsgIdEnum
    {
        /// <summary>
        /// At 1024 this is the smallest value, and no member is 0. So default(MsgIdEnum), a field
        /// of this type never assigned, or (MsgIdEnum)0 names no member: ToString gives "0",
        /// Enum.IsDefined gives false, and a switch over the named members falls to its default
        /// branch. As a protobuf varint 1024 takes two bytes, 0x80 0x08: the low seven bits are
        /// zero with the continuation bit set, then 1024 &gt;&gt; 7 is 8.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_ERROR", Value = 1024)]
        PUSH_ERROR = 1024,
        /// <summary>
        /// 1122, between this member's 1121 and the next member's 1123, has no name. C# still
        /// allows (MsgIdEnum)1122, and Enum.TryParse("1122", out var id) also succeeds, because
        /// numeric strings parse whether or not a member has that value. So code that turns outside
        /// input into this type must check Enum.IsDefined before it treats the result as a named
        /// member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LOGIN_LS", Value = 1121)]
        MSG_LOGIN_LS = 1121,
        /// <summary>
        /// Protobuf's binary format carries the integer 1123, not the text PUSH_LOGIN_LS_RESULT.
        /// Renaming a member together with its Name therefore leaves the encoded bytes unchanged.
        /// Changing the number on one side only makes each side read the other's identifier as a
        /// different member or as an unnamed value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_LOGIN_LS_RESULT", Value = 1123)]
        PUSH_LOGIN_LS_RESULT = 1123,
        /// <summary>
        /// The next value is 1231, so the 104 numbers from 1127 through 1230 have no member.
        /// Nothing in the enum reserves such gaps. They matter because C# accepts a repeated
        /// constant without complaint, so a member added with a number already in use silently
        /// becomes a second name for that number rather than a new identifier.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_LOGIN_UPDATE_QUEUE_WAIT_NUM", Value = 1126)]
        PUSH_LOGIN_UPDATE_QUEUE_WAIT_NUM = 1126,
        /// <summary>
        /// PUSH_CANCEL_GM_NOTICE at 1231 and PUSH_TIMED_NOTICE at 1245 are separate identifiers
        /// fourteen apart, with CHAT-named members between them. A band only groups members
        /// loosely, so falling inside a band cannot replace a check for the exact member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CANCEL_GM_NOTICE", Value = 1231)]
        PUSH_CANCEL_GM_NOTICE = 1231,
        /// <summary>
        /// MSG_SEND_CHAT is 1232 and PUSH_RECEIVE_CHAT is 1234, so the MSG_ and PUSH_ members
        /// around one exchange need not share a suffix or sit one apart. Enum arithmetic compiles,
        /// but MSG_SEND_CHAT + 1 is 1233, which has no name. Any pairing of such members needs an
        /// explicit mapping.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SEND_CHAT", Value = 1232)]
        MSG_SEND_CHAT = 1232,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_RECEIVE_CHAT", Value = 1234)]
        PUSH_RECEIVE_CHAT = 1234,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_CHAT_PLAYER_INFO", Value = 1236)]
        MSG_GET_CHAT_PLAYER_INFO = 1236,
        /// <summary>
        /// From MSG_GET_CHAT_SOUND at 1244 up to MSG_DELETE_PRIVATE_CHAT at 1257, every number has
        /// a member, fourteen in a row. The unnamed gap just before it covers the seven numbers
        /// 1237 through 1243.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_CHAT_SOUND", Value = 1244)]
        MSG_GET_CHAT_SOUND = 1244,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_TIMED_NOTICE", Value = 1245)]
        PUSH_TIMED_NOTICE = 1245,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LOGIN_CHAT_SERVER", Value = 1246)]
        MSG_LOGIN_CHAT_SERVER = 1246,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_PLAYER_ROLE", Value = 1247)]
        MSG_CHANGE_PLAYER_ROLE = 1247,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_CHAT_HYPER_LINK_INFO", Value = 1248)]
        MSG_GET_CHAT_HYPER_LINK_INFO = 1248,
        /// <summary>
        /// MSG_SEND_BIG_EXPRESSION (1249) and PUSH_SEND_BIG_EXPRESSION (1250) share a suffix and
        /// differ by one, but that step is not a rule of the enum. MSG_SEND_TEAM_INVITATION is 3019
        /// and PUSH_SEND_TEAM_INVITATION is 3022, three apart, while MSG_REPLY_TO_TEAM_INVITATION
        /// at 3024 and its PUSH_ namesake at 3025 are one apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SEND_BIG_EXPRESSION", Value = 1249)]
        MSG_SEND_BIG_EXPRESSION = 1249,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SEND_BIG_EXPRESSION", Value = 1250)]
        PUSH_SEND_BIG_EXPRESSION = 1250,
        /// <summary>
        /// The three MSG_GET_PRIVATE_CHAT members take 1251, 1252 and 1253. They are distinct from
        /// MSG_GET_CHAT_PLAYER_INFO at 1236 and MSG_GET_CHAT_HYPER_LINK_INFO at 1248. Names that
        /// differ only by PRIVATE_ are separate identifiers, and no value is derived from another.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PRIVATE_CHAT_DETAIL", Value = 1251)]
        MSG_GET_PRIVATE_CHAT_DETAIL = 1251,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PRIVATE_CHAT_INFO", Value = 1252)]
        MSG_GET_PRIVATE_CHAT_INFO = 1252,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PRIVATE_CHAT_PLAYER_INFO", Value = 1253)]
        MSG_GET_PRIVATE_CHAT_PLAYER_INFO = 1253,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SEND_PRIVATE_CHAT", Value = 1254)]
        MSG_SEND_PRIVATE_CHAT = 1254,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_RECEIVE_PRIVATE_CHAT", Value = 1255)]
        PUSH_RECEIVE_PRIVATE_CHAT = 1255,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PRIVATE_CHAT_SOUND", Value = 1256)]
        MSG_GET_PRIVATE_CHAT_SOUND = 1256,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_DELETE_PRIVATE_CHAT", Value = 1257)]
        MSG_DELETE_PRIVATE_CHAT = 1257,
        /// <summary>
        /// A new band starts at 1315 and ends at MSG_LOGIN_GS, 1329. Within it, 1318, the three
        /// numbers 1322 to 1324, 1326 and 1328 are unnamed, so Enum.IsDefined is false for each of
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_RANDOM_NAME", Value = 1315)]
        MSG_GET_RANDOM_NAME = 1315,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CREATE_PLAYER", Value = 1316)]
        MSG_CREATE_PLAYER = 1316,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PLAYER_LIST", Value = 1317)]
        MSG_GET_PLAYER_LIST = 1317,
        /// <summary>
        /// MSG_ENTER_GAME (1319) and PUSH_ENTER_GAME (1320) are one apart. MSG_ENTER_SCENE is 2317
        /// and MSG_ENTER_HUNT is 7025, so the three MSG_ENTER_ members sit in unrelated bands, and
        /// a test for any of them has to list each one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ENTER_GAME", Value = 1319)]
        MSG_ENTER_GAME = 1319,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_ENTER_GAME", Value = 1320)]
        PUSH_ENTER_GAME = 1320,
        /// <summary>
        /// MSG_DELETE_PLAYER at 1321 and MSG_CANCEL_DELETE_PLAYER at 1325 are four apart, with no
        /// member between them. MSG_START_MAP_EXPLORATION at 2912 and MSG_CANCEL_MAP_EXPLORATION at
        /// 2914 are two apart, so no fixed offset links an action to its cancel member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_DELETE_PLAYER", Value = 1321)]
        MSG_DELETE_PLAYER = 1321,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CANCEL_DELETE_PLAYER", Value = 1325)]
        MSG_CANCEL_DELETE_PLAYER = 1325,
        /// <summary>
        /// MSG_EXIT_LOGIN (1327) and MSG_EXIT (5614) are different numbers, so handling one does
        /// not cover the other. Neither is tied by value to PUSH_FORCE_OFFLINE_WHEN_OTHERS_LOGIN at
        /// 5612.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EXIT_LOGIN", Value = 1327)]
        MSG_EXIT_LOGIN = 1327,
        /// <summary>
        /// Four members start with MSG_LOGIN_: LS at 1121, CHAT_SERVER at 1246, GS here at 1329 and
        /// CROSS_SERVER at 7002. They share no band, so a test meant to catch all of them has to
        /// compare against each value rather than a numeric range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LOGIN_GS", Value = 1329)]
        MSG_LOGIN_GS = 1329,
        /// <summary>
        /// MSG_GET_PLAYER_INFO at 1412 and MSG_GET_COMBAT_EFFECTIVENESS at 1415 are the only
        /// members from 1400 to 1499, and 1413 and 1414 between them are unnamed.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PLAYER_INFO", Value = 1412)]
        MSG_GET_PLAYER_INFO = 1412,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_COMBAT_EFFECTIVENESS", Value = 1415)]
        MSG_GET_COMBAT_EFFECTIVENESS = 1415,
        /// <summary>
        /// MSG_GET_COMBAT_PROPERTIES at 1524 is far from the members that start at
        /// MSG_START_COMBAT, 5910. The word COMBAT in a name does not place a member in that band.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_COMBAT_PROPERTIES", Value = 1524)]
        MSG_GET_COMBAT_PROPERTIES = 1524,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_PLAYER_CHANGE", Value = 1527)]
        PUSH_PLAYER_CHANGE = 1527,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PHYSICAL_POWER_INFO", Value = 1529)]
        MSG_GET_PHYSICAL_POWER_INFO = 1529,
        /// <summary>
        /// As a varint, 1618 is 0xD2 0x0C. Since 1618 is 12 × 128 + 82, the first byte is 82 with
        /// the continuation bit set (0x52 | 0x80 = 0xD2) and the second byte is 12. Every value
        /// here, from 1024 through 7025, lies between 128 and 16383 and so takes exactly two varint
        /// bytes. A value of 16384 or more would take three.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_BAG", Value = 1618)]
        MSG_GET_BAG = 1618,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_MATERIAL", Value = 1626)]
        MSG_USE_MATERIAL = 1626,
        /// <summary>
        /// MSG_SELL_ITEM (1628), MSG_SELL_TRADE_ITEM (2514) and MSG_SELL_TO_MARKET (5414) are three
        /// separate identifiers in three bands. The shared word SELL links nothing by number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SELL_ITEM", Value = 1628)]
        MSG_SELL_ITEM = 1628,
        /// <summary>
        /// PUSH_RENAME at 1629 has no MSG_RENAME member next to it. Elsewhere PUSH_RENAME_GUILD is
        /// 4925 and MSG_RENAME_GUILD is 5128, so the PUSH_ value is the smaller of that pair. PUSH_
        /// numbers do not always come after their MSG_ namesakes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_RENAME", Value = 1629)]
        PUSH_RENAME = 1629,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_COMPOSE_PET_EGG", Value = 1630)]
        MSG_COMPOSE_PET_EGG = 1630,
        /// <summary>
        /// The band from 1716 to 1749 uses only 1716, 1719, 1720, 1722, 1723, 1726, 1729, 1730,
        /// 1732, 1733, 1736, 1738, 1739, 1741, 1743, 1745, 1746, 1747, 1748 and 1749. A value such
        /// as 1721 falls inside the band's range but is not defined.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LEVEL_UP_QUALIFICATION", Value = 1716)]
        MSG_LEVEL_UP_QUALIFICATION = 1716,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PET_LIST", Value = 1719)]
        MSG_GET_PET_LIST = 1719,
        /// <summary>
        /// MSG_PET_GO_FRONT (1720) and MSG_PET_GO_BACK (1722) sit two apart, with 1721 unnamed.
        /// MSG_BEAST_GO_FRONT is 2119 and has no GO_BACK partner among the members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_PET_GO_FRONT", Value = 1720)]
        MSG_PET_GO_FRONT = 1720,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_PET_GO_BACK", Value = 1722)]
        MSG_PET_GO_BACK = 1722,
        /// <summary>
        /// MSG_EQUIP_SKILL_BOOK is 1723 and MSG_UNEQUIP_SKILL_BOOK is 1726, a gap of three. The gem
        /// pair is 2025 and 2027, the equipment pair is 2621 and 2623, and the pet-spirit pair is
        /// 4217 and 4221, so an UNEQUIP value cannot be computed from its EQUIP value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EQUIP_SKILL_BOOK", Value = 1723)]
        MSG_EQUIP_SKILL_BOOK = 1723,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_UNEQUIP_SKILL_BOOK", Value = 1726)]
        MSG_UNEQUIP_SKILL_BOOK = 1726,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ADD_STAR_SKILL_BOOK", Value = 1729)]
        MSG_ADD_STAR_SKILL_BOOK = 1729,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_COMPOSE_PET", Value = 1730)]
        MSG_COMPOSE_PET = 1730,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EVOLVE_PET", Value = 1732)]
        MSG_EVOLVE_PET = 1732,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_PET_NAME", Value = 1733)]
        MSG_CHANGE_PET_NAME = 1733,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PET_FEATURE_LIST", Value = 1736)]
        MSG_GET_PET_FEATURE_LIST = 1736,
        /// <summary>
        /// MSG_PET_SOUL_EXCHANGE (1738) and MSG_NOT_SAME_PET_SOUL_EXCHANGE (1746) are eight apart.
        /// They are two separate identifiers, not one identifier plus a modifier.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_PET_SOUL_EXCHANGE", Value = 1738)]
        MSG_PET_SOUL_EXCHANGE = 1738,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_PET_PLACE", Value = 1739)]
        MSG_CHANGE_PET_PLACE = 1739,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PET_DETAIL", Value = 1741)]
        MSG_GET_PET_DETAIL = 1741,
        /// <summary>
        /// The enum has no [Flags] attribute, and its values are plain identifiers, not bit sets.
        /// Combining them with | gives nothing meaningful: PUSH_DAILY_RESET | PUSH_FIRE_FLOWER is
        /// 1743 | 1745. In binary that is 0b11011001111 | 0b11011010001 = 0b11011011111, which is
        /// 1759, and no member has that value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_DAILY_RESET", Value = 1743)]
        PUSH_DAILY_RESET = 1743,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_FIRE_FLOWER", Value = 1745)]
        PUSH_FIRE_FLOWER = 1745,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_NOT_SAME_PET_SOUL_EXCHANGE", Value = 1746)]
        MSG_NOT_SAME_PET_SOUL_EXCHANGE = 1746,
        /// <summary>
        /// Members named COMPOSE sit in four bands: MSG_COMPOSE_PET_EGG at 1630, MSG_COMPOSE_PET at
        /// 1730, MSG_COMPOSE_SKILL_BOOK at 1747, MSG_COMPOSE_GEM at 2019 and MSG_QUICK_COMPOSE_GEM
        /// at 6502. Any grouping of them has to list each member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_COMPOSE_SKILL_BOOK", Value = 1747)]
        MSG_COMPOSE_SKILL_BOOK = 1747,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OPEN_PET_TARGET_PANEL", Value = 1748)]
        MSG_OPEN_PET_TARGET_PANEL = 1748,
        /// <summary>
        /// MSG_CLAIM_PET_TARGET_REWARD at 1749 closes its band. The next member is
        /// MSG_GET_SKILL_INFO at 1821, which leaves the 71 numbers from 1750 through 1820 unnamed.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_PET_TARGET_REWARD", Value = 1749)]
        MSG_CLAIM_PET_TARGET_REWARD = 1749,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_SKILL_INFO", Value = 1821)]
        MSG_GET_SKILL_INFO = 1821,
        /// <summary>
        /// The LEVEL_UP members are scattered: QUALIFICATION at 1716, SKILL at 1824, BEAST at 2118,
        /// EQUIPMENT at 2625, PET_SPIRIT at 4220, GUILD at 4815, GUILD_SCIENCE at 5012,
        /// MEMBER_SCIENCE at 5014 and TASK_STAR at 5123. Each one has its own number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LEVEL_UP_SKILL", Value = 1824)]
        MSG_LEVEL_UP_SKILL = 1824,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ACTIVE_SKILL_CHANGE", Value = 1826)]
        MSG_ACTIVE_SKILL_CHANGE = 1826,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_TALENT_TYPE", Value = 1829)]
        MSG_CHANGE_TALENT_TYPE = 1829,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OPEN_SKILL_NODE", Value = 1832)]
        MSG_OPEN_SKILL_NODE = 1832,
        /// <summary>
        /// MSG_GET_FORMATION at 1934 and MSG_CHANGE_FORMATION at 1936 are two apart.
        /// MSG_CHANGE_PROTECTION_LOCK at 1939 shares their band although its name does not mention
        /// formation, so a band test and a name test are not interchangeable.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_FORMATION", Value = 1934)]
        MSG_GET_FORMATION = 1934,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_FORMATION", Value = 1936)]
        MSG_CHANGE_FORMATION = 1936,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_PROTECTION_LOCK", Value = 1939)]
        MSG_CHANGE_PROTECTION_LOCK = 1939,
        /// <summary>
        /// This band runs from 2019 to 2037 and uses 2019, 2022, 2025, 2027, 2029, 2031, 2033 and
        /// 2037. MSG_CARVE_GEM, MSG_QUICK_COMPOSE_GEM and MSG_GET_MARKET_GEM_INFO sit far away at
        /// 6501 to 6503.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_COMPOSE_GEM", Value = 2019)]
        MSG_COMPOSE_GEM = 2019,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_DECOMPOSE_GEM", Value = 2022)]
        MSG_DECOMPOSE_GEM = 2022,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EQUIP_GEM", Value = 2025)]
        MSG_EQUIP_GEM = 2025,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_UNEQUIP_GEM", Value = 2027)]
        MSG_UNEQUIP_GEM = 2027,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GEM_LIST", Value = 2029)]
        MSG_GET_GEM_LIST = 2029,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GEM_RECIPE_LIST", Value = 2031)]
        MSG_GET_GEM_RECIPE_LIST = 2031,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_EQUIPPED_GEM_LIST", Value = 2033)]
        MSG_GET_EQUIPPED_GEM_LIST = 2033,
        /// <summary>
        /// MSG_GET_BEAST_SOUL_LIST is 2037, while the other BEAST members start at 2114. So the
        /// BEAST members span two bands, with the 76 numbers from 2038 through 2113 unnamed between
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_BEAST_SOUL_LIST", Value = 2037)]
        MSG_GET_BEAST_SOUL_LIST = 2037,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_BEAST_INFO", Value = 2114)]
        MSG_GET_BEAST_INFO = 2114,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_UNLOCK_BEAST", Value = 2115)]
        MSG_UNLOCK_BEAST = 2115,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_PLEASE_BEAST", Value = 2117)]
        MSG_PLEASE_BEAST = 2117,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LEVEL_UP_BEAST", Value = 2118)]
        MSG_LEVEL_UP_BEAST = 2118,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BEAST_GO_FRONT", Value = 2119)]
        MSG_BEAST_GO_FRONT = 2119,
        /// <summary>
        /// MSG_GET_CHAPTER_LIST (2251) and MSG_SWEEP_CHAPTER_LEVEL (2252) open a band that ends at
        /// 2256. The other SWEEP members are elsewhere: MSG_SWEEP_ACTIVITY_COMBAT at 5318 and
        /// MSG_SWEEP_CHAPTER_TOWER_MAP at 7024.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_CHAPTER_LIST", Value = 2251)]
        MSG_GET_CHAPTER_LIST = 2251,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SWEEP_CHAPTER_LEVEL", Value = 2252)]
        MSG_SWEEP_CHAPTER_LEVEL = 2252,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RESET_CHALLENGE_COUNT", Value = 2255)]
        MSG_RESET_CHALLENGE_COUNT = 2255,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_CHAPTER_STAR_REWARD", Value = 2256)]
        MSG_CLAIM_CHAPTER_STAR_REWARD = 2256,
        /// <summary>
        /// From 2317 to 2338, MSG_ and PUSH_ members interleave: 2317 is MSG_, 2318 PUSH_, 2322
        /// PUSH_, 2323 MSG_, 2324 PUSH_, 2326 MSG_ and 2327 PUSH_. 2323 is an odd MSG_ value and
        /// 2326 an even one, so only the prefix marks the kind; neither parity nor position does.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ENTER_SCENE", Value = 2317)]
        MSG_ENTER_SCENE = 2317,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_OTHER_PLAYER_ENTER_SCENE", Value = 2318)]
        PUSH_OTHER_PLAYER_ENTER_SCENE = 2318,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_OTHER_PLAYER_EXIT_SCENE", Value = 2322)]
        PUSH_OTHER_PLAYER_EXIT_SCENE = 2322,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_PLAYER_MOVE", Value = 2323)]
        MSG_PLAYER_MOVE = 2323,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_PLAYER_MOVE", Value = 2324)]
        PUSH_PLAYER_MOVE = 2324,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_PLAYER_STATE", Value = 2326)]
        MSG_CHANGE_PLAYER_STATE = 2326,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CHANGE_PLAYER_STATE", Value = 2327)]
        PUSH_CHANGE_PLAYER_STATE = 2327,
        /// <summary>
        /// PUSH_CHANGE_LIGHT_MONSTER_STATE at 2329 has no MSG_ namesake. Neither do the
        /// RARE_MONSTER members at 2334, 2336 and 2338, which are all PUSH_. So not every PUSH_
        /// member has an MSG_ member with the same suffix.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CHANGE_LIGHT_MONSTER_STATE", Value = 2329)]
        PUSH_CHANGE_LIGHT_MONSTER_STATE = 2329,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_RESET_PLAYER_POSITION", Value = 2331)]
        PUSH_RESET_PLAYER_POSITION = 2331,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_UNLOCKED_MAP_LIST", Value = 2333)]
        MSG_GET_UNLOCKED_MAP_LIST = 2333,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_NEW_RARE_MONSTER_STATE", Value = 2334)]
        PUSH_NEW_RARE_MONSTER_STATE = 2334,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CHANGE_RARE_MONSTER_STATE", Value = 2336)]
        PUSH_CHANGE_RARE_MONSTER_STATE = 2336,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_HAS_RARE_MONSTER_MAP", Value = 2338)]
        PUSH_HAS_RARE_MONSTER_MAP = 2338,
        /// <summary>
        /// MSG_GET_MAGIC_LEVEL at 2431 and MSG_LIGHT_MAGIC_NODE at 2433 are the only members from
        /// 2400 to 2499.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MAGIC_LEVEL", Value = 2431)]
        MSG_GET_MAGIC_LEVEL = 2431,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LIGHT_MAGIC_NODE", Value = 2433)]
        MSG_LIGHT_MAGIC_NODE = 2433,
        /// <summary>
        /// Every member from 2512 to 2525 has TRADE in its name. MSG_AUCTION_TRADE_ITEM, however,
        /// is 5419 in the market band, while PUSH_AUCTION_TRADE_ITEM_FAIL is 2525 here, so the two
        /// AUCTION members are 5419 − 2525 = 2894 apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MY_TRADE_INFO", Value = 2512)]
        MSG_GET_MY_TRADE_INFO = 2512,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SELL_TRADE_ITEM", Value = 2514)]
        MSG_SELL_TRADE_ITEM = 2514,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BROADCAST_TRADE_ITEM", Value = 2515)]
        MSG_BROADCAST_TRADE_ITEM = 2515,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_TAKE_DOWN_TRADE_ITEM", Value = 2517)]
        MSG_TAKE_DOWN_TRADE_ITEM = 2517,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RESELL_TRADE_ITEM", Value = 2518)]
        MSG_RESELL_TRADE_ITEM = 2518,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_TAKE_BACK_TRADE_ITEM", Value = 2519)]
        MSG_TAKE_BACK_TRADE_ITEM = 2519,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SEARCH_TRADE_ITEM", Value = 2522)]
        MSG_SEARCH_TRADE_ITEM = 2522,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BUY_TRADE_ITEM", Value = 2524)]
        MSG_BUY_TRADE_ITEM = 2524,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_AUCTION_TRADE_ITEM_FAIL", Value = 2525)]
        PUSH_AUCTION_TRADE_ITEM_FAIL = 2525,
        /// <summary>
        /// The EQUIPMENT members run from 2621 to 2633. MSG_CHANGE_ACHIEVEMENT at 2631 sits among
        /// them, while the other ACHIEVEMENT members are at 3910, 3913, 3915 and 3917.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EQUIP_EQUIPMENT", Value = 2621)]
        MSG_EQUIP_EQUIPMENT = 2621,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_UNEQUIP_EQUIPMENT", Value = 2623)]
        MSG_UNEQUIP_EQUIPMENT = 2623,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ENHANCE_EQUIPMENT", Value = 2624)]
        MSG_ENHANCE_EQUIPMENT = 2624,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LEVEL_UP_EQUIPMENT", Value = 2625)]
        MSG_LEVEL_UP_EQUIPMENT = 2625,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_REFINE_EQUIPMENT", Value = 2627)]
        MSG_REFINE_EQUIPMENT = 2627,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SAVE_EQUIPMENT_REFINEMENT", Value = 2628)]
        MSG_SAVE_EQUIPMENT_REFINEMENT = 2628,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_ACHIEVEMENT", Value = 2631)]
        MSG_CHANGE_ACHIEVEMENT = 2631,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EQUIPMENT_RISING_STAR", Value = 2633)]
        MSG_EQUIPMENT_RISING_STAR = 2633,
        /// <summary>
        /// The GUARDIAN members use 2715, 2717, 2719, 2732, 2734 and 2736. The jump from 2719 to
        /// 2732 leaves twelve numbers, 2720 through 2731, unnamed inside the band.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_SPECIFIC_GUARDIAN_INFO", Value = 2715)]
        MSG_GET_SPECIFIC_GUARDIAN_INFO = 2715,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MAP_GUARDIAN_INFO", Value = 2717)]
        MSG_GET_MAP_GUARDIAN_INFO = 2717,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_GUARDIAN_DAILY_ESSENCE", Value = 2719)]
        MSG_CLAIM_GUARDIAN_DAILY_ESSENCE = 2719,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OPERATE_TEAM_GUARDIAN", Value = 2732)]
        MSG_OPERATE_TEAM_GUARDIAN = 2732,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SYNC_OPERATE_TEAM_GUARDIAN", Value = 2734)]
        PUSH_SYNC_OPERATE_TEAM_GUARDIAN = 2734,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MAP_GUARDIAN_DAILY_REWARD_INFO", Value = 2736)]
        MSG_GET_MAP_GUARDIAN_DAILY_REWARD_INFO = 2736,
        /// <summary>
        /// MSG_COMPLETE_TASK at 2812 and MSG_GET_TASK_INFO at 2815 are the only members from 2800
        /// to 2899. The GUILD_TASK members (5111 to 5122) and the DAILY_TASK members (5721 to 5726)
        /// sit in other bands.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_COMPLETE_TASK", Value = 2812)]
        MSG_COMPLETE_TASK = 2812,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_TASK_INFO", Value = 2815)]
        MSG_GET_TASK_INFO = 2815,
        /// <summary>
        /// The exploration members take 2912, 2914, 2915 and 2918.
        /// MSG_GET_OFFLINE_EXPLORATION_REWARD and MSG_CLAIM_OFFLINE_EXPLORATION_REWARD are three
        /// apart, with 2916 and 2917 unnamed.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_START_MAP_EXPLORATION", Value = 2912)]
        MSG_START_MAP_EXPLORATION = 2912,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CANCEL_MAP_EXPLORATION", Value = 2914)]
        MSG_CANCEL_MAP_EXPLORATION = 2914,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_OFFLINE_EXPLORATION_REWARD", Value = 2915)]
        MSG_GET_OFFLINE_EXPLORATION_REWARD = 2915,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_OFFLINE_EXPLORATION_REWARD", Value = 2918)]
        MSG_CLAIM_OFFLINE_EXPLORATION_REWARD = 2918,
        /// <summary>
        /// MSG_CHANGE_TEAM_TAG at 3012 and PUSH_CHANGE_TEAM_TAG at 3053 are 41 apart within the
        /// same band, which runs up to PUSH_TEAM_CHANGE at 3077.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_TEAM_TAG", Value = 3012)]
        MSG_CHANGE_TEAM_TAG = 3012,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MY_TEAM", Value = 3014)]
        MSG_GET_MY_TEAM = 3014,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_QUICK_TEAM_INVITATION_LIST", Value = 3015)]
        MSG_GET_QUICK_TEAM_INVITATION_LIST = 3015,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_QUICK_TEAM_APPLICATION_LIST", Value = 3017)]
        MSG_GET_QUICK_TEAM_APPLICATION_LIST = 3017,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SEND_TEAM_INVITATION", Value = 3019)]
        MSG_SEND_TEAM_INVITATION = 3019,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SEND_TEAM_INVITATION", Value = 3022)]
        PUSH_SEND_TEAM_INVITATION = 3022,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_REPLY_TO_TEAM_INVITATION", Value = 3024)]
        MSG_REPLY_TO_TEAM_INVITATION = 3024,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_REPLY_TO_TEAM_INVITATION", Value = 3025)]
        PUSH_REPLY_TO_TEAM_INVITATION = 3025,
        /// <summary>
        /// Pair offsets in this band vary. SEND_TEAM_APPLICATION is 3026 and 3028 (+2),
        /// REPLY_TO_TEAM_APPLICATION is 3029 and 3032 (+3), QUIT_TEAM is 3034 and 3035 (+1),
        /// KICK_OUT_MEMBER is 3037 and 3039 (+2), TRANSFER_LEADER is 3042 and 3044 (+2), and
        /// SUMMON_TEAMMATE is 3073 and 3075 (+2).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SEND_TEAM_APPLICATION", Value = 3026)]
        MSG_SEND_TEAM_APPLICATION = 3026,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SEND_TEAM_APPLICATION", Value = 3028)]
        PUSH_SEND_TEAM_APPLICATION = 3028,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_REPLY_TO_TEAM_APPLICATION", Value = 3029)]
        MSG_REPLY_TO_TEAM_APPLICATION = 3029,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_REPLY_TO_TEAM_APPLICATION", Value = 3032)]
        PUSH_REPLY_TO_TEAM_APPLICATION = 3032,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_QUIT_TEAM", Value = 3034)]
        MSG_QUIT_TEAM = 3034,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_QUIT_TEAM", Value = 3035)]
        PUSH_QUIT_TEAM = 3035,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_KICK_OUT_MEMBER", Value = 3037)]
        MSG_KICK_OUT_MEMBER = 3037,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_KICK_OUT_MEMBER", Value = 3039)]
        PUSH_KICK_OUT_MEMBER = 3039,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_TRANSFER_LEADER", Value = 3042)]
        MSG_TRANSFER_LEADER = 3042,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_TRANSFER_LEADER", Value = 3044)]
        PUSH_TRANSFER_LEADER = 3044,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SWAP_TEAM_ROW", Value = 3045)]
        MSG_SWAP_TEAM_ROW = 3045,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SWAP_TEAM_CELL", Value = 3047)]
        MSG_SWAP_TEAM_CELL = 3047,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_REPLACE_TEAM_PET", Value = 3048)]
        MSG_REPLACE_TEAM_PET = 3048,
        /// <summary>
        /// PUSH_MEMBER_OFFLINE (3049) and PUSH_MEMBER_ONLINE (3052) are three apart, with 3050 and
        /// 3051 unnamed. They are separate identifiers, so code keyed on one does not see the
        /// other.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_MEMBER_OFFLINE", Value = 3049)]
        PUSH_MEMBER_OFFLINE = 3049,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_MEMBER_ONLINE", Value = 3052)]
        PUSH_MEMBER_ONLINE = 3052,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CHANGE_TEAM_TAG", Value = 3053)]
        PUSH_CHANGE_TEAM_TAG = 3053,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_NEW_MEMBER_JOIN_IN", Value = 3055)]
        PUSH_NEW_MEMBER_JOIN_IN = 3055,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_TEAM_LEADER_LOCATION", Value = 3056)]
        MSG_GET_TEAM_LEADER_LOCATION = 3056,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_TEAM_START_COMBAT", Value = 3058)]
        PUSH_TEAM_START_COMBAT = 3058,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_OTHER_TEAM_MEMBER_LEAVE", Value = 3059)]
        PUSH_OTHER_TEAM_MEMBER_LEAVE = 3059,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_OTHER_TEAM_MEMBER_JOIN", Value = 3062)]
        PUSH_OTHER_TEAM_MEMBER_JOIN = 3062,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_OTHER_TEAM_LEADER_CHANGED", Value = 3063)]
        PUSH_OTHER_TEAM_LEADER_CHANGED = 3063,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SYNC_TEAM_LEADER_OPERATE", Value = 3065)]
        PUSH_SYNC_TEAM_LEADER_OPERATE = 3065,
        /// <summary>
        /// MSG_START_MATCH_TEAM is 3067, PUSH_TEAM_MATCH_RESULT 3068 and MSG_CANCEL_MATCH_TEAM
        /// 3072. The other MATCH members have their own numbers: MSG_MATCH_ADVANCED_PVP at 5850,
        /// MSG_START_REAL_PVP_MATCH at 5971, MSG_CANCEL_REAL_PVP_MATCH at 5972 and
        /// MSG_START_VIRTUAL_BATTLE_MATCH at 6065.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_START_MATCH_TEAM", Value = 3067)]
        MSG_START_MATCH_TEAM = 3067,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_TEAM_MATCH_RESULT", Value = 3068)]
        PUSH_TEAM_MATCH_RESULT = 3068,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CANCEL_MATCH_TEAM", Value = 3072)]
        MSG_CANCEL_MATCH_TEAM = 3072,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SUMMON_TEAMMATE", Value = 3073)]
        MSG_SUMMON_TEAMMATE = 3073,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SUMMON_TEAMMATE", Value = 3075)]
        PUSH_SUMMON_TEAMMATE = 3075,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_TEAM_CHANGE", Value = 3077)]
        PUSH_TEAM_CHANGE = 3077,
        /// <summary>
        /// MSG_GET_SERVER_TIME at 3115 is the only member from 3100 to 3199. No member lies between
        /// 3116 and 3412, a run of 297 numbers.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_SERVER_TIME", Value = 3115)]
        MSG_GET_SERVER_TIME = 3115,
        /// <summary>
        /// MSG_ACCEPT_HUNT_TASK (3413) and PUSH_ACCEPT_HUNT_TASK (3418) are five apart.
        /// MSG_CLOSE_HUNT_UI at 3425 is numbered above PUSH_CLOSE_HUNT_UI at 3421. The later HUNT
        /// members, 7019, 7021, 7022 and 7025, sit in the last band.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ACCEPT_HUNT_TASK", Value = 3413)]
        MSG_ACCEPT_HUNT_TASK = 3413,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_ADD_NPC", Value = 3414)]
        PUSH_ADD_NPC = 3414,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_REMOVE_NPC", Value = 3416)]
        PUSH_REMOVE_NPC = 3416,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_ACCEPT_HUNT_TASK", Value = 3418)]
        PUSH_ACCEPT_HUNT_TASK = 3418,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CLOSE_HUNT_UI", Value = 3421)]
        PUSH_CLOSE_HUNT_UI = 3421,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLOSE_HUNT_UI", Value = 3425)]
        MSG_CLOSE_HUNT_UI = 3425,
        /// <summary>
        /// The ladder and PK members use 3512, 3514, 3517, 3519 and 3520. MSG_PK_DAILY_CHALLENGE,
        /// the other PK member, is 6019.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PK_LOG_LIST", Value = 3512)]
        MSG_GET_PK_LOG_LIST = 3512,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_LADDER_RIVAL_LIST", Value = 3514)]
        MSG_GET_LADDER_RIVAL_LIST = 3514,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_LADDER_REWARD", Value = 3517)]
        MSG_CLAIM_LADDER_REWARD = 3517,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_PK_LADDER_RIVAL", Value = 3519)]
        MSG_PK_LADDER_RIVAL = 3519,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_LADDER_REWARD_INFO", Value = 3520)]
        MSG_GET_LADDER_REWARD_INFO = 3520,
        /// <summary>
        /// In the friend band, MSG_ADD_FRIEND 3615 and MSG_REMOVE_FRIEND 3619 are four apart, and
        /// so are MSG_ADD_BLACKLIST 3617 and MSG_REMOVE_BLACKLIST 3621. The two pairs interleave,
        /// so sorting by value does not keep each add next to its remove.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_FRIEND_INFO", Value = 3614)]
        MSG_GET_FRIEND_INFO = 3614,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ADD_FRIEND", Value = 3615)]
        MSG_ADD_FRIEND = 3615,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ADD_BLACKLIST", Value = 3617)]
        MSG_ADD_BLACKLIST = 3617,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_REMOVE_FRIEND", Value = 3619)]
        MSG_REMOVE_FRIEND = 3619,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_REMOVE_BLACKLIST", Value = 3621)]
        MSG_REMOVE_BLACKLIST = 3621,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_FRIEND", Value = 3624)]
        PUSH_FRIEND = 3624,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_FIND_FRIEND", Value = 3627)]
        MSG_FIND_FRIEND = 3627,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_TOP_FRIEND", Value = 3628)]
        MSG_TOP_FRIEND = 3628,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_FRIENDSHIP", Value = 3629)]
        MSG_GET_FRIENDSHIP = 3629,
        /// <summary>
        /// The mail members take 3713, 3715, 3717, 3721, 3724 and 3727. PUSH_DELETE_USELESS_MAIL at
        /// 3727 is the only PUSH_ member among them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MAIL_LIST", Value = 3713)]
        MSG_GET_MAIL_LIST = 3713,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_DELETE_READ_MAILS", Value = 3715)]
        MSG_DELETE_READ_MAILS = 3715,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_MARK_MAILS_READ", Value = 3717)]
        MSG_MARK_MAILS_READ = 3717,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OPEN_ATTACHMENT", Value = 3721)]
        MSG_OPEN_ATTACHMENT = 3721,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MAIL_NUM", Value = 3724)]
        MSG_GET_MAIL_NUM = 3724,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_DELETE_USELESS_MAIL", Value = 3727)]
        PUSH_DELETE_USELESS_MAIL = 3727,
        /// <summary>
        /// The boss members run from 3813 to 3824. MSG_INSPIRE_BOSS at 3819 and PUSH_INSPIRE_BOSS
        /// at 3821 are two apart, and PUSH_END_BOSS_COMBAT at 3817 has no MSG_ namesake.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_BOSS_COMBAT_INFO", Value = 3813)]
        MSG_GET_BOSS_COMBAT_INFO = 3813,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_BOSS_OPEN_INFO", Value = 3815)]
        MSG_GET_BOSS_OPEN_INFO = 3815,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_END_BOSS_COMBAT", Value = 3817)]
        PUSH_END_BOSS_COMBAT = 3817,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_INSPIRE_BOSS", Value = 3819)]
        MSG_INSPIRE_BOSS = 3819,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_INSPIRE_BOSS", Value = 3821)]
        PUSH_INSPIRE_BOSS = 3821,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_BOSS_PREVIOUS_RANK_INFO", Value = 3824)]
        MSG_GET_BOSS_PREVIOUS_RANK_INFO = 3824,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_ACHIEVEMENT_INFO", Value = 3910)]
        MSG_GET_ACHIEVEMENT_INFO = 3910,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_ACHIEVEMENT_REWARD", Value = 3913)]
        MSG_CLAIM_ACHIEVEMENT_REWARD = 3913,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_REACH_ACHIEVEMENT", Value = 3915)]
        PUSH_REACH_ACHIEVEMENT = 3915,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_BEST_ACHIEVEMENT_PROCESS", Value = 3917)]
        MSG_GET_BEST_ACHIEVEMENT_PROCESS = 3917,
        /// <summary>
        /// The shop values step by two or three: 4002, 4005, 4007, 4009, 4011 and 4013. The free
        /// CAPSULE_TOYS query at 4013 follows the open request at 4011.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BUY_NORMAL_ITEM", Value = 4002)]
        MSG_BUY_NORMAL_ITEM = 4002,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BUY_MYSTERY_ITEM", Value = 4005)]
        MSG_BUY_MYSTERY_ITEM = 4005,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MYSTERY_SHOP_INFO", Value = 4007)]
        MSG_GET_MYSTERY_SHOP_INFO = 4007,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_REFRESH_MYSTERY_SHOP", Value = 4009)]
        MSG_REFRESH_MYSTERY_SHOP = 4009,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OPEN_CAPSULE_TOYS", Value = 4011)]
        MSG_OPEN_CAPSULE_TOYS = 4011,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_FREE_CAPSULE_TOYS_INFO", Value = 4013)]
        MSG_GET_FREE_CAPSULE_TOYS_INFO = 4013,
        /// <summary>
        /// In the band from 4102 to 4117, MSG_GET_VIP_INFO is 4107 and PUSH_VIP_INFO is 4116, nine
        /// apart. MSG_CLAIM_VIP_REWARD sits between them at 4109.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_TOP_UP_RESULT", Value = 4102)]
        PUSH_TOP_UP_RESULT = 4102,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_QUICKLY_BUY", Value = 4105)]
        MSG_QUICKLY_BUY = 4105,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_VIP_INFO", Value = 4107)]
        MSG_GET_VIP_INFO = 4107,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_VIP_REWARD", Value = 4109)]
        MSG_CLAIM_VIP_REWARD = 4109,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_FIRST_RECHARGE_REWARD", Value = 4112)]
        MSG_CLAIM_FIRST_RECHARGE_REWARD = 4112,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_RECHARGE_REBATE", Value = 4114)]
        MSG_CLAIM_RECHARGE_REBATE = 4114,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_VIP_INFO", Value = 4116)]
        PUSH_VIP_INFO = 4116,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_GROW_UP_PLAIN_REWARD", Value = 4117)]
        MSG_CLAIM_GROW_UP_PLAIN_REWARD = 4117,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EQUIP_PET_SPIRIT", Value = 4217)]
        MSG_EQUIP_PET_SPIRIT = 4217,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_DECOMPOSE_PET_SPIRIT", Value = 4218)]
        MSG_DECOMPOSE_PET_SPIRIT = 4218,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LEVEL_UP_PET_SPIRIT", Value = 4220)]
        MSG_LEVEL_UP_PET_SPIRIT = 4220,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_UNEQUIP_PET_SPIRIT", Value = 4221)]
        MSG_UNEQUIP_PET_SPIRIT = 4221,
        /// <summary>
        /// The FLOWER members here are 4313, 4314, 4316 and 4318. PUSH_FIRE_FLOWER at 1745, and
        /// MSG_HAND_FLOWER at 6417 with PUSH_HAND_FLOWER at 6421, also carry FLOWER but sit in
        /// other bands.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SEND_FLOWER", Value = 4313)]
        MSG_SEND_FLOWER = 4313,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_RECIEVE_FLOWER", Value = 4314)]
        PUSH_RECIEVE_FLOWER = 4314,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_DIAMOND_FLOWER", Value = 4316)]
        PUSH_DIAMOND_FLOWER = 4316,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_COMPOUND_FLOWER", Value = 4318)]
        MSG_COMPOUND_FLOWER = 4318,
        /// <summary>
        /// Members whose names contain GUILD appear from 4412 up to 5128, and again at 6112 to 6126
        /// and at 6304. A check for GUILD members therefore cannot be written as one numeric range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CREATE_GUILD", Value = 4412)]
        MSG_CREATE_GUILD = 4412,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RESPOND_TO_GUILD", Value = 4413)]
        MSG_RESPOND_TO_GUILD = 4413,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_LIST", Value = 4415)]
        MSG_GET_GUILD_LIST = 4415,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_INFO", Value = 4416)]
        MSG_GET_GUILD_INFO = 4416,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_GUILD_MANIFESTO", Value = 4418)]
        MSG_CHANGE_GUILD_MANIFESTO = 4418,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_GUILD_STATUS", Value = 4421)]
        PUSH_GUILD_STATUS = 4421,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_BASIC_INFO", Value = 4423)]
        MSG_GET_GUILD_BASIC_INFO = 4423,
        /// <summary>
        /// MSG_APPLY_JOIN_GUILD at 4512 and PUSH_APPLY_JOIN_GUILD at 4524 are twelve apart. The
        /// INVITE pair, 4515 and 4517, is two apart. MSG_AGREE_ALL_APPLY_JOIN is 5120, outside this
        /// band.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_APPLY_JOIN_GUILD", Value = 4512)]
        MSG_APPLY_JOIN_GUILD = 4512,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_AGREE_APPLY_JOIN_GUILD", Value = 4513)]
        MSG_AGREE_APPLY_JOIN_GUILD = 4513,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_INVITE_JOIN_GUILD", Value = 4515)]
        MSG_INVITE_JOIN_GUILD = 4515,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_INVITE_JOIN_GUILD", Value = 4517)]
        PUSH_INVITE_JOIN_GUILD = 4517,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_AGREE_INVITE_JOIN_GUILD", Value = 4521)]
        MSG_AGREE_INVITE_JOIN_GUILD = 4521,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_APPLY_JOIN_GUILD", Value = 4524)]
        PUSH_APPLY_JOIN_GUILD = 4524,
        /// <summary>
        /// MSG_KICK_OUT_GUILD_MEMBER, MSG_QUIT_GUILD, MSG_DISMISS_GUILD and
        /// MSG_CANCEL_DISMISS_GUILD step by two, from 4612 to 4618. The team versions,
        /// MSG_KICK_OUT_MEMBER at 3037 and MSG_QUIT_TEAM at 3034, are unrelated numbers.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_KICK_OUT_GUILD_MEMBER", Value = 4612)]
        MSG_KICK_OUT_GUILD_MEMBER = 4612,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_QUIT_GUILD", Value = 4614)]
        MSG_QUIT_GUILD = 4614,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_DISMISS_GUILD", Value = 4616)]
        MSG_DISMISS_GUILD = 4616,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CANCEL_DISMISS_GUILD", Value = 4618)]
        MSG_CANCEL_DISMISS_GUILD = 4618,
        /// <summary>
        /// The MERGE_GUILD members take 4712, 4713 and 4716. MSG_GET_MERGE_SERVER_INFO at 6135
        /// shares the word MERGE but not the band.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_MERGE_GUILD", Value = 4712)]
        MSG_MERGE_GUILD = 4712,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RESPOND_MERGE_GUILD", Value = 4713)]
        MSG_RESPOND_MERGE_GUILD = 4713,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_MERGE_GUILD", Value = 4716)]
        PUSH_MERGE_GUILD = 4716,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_IMPEACH_PRESIDENT", Value = 4814)]
        MSG_IMPEACH_PRESIDENT = 4814,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LEVEL_UP_GUILD", Value = 4815)]
        MSG_LEVEL_UP_GUILD = 4815,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BLESS_GUILD", Value = 4817)]
        MSG_BLESS_GUILD = 4817,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CONTRIBUTE_TO_GUILD", Value = 4819)]
        MSG_CONTRIBUTE_TO_GUILD = 4819,
        /// <summary>
        /// MSG_CHANGE_POSITION at 4914 sits between the guild shop and guild event members without
        /// GUILD in its name. Code that needs one feature's members should list them by name rather
        /// than test value ranges.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_SHOP_INFO", Value = 4910)]
        MSG_GET_GUILD_SHOP_INFO = 4910,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BUY_GUILD_SHOP_ITEM", Value = 4912)]
        MSG_BUY_GUILD_SHOP_ITEM = 4912,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_POSITION", Value = 4914)]
        MSG_CHANGE_POSITION = 4914,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_EVENT", Value = 4915)]
        MSG_GET_GUILD_EVENT = 4915,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_GUILD_EVENT", Value = 4917)]
        PUSH_GUILD_EVENT = 4917,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CREATE_GUILD_RED_PACKET", Value = 4919)]
        PUSH_CREATE_GUILD_RED_PACKET = 4919,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_RED_PACKET", Value = 4921)]
        MSG_GET_RED_PACKET = 4921,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_ONLINE_NUM", Value = 4923)]
        MSG_GET_GUILD_ONLINE_NUM = 4923,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_RENAME_GUILD", Value = 4925)]
        PUSH_RENAME_GUILD = 4925,
        /// <summary>
        /// MSG_LEVEL_UP_GUILD_SCIENCE at 5012 and MSG_LEVEL_UP_MEMBER_SCIENCE at 5014 are the only
        /// members from 5000 to 5099.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LEVEL_UP_GUILD_SCIENCE", Value = 5012)]
        MSG_LEVEL_UP_GUILD_SCIENCE = 5012,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LEVEL_UP_MEMBER_SCIENCE", Value = 5014)]
        MSG_LEVEL_UP_MEMBER_SCIENCE = 5014,
        /// <summary>
        /// From 5111 the values step by two up to 5117, then run 5120, 5122, 5123, 5125, 5126 and
        /// 5128 through 5131. 5127 is the only unnamed number between 5122 and 5131.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_COMPLETE_GUILD_TASK", Value = 5111)]
        MSG_COMPLETE_GUILD_TASK = 5111,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RECEIVE_GUILD_TASK", Value = 5113)]
        MSG_RECEIVE_GUILD_TASK = 5113,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_REFRESH_GUILD_TASK", Value = 5115)]
        MSG_REFRESH_GUILD_TASK = 5115,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_TASK_INFO", Value = 5117)]
        MSG_GET_GUILD_TASK_INFO = 5117,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_AGREE_ALL_APPLY_JOIN", Value = 5120)]
        MSG_AGREE_ALL_APPLY_JOIN = 5120,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_TASK_COUNT_REWARD", Value = 5122)]
        MSG_CLAIM_TASK_COUNT_REWARD = 5122,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LEVEL_UP_TASK_STAR", Value = 5123)]
        MSG_LEVEL_UP_TASK_STAR = 5123,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_MEMBER_INFO", Value = 5125)]
        MSG_GET_GUILD_MEMBER_INFO = 5125,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_APPLY_MEMBER_INFO", Value = 5126)]
        MSG_GET_GUILD_APPLY_MEMBER_INFO = 5126,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RENAME_GUILD", Value = 5128)]
        MSG_RENAME_GUILD = 5128,
        /// <summary>
        /// MSG_EDIT_TITLE at 5129 and PUSH_GUILD_TITLE_CHANGE at 5130 are one apart. The other
        /// TITLE members, PUSH_CHANGE_TITLE at 6051, MSG_GET_SELF_TITLE_INFO at 6053 and
        /// PUSH_ADD_TITLE at 6055, form their own band.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EDIT_TITLE", Value = 5129)]
        MSG_EDIT_TITLE = 5129,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_GUILD_TITLE_CHANGE", Value = 5130)]
        PUSH_GUILD_TITLE_CHANGE = 5130,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_AUTO_APPROVAL", Value = 5131)]
        MSG_AUTO_APPROVAL = 5131,
        /// <summary>
        /// The NPC members are spread out: PUSH_ADD_NPC at 3414, PUSH_REMOVE_NPC at 3416, and here
        /// 5211, 5213, 5214 and 5216. PUSH_NPC_COLLECTED is one above MSG_COLLECT_NPC.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_COLLECTION_NPC_LIST", Value = 5211)]
        MSG_GET_COLLECTION_NPC_LIST = 5211,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_COLLECT_NPC", Value = 5213)]
        MSG_COLLECT_NPC = 5213,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_NPC_COLLECTED", Value = 5214)]
        PUSH_NPC_COLLECTED = 5214,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_NPC_DIALOG", Value = 5216)]
        MSG_NPC_DIALOG = 5216,
        /// <summary>
        /// This band holds PUSH_CHOOSE_ACTIVITY at 5315 and MSG_CHOOSE_ACTIVITY at 5333, so the
        /// PUSH_ member is 18 below its MSG_ namesake.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CONTRIBUTE_SNOW", Value = 5312)]
        MSG_CONTRIBUTE_SNOW = 5312,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_SNOW", Value = 5314)]
        MSG_GET_SNOW = 5314,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CHOOSE_ACTIVITY", Value = 5315)]
        PUSH_CHOOSE_ACTIVITY = 5315,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_ACTIVITY_INFO", Value = 5317)]
        MSG_GET_ACTIVITY_INFO = 5317,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SWEEP_ACTIVITY_COMBAT", Value = 5318)]
        MSG_SWEEP_ACTIVITY_COMBAT = 5318,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_LEVELING_ACTIVITY_REWARD", Value = 5319)]
        MSG_CLAIM_LEVELING_ACTIVITY_REWARD = 5319,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_ACTIVITY_TEAM_INFO", Value = 5321)]
        MSG_GET_ACTIVITY_TEAM_INFO = 5321,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LAUNCH_CHALLENGE_ACTIVITY", Value = 5323)]
        MSG_LAUNCH_CHALLENGE_ACTIVITY = 5323,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_LAUNCH_CHALLENGE_ACTIVITY", Value = 5325)]
        PUSH_LAUNCH_CHALLENGE_ACTIVITY = 5325,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RESPONSE_CHALLENGE_ACTIVITY", Value = 5326)]
        MSG_RESPONSE_CHALLENGE_ACTIVITY = 5326,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_RESPONSE_CHALLENGE_ACTIVITY", Value = 5328)]
        PUSH_RESPONSE_CHALLENGE_ACTIVITY = 5328,
        /// <summary>
        /// 5329 also carries the name MSG_CANCEL_ACTIVITY, declared near the end. Because both
        /// names are one constant, a switch cannot have case labels for both, since the compiler
        /// rejects a duplicate case value. A Dictionary keyed by MsgIdEnum throws when the second
        /// name is added. Enum.GetName and ToString on 5329 may return either name, and
        /// Enum.GetValues lists 5329 twice.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLOSE_ACTIVITY_UI", Value = 5329)]
        MSG_CLOSE_ACTIVITY_UI = 5329,
        /// <summary>
        /// PUSH_CLOSE_ACTIVITY_UI at 5331 has no alias. Only the MSG_ value 5329 has a second name,
        /// so ToString on 5331 always gives this one name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CLOSE_ACTIVITY_UI", Value = 5331)]
        PUSH_CLOSE_ACTIVITY_UI = 5331,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHOOSE_ACTIVITY", Value = 5333)]
        MSG_CHOOSE_ACTIVITY = 5333,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_EXCHANGE_ITEM_INFO", Value = 5334)]
        MSG_GET_EXCHANGE_ITEM_INFO = 5334,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EXCHANGE_ITEM", Value = 5335)]
        MSG_EXCHANGE_ITEM = 5335,
        /// <summary>
        /// The market members take 5412, 5414, 5416, 5418 and 5419. MSG_AUCTION_TRADE_ITEM at 5419
        /// is the only one whose name does not contain MARKET.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MARKET_INFO", Value = 5412)]
        MSG_GET_MARKET_INFO = 5412,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SELL_TO_MARKET", Value = 5414)]
        MSG_SELL_TO_MARKET = 5414,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BUY_FROM_MARKET", Value = 5416)]
        MSG_BUY_FROM_MARKET = 5416,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MARKET_ITEM_PRICE", Value = 5418)]
        MSG_GET_MARKET_ITEM_PRICE = 5418,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_AUCTION_TRADE_ITEM", Value = 5419)]
        MSG_AUCTION_TRADE_ITEM = 5419,
        /// <summary>
        /// The fashion members step by two: 5512, 5514 and 5516.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_FASHION_INFO", Value = 5512)]
        MSG_GET_FASHION_INFO = 5512,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BUY_FASHION_ITEM", Value = 5514)]
        MSG_BUY_FASHION_ITEM = 5514,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EQUIP_FASHION", Value = 5516)]
        MSG_EQUIP_FASHION = 5516,
        /// <summary>
        /// PUSH_FORCE_OFFLINE_WHEN_OTHERS_LOGIN at 5612, MSG_EXIT at 5614 and MSG_HEART_BEAT at
        /// 5616 are the only members from 5600 to 5699, each two apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_FORCE_OFFLINE_WHEN_OTHERS_LOGIN", Value = 5612)]
        PUSH_FORCE_OFFLINE_WHEN_OTHERS_LOGIN = 5612,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EXIT", Value = 5614)]
        MSG_EXIT = 5614,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_HEART_BEAT", Value = 5616)]
        MSG_HEART_BEAT = 5616,
        /// <summary>
        /// MSG_GET_DAILY_TASK_INFO at 5721 and PUSH_DAILY_TASK_INFO at 5723 share the ending
        /// DAILY_TASK_INFO, but the MSG_ name adds GET_, so stripping the prefix does not make the
        /// two names match.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_DAILY_TASK_INFO", Value = 5721)]
        MSG_GET_DAILY_TASK_INFO = 5721,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_DAILY_TASK_INFO", Value = 5723)]
        PUSH_DAILY_TASK_INFO = 5723,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_DAILY_TASK_PRIZE", Value = 5726)]
        MSG_CLAIM_DAILY_TASK_PRIZE = 5726,
        /// <summary>
        /// From 5814 up to 5883 the members step irregularly: 5814, 5816, 5822, 5831, 5834, 5841,
        /// 5843, 5844, 5850 and onwards. No arithmetic on the value recovers which names belong
        /// together.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_COMPLETE_NEWBIE_GUIDE", Value = 5814)]
        MSG_COMPLETE_NEWBIE_GUIDE = 5814,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_NEWBIE_GUIDE_INFO", Value = 5816)]
        MSG_GET_NEWBIE_GUIDE_INFO = 5816,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GIFT_BAG", Value = 5822)]
        MSG_GET_GIFT_BAG = 5822,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_SEVEN_TARGET", Value = 5831)]
        MSG_GET_SEVEN_TARGET = 5831,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_SEVEN_TARGET", Value = 5834)]
        MSG_CLAIM_SEVEN_TARGET = 5834,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SIGN_IN", Value = 5841)]
        MSG_SIGN_IN = 5841,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_SIGN_IN_REWARD", Value = 5843)]
        MSG_CLAIM_SIGN_IN_REWARD = 5843,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_SIGN_IN_INFO", Value = 5844)]
        MSG_GET_SIGN_IN_INFO = 5844,
        /// <summary>
        /// The ADVANCED_PVP members use 5850, 5852, 5853, 5855 and 5857. MSG_BUY_CREDIT_ITEM at
        /// 5854 sits among them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_MATCH_ADVANCED_PVP", Value = 5850)]
        MSG_MATCH_ADVANCED_PVP = 5850,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_ADVANCED_PVP_INFO", Value = 5852)]
        MSG_GET_ADVANCED_PVP_INFO = 5852,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_ADVANCED_PVP_RANK", Value = 5853)]
        MSG_GET_ADVANCED_PVP_RANK = 5853,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BUY_CREDIT_ITEM", Value = 5854)]
        MSG_BUY_CREDIT_ITEM = 5854,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_ADVANCED_PVP_WINNERS", Value = 5855)]
        MSG_GET_ADVANCED_PVP_WINNERS = 5855,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_JOIN_ADVANCED_PVP_COMBAT", Value = 5857)]
        MSG_JOIN_ADVANCED_PVP_COMBAT = 5857,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EQUIP_AUXILIARY_PET", Value = 5861)]
        MSG_EQUIP_AUXILIARY_PET = 5861,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_FUNCTION_STATE", Value = 5865)]
        PUSH_FUNCTION_STATE = 5865,
        /// <summary>
        /// MSG_EQUIP_MOUNT, MSG_RIDE_MOUNT and PUSH_RIDE_MOUNT take 5881, 5882 and 5883 in a row.
        /// Here the PUSH_ member is exactly one above its MSG_ namesake.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EQUIP_MOUNT", Value = 5881)]
        MSG_EQUIP_MOUNT = 5881,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RIDE_MOUNT", Value = 5882)]
        MSG_RIDE_MOUNT = 5882,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_RIDE_MOUNT", Value = 5883)]
        PUSH_RIDE_MOUNT = 5883,
        /// <summary>
        /// The band that starts at MSG_START_COMBAT, 5910, runs to 5998 and mixes combat,
        /// COMPARE_NOTES, REAL_PVP, GOLDEN_TOUCH and player-query members. From 5924 to 5930 every
        /// number is used.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_START_COMBAT", Value = 5910)]
        MSG_START_COMBAT = 5910,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_START_ROUND", Value = 5911)]
        PUSH_START_ROUND = 5911,
        /// <summary>
        /// PUSH_START_ROUND at 5911 and MSG_END_ROUND at 5913 have no namesakes with the other
        /// prefix. MSG_CONFIRM_RECEIVED_START_ROUND at 5930 is the only other ROUND member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_END_ROUND", Value = 5913)]
        MSG_END_ROUND = 5913,
        /// <summary>
        /// MSG_USE_SKILL at 5914 and PUSH_USE_SKILL at 5915 are one apart. MSG_USE_COMBAT_ITEM at
        /// 5940 and PUSH_USE_COMBAT_ITEM at 5942 are two apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_SKILL", Value = 5914)]
        MSG_USE_SKILL = 5914,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_USE_SKILL", Value = 5915)]
        PUSH_USE_SKILL = 5915,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_END_COMBAT", Value = 5916)]
        PUSH_END_COMBAT = 5916,
        /// <summary>
        /// PUSH_SYNC_COMBAT at 5917 is one of several PUSH_SYNC_ members in this band, along with
        /// 5924, 5925, 5926, 5927, 5943 and 5957. PUSH_SYNC_OPERATE_TEAM_GUARDIAN at 2734 and
        /// PUSH_SYNC_TEAM_LEADER_OPERATE at 3065 lie outside it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SYNC_COMBAT", Value = 5917)]
        PUSH_SYNC_COMBAT = 5917,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_START_RUN", Value = 5918)]
        PUSH_START_RUN = 5918,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ENABLE_AI", Value = 5919)]
        MSG_ENABLE_AI = 5919,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_COMBAT_RESULT", Value = 5921)]
        MSG_GET_COMBAT_RESULT = 5921,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHALLENGE_COMBAT", Value = 5922)]
        MSG_CHALLENGE_COMBAT = 5922,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CHALLENGE_COMBAT", Value = 5923)]
        PUSH_CHALLENGE_COMBAT = 5923,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SYNC_BUFF_EFFECT", Value = 5924)]
        PUSH_SYNC_BUFF_EFFECT = 5924,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SYNC_REMOVE_BUFF", Value = 5925)]
        PUSH_SYNC_REMOVE_BUFF = 5925,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SYNC_FAKE_DEATH_BUFF", Value = 5926)]
        PUSH_SYNC_FAKE_DEATH_BUFF = 5926,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SYNC_COMBAT_RUN", Value = 5927)]
        PUSH_SYNC_COMBAT_RUN = 5927,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SURRENDER", Value = 5928)]
        MSG_SURRENDER = 5928,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_MAIN_TARGET", Value = 5929)]
        MSG_CHANGE_MAIN_TARGET = 5929,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CONFIRM_RECEIVED_START_ROUND", Value = 5930)]
        MSG_CONFIRM_RECEIVED_START_ROUND = 5930,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RESUME_COMBAT", Value = 5932)]
        MSG_RESUME_COMBAT = 5932,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_COMBAT_INFO", Value = 5933)]
        MSG_GET_COMBAT_INFO = 5933,
        /// <summary>
        /// MSG_WATCH_COMBAT at 5934, PUSH_WATCHER_ENTER_IN at 5937 and
        /// PUSH_NOTIFY_WATCHER_END_COMBAT at 5939 are interleaved with the BARRAGE pair at 5935 and
        /// 5936.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_WATCH_COMBAT", Value = 5934)]
        MSG_WATCH_COMBAT = 5934,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SEND_BARRAGE", Value = 5935)]
        MSG_SEND_BARRAGE = 5935,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SEND_BARRAGE", Value = 5936)]
        PUSH_SEND_BARRAGE = 5936,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_WATCHER_ENTER_IN", Value = 5937)]
        PUSH_WATCHER_ENTER_IN = 5937,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_NOTIFY_WATCHER_END_COMBAT", Value = 5939)]
        PUSH_NOTIFY_WATCHER_END_COMBAT = 5939,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_COMBAT_ITEM", Value = 5940)]
        MSG_USE_COMBAT_ITEM = 5940,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_USE_COMBAT_ITEM", Value = 5942)]
        PUSH_USE_COMBAT_ITEM = 5942,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SYNC_EVENT_ATTACK_STATE", Value = 5943)]
        PUSH_SYNC_EVENT_ATTACK_STATE = 5943,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MONSTER_NIAN_STATE", Value = 5945)]
        MSG_GET_MONSTER_NIAN_STATE = 5945,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MONSTER_NIAN_REWARD", Value = 5946)]
        MSG_GET_MONSTER_NIAN_REWARD = 5946,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_COMBAT_ITEM_STATE", Value = 5948)]
        MSG_CHANGE_COMBAT_ITEM_STATE = 5948,
        /// <summary>
        /// MSG_COMPARE_NOTES at 5951 and its PUSH_ namesake at 5952 are one apart.
        /// MSG_REPLY_TO_COMPARE_NOTES at 5953 and its PUSH_ namesake at 5955 are two apart.
        /// MSG_CLOSE_COMPARE_NOTES at 5956 has no PUSH_ namesake.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_COMPARE_NOTES", Value = 5951)]
        MSG_COMPARE_NOTES = 5951,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_COMPARE_NOTES", Value = 5952)]
        PUSH_COMPARE_NOTES = 5952,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_REPLY_TO_COMPARE_NOTES", Value = 5953)]
        MSG_REPLY_TO_COMPARE_NOTES = 5953,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_REPLY_TO_COMPARE_NOTES", Value = 5955)]
        PUSH_REPLY_TO_COMPARE_NOTES = 5955,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLOSE_COMPARE_NOTES", Value = 5956)]
        MSG_CLOSE_COMPARE_NOTES = 5956,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SYNC_COMPARE_NOTES_RESULT", Value = 5957)]
        PUSH_SYNC_COMPARE_NOTES_RESULT = 5957,
        /// <summary>
        /// MSG_GET_REAL_PVP_STATE at 5958 and PUSH_REAL_PVP_STATE at 5961 are three apart. The next
        /// member is 5971, which leaves the nine numbers 5962 through 5970 unnamed.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_REAL_PVP_STATE", Value = 5958)]
        MSG_GET_REAL_PVP_STATE = 5958,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_REAL_PVP_STATE", Value = 5961)]
        PUSH_REAL_PVP_STATE = 5961,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_START_REAL_PVP_MATCH", Value = 5971)]
        MSG_START_REAL_PVP_MATCH = 5971,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CANCEL_REAL_PVP_MATCH", Value = 5972)]
        MSG_CANCEL_REAL_PVP_MATCH = 5972,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_REAL_PVP_MATCH", Value = 5974)]
        PUSH_REAL_PVP_MATCH = 5974,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_REAL_PVP_INFO", Value = 5975)]
        MSG_GET_REAL_PVP_INFO = 5975,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_REAL_PVP_PET", Value = 5976)]
        MSG_CHANGE_REAL_PVP_PET = 5976,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SWAP_REAL_PVP_POS", Value = 5978)]
        MSG_SWAP_REAL_PVP_POS = 5978,
        /// <summary>
        /// MSG_GET_OTHER_GOLDEN_TOUCH_CRITICAL_INFO at 5982 and MSG_GOLDEN_TOUCH at 5984 are two
        /// apart, with 5983 unnamed.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_OTHER_GOLDEN_TOUCH_CRITICAL_INFO", Value = 5982)]
        MSG_GET_OTHER_GOLDEN_TOUCH_CRITICAL_INFO = 5982,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GOLDEN_TOUCH", Value = 5984)]
        MSG_GOLDEN_TOUCH = 5984,
        /// <summary>
        /// MSG_GET_OTHER_PLAYER_BASIC_INFO at 5992, MSG_QUERY_OTHER_PLAYER_INFO at 5994 and
        /// MSG_REFUSED_TO_BE_QUERIED_BY_OTHERS at 5995 are three separate numbers, none equal to
        /// MSG_GET_PLAYER_INFO at 1412.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_OTHER_PLAYER_BASIC_INFO", Value = 5992)]
        MSG_GET_OTHER_PLAYER_BASIC_INFO = 5992,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_QUERY_OTHER_PLAYER_INFO", Value = 5994)]
        MSG_QUERY_OTHER_PLAYER_INFO = 5994,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_REFUSED_TO_BE_QUERIED_BY_OTHERS", Value = 5995)]
        MSG_REFUSED_TO_BE_QUERIED_BY_OTHERS = 5995,
        /// <summary>
        /// MSG_EQUIP_WING at 5998 is the last value below 6000. The SIGNET members that follow use
        /// 6001, 6002, 6003 and 6005, with 6004 unnamed.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EQUIP_WING", Value = 5998)]
        MSG_EQUIP_WING = 5998,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EAT_SIGNET", Value = 6001)]
        MSG_EAT_SIGNET = 6001,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_EQUIP_SIGNET", Value = 6002)]
        MSG_EQUIP_SIGNET = 6002,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SAVE_SIGNET", Value = 6003)]
        MSG_SAVE_SIGNET = 6003,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_SIGNET_LV", Value = 6005)]
        MSG_GET_SIGNET_LV = 6005,
        /// <summary>
        /// MSG_GET_RANK_INFO at 6014 and MSG_GET_WORLD_LEVEL_INFO at 6016 are followed by the
        /// DAILY_CHALLENGE pair, 6018 and 6019, and the QUESTION members, 6021, 6022 and 6024.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_RANK_INFO", Value = 6014)]
        MSG_GET_RANK_INFO = 6014,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_WORLD_LEVEL_INFO", Value = 6016)]
        MSG_GET_WORLD_LEVEL_INFO = 6016,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_DAILY_CHALLENGE_INFO", Value = 6018)]
        MSG_GET_DAILY_CHALLENGE_INFO = 6018,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_PK_DAILY_CHALLENGE", Value = 6019)]
        MSG_PK_DAILY_CHALLENGE = 6019,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PLAYER_QUESTION_INFO", Value = 6021)]
        MSG_GET_PLAYER_QUESTION_INFO = 6021,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ANSWER_QUESTION", Value = 6022)]
        MSG_ANSWER_QUESTION = 6022,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_ALL_QUESTION_REWARD", Value = 6024)]
        MSG_GET_ALL_QUESTION_REWARD = 6024,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_NOTICE_SHARE_SUCCESS", Value = 6031)]
        MSG_NOTICE_SHARE_SUCCESS = 6031,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_SHARE_REWARD", Value = 6033)]
        MSG_CLAIM_SHARE_REWARD = 6033,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MONTH_CARD_DAILY_REWARD", Value = 6037)]
        MSG_GET_MONTH_CARD_DAILY_REWARD = 6037,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_MONTH_CARD_DAY", Value = 6038)]
        PUSH_MONTH_CARD_DAY = 6038,
        /// <summary>
        /// The RECHARGE_ACTIVITY band uses 6042, 6043, 6045, 6046 and 6047, with 6044 unnamed.
        /// MSG_CLAIM_FIRST_RECHARGE_REWARD at 4112 and MSG_CLAIM_RECHARGE_REBATE at 4114 are
        /// RECHARGE members in another band.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_WEEKLY_RECHARGE_ACTIVITY_INFO", Value = 6042)]
        MSG_GET_WEEKLY_RECHARGE_ACTIVITY_INFO = 6042,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_RECHARGE_ACTIVITY_REWARD", Value = 6043)]
        MSG_CLAIM_RECHARGE_ACTIVITY_REWARD = 6043,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_RECHARGE_ACTIVITY_RANK_INFO", Value = 6045)]
        MSG_GET_RECHARGE_ACTIVITY_RANK_INFO = 6045,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ASK_RECHARGE_ACTIVITY_IS_OPEN", Value = 6046)]
        MSG_ASK_RECHARGE_ACTIVITY_IS_OPEN = 6046,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_OPEN_RECHARGE_ACTIVITIES", Value = 6047)]
        MSG_GET_OPEN_RECHARGE_ACTIVITIES = 6047,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CHANGE_TITLE", Value = 6051)]
        PUSH_CHANGE_TITLE = 6051,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_SELF_TITLE_INFO", Value = 6053)]
        MSG_GET_SELF_TITLE_INFO = 6053,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_ADD_TITLE", Value = 6055)]
        PUSH_ADD_TITLE = 6055,
        /// <summary>
        /// MSG_OPEN_VIRTUAL_BATTLE_UI at 6064 and PUSH_OPEN_VIRTUAL_BATTLE_UI at 6071 are seven
        /// apart. MSG_START_VIRTUAL_BATTLE_MATCH at 6065 and its PUSH_ namesake at 6072 are also
        /// seven apart; that offset holds for these two pairs only.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_VIRTUAL_BATTLE_REWARD", Value = 6063)]
        MSG_GET_VIRTUAL_BATTLE_REWARD = 6063,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OPEN_VIRTUAL_BATTLE_UI", Value = 6064)]
        MSG_OPEN_VIRTUAL_BATTLE_UI = 6064,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_START_VIRTUAL_BATTLE_MATCH", Value = 6065)]
        MSG_START_VIRTUAL_BATTLE_MATCH = 6065,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_OPEN_VIRTUAL_BATTLE_UI", Value = 6071)]
        PUSH_OPEN_VIRTUAL_BATTLE_UI = 6071,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_START_VIRTUAL_BATTLE_MATCH", Value = 6072)]
        PUSH_START_VIRTUAL_BATTLE_MATCH = 6072,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_POKE_DEX_INFO", Value = 6075)]
        MSG_GET_POKE_DEX_INFO = 6075,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_POKE_DEX_INFO", Value = 6078)]
        PUSH_POKE_DEX_INFO = 6078,
        /// <summary>
        /// Every number from 6081 to 6088 is used. MSG_GET_CITY_RUINS_STATE at 6083 pairs by name
        /// with PUSH_CITY_RUINS_STATE at 6084, and the KEY pair is 6087 and 6088.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_REFRESH_CITY_RUINS_MONSTER", Value = 6081)]
        PUSH_REFRESH_CITY_RUINS_MONSTER = 6081,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CHANGE_CITY_RUINS_NPC_STATE", Value = 6082)]
        PUSH_CHANGE_CITY_RUINS_NPC_STATE = 6082,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_CITY_RUINS_STATE", Value = 6083)]
        MSG_GET_CITY_RUINS_STATE = 6083,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CITY_RUINS_STATE", Value = 6084)]
        PUSH_CITY_RUINS_STATE = 6084,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_CITY_RUINS_INFO", Value = 6085)]
        MSG_GET_CITY_RUINS_INFO = 6085,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OPEN_CITY_RUINS_TREASURE_BOX", Value = 6086)]
        MSG_OPEN_CITY_RUINS_TREASURE_BOX = 6086,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_PLAYER_CITY_RUINS_KEY", Value = 6087)]
        MSG_CHANGE_PLAYER_CITY_RUINS_KEY = 6087,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CHANGE_PLAYER_CITY_RUINS_KEY", Value = 6088)]
        PUSH_CHANGE_PLAYER_CITY_RUINS_KEY = 6088,
        /// <summary>
        /// From 6093 to 6099 odd values are MSG_ and even values are PUSH_. That alternation is
        /// local: at 2326 an even value is MSG_, so the prefix cannot be inferred from parity.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_FALLEN_WELFARE_ACTIVITY_STATE", Value = 6093)]
        MSG_GET_FALLEN_WELFARE_ACTIVITY_STATE = 6093,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_FALLEN_WELFARE_ACTIVITY_STATE", Value = 6094)]
        PUSH_FALLEN_WELFARE_ACTIVITY_STATE = 6094,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_FALLEN_WELFARE_EXP", Value = 6095)]
        MSG_GET_FALLEN_WELFARE_EXP = 6095,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_FALLEN_WELFARE_BOX", Value = 6096)]
        PUSH_FALLEN_WELFARE_BOX = 6096,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_FALLEN_WELFARE_BOX", Value = 6097)]
        MSG_GET_FALLEN_WELFARE_BOX = 6097,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_OPEN_FALLEN_WELFARE_BOX", Value = 6098)]
        PUSH_OPEN_FALLEN_WELFARE_BOX = 6098,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OPEN_FALLEN_WELFARE_BOX", Value = 6099)]
        MSG_OPEN_FALLEN_WELFARE_BOX = 6099,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_TREASURE_MAP", Value = 6104)]
        MSG_USE_TREASURE_MAP = 6104,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_TRIGGER_TREASURE_MAP", Value = 6105)]
        MSG_TRIGGER_TREASURE_MAP = 6105,
        /// <summary>
        /// PUSH_SEND_GUILD_FIGHT_FIRST_GUILD_ID at 6125 is one below
        /// MSG_GET_GUILD_FIGHT_FIRST_GUILD_ID at 6126, another pair in which the PUSH_ value comes
        /// first.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_FIGHT_RIVAL_INFO", Value = 6112)]
        MSG_GET_GUILD_FIGHT_RIVAL_INFO = 6112,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_FIGHT_TOP_GUILD_INFO", Value = 6113)]
        MSG_GET_GUILD_FIGHT_TOP_GUILD_INFO = 6113,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_REFRESH_GUILD_FIGHT_BOX", Value = 6121)]
        PUSH_REFRESH_GUILD_FIGHT_BOX = 6121,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OPEN_GUILD_FIGHT_BOX", Value = 6122)]
        MSG_OPEN_GUILD_FIGHT_BOX = 6122,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_OPEN_GUILD_FIGHT_BOX", Value = 6123)]
        PUSH_OPEN_GUILD_FIGHT_BOX = 6123,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SEND_GUILD_FIGHT_FIRST_GUILD_ID", Value = 6125)]
        PUSH_SEND_GUILD_FIGHT_FIRST_GUILD_ID = 6125,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GUILD_FIGHT_FIRST_GUILD_ID", Value = 6126)]
        MSG_GET_GUILD_FIGHT_FIRST_GUILD_ID = 6126,
        /// <summary>
        /// MSG_GET_TIME_OPEN_ACTIVITY_STATE at 6131 and PUSH_TIME_OPEN_ACTIVITY_STATE at 6132 are
        /// one apart. The members that follow take 6134, 6135 and 6138.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_TIME_OPEN_ACTIVITY_STATE", Value = 6131)]
        MSG_GET_TIME_OPEN_ACTIVITY_STATE = 6131,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_TIME_OPEN_ACTIVITY_STATE", Value = 6132)]
        PUSH_TIME_OPEN_ACTIVITY_STATE = 6132,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_TIMING_ACTIVITY_OPEN_INFO", Value = 6134)]
        MSG_GET_TIMING_ACTIVITY_OPEN_INFO = 6134,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MERGE_SERVER_INFO", Value = 6135)]
        MSG_GET_MERGE_SERVER_INFO = 6135,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_FINISH_LOAD_PLAYER", Value = 6138)]
        MSG_FINISH_LOAD_PLAYER = 6138,
        /// <summary>
        /// MSG_GET_CURRENT_TOWER at 6151 and MSG_GET_TOWER_INFO at 6152 are the only members from
        /// 6150 to 6199. The TOWER_MAP sweep member is 7024.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_CURRENT_TOWER", Value = 6151)]
        MSG_GET_CURRENT_TOWER = 6151,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_TOWER_INFO", Value = 6152)]
        MSG_GET_TOWER_INFO = 6152,
        /// <summary>
        /// MSG_CLAIM_ROULETTE_BOX at 6205 stands alone. From 6211 to 6216 every number is used,
        /// including the GM_OPEN_ACTIVITY pair at 6213 and 6214.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_ROULETTE_BOX", Value = 6205)]
        MSG_CLAIM_ROULETTE_BOX = 6205,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OPEN_BLESSING_PANEL", Value = 6211)]
        MSG_OPEN_BLESSING_PANEL = 6211,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BLESS", Value = 6212)]
        MSG_BLESS = 6212,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GM_OPEN_ACTIVITY_INFO", Value = 6213)]
        MSG_GET_GM_OPEN_ACTIVITY_INFO = 6213,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_GM_OPEN_ACTIVITY_INFO", Value = 6214)]
        PUSH_GM_OPEN_ACTIVITY_INFO = 6214,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_PURCHARSE_PROCESS", Value = 6215)]
        PUSH_PURCHARSE_PROCESS = 6215,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OPEN_PURCHASE_PANEL", Value = 6216)]
        MSG_OPEN_PURCHASE_PANEL = 6216,
        /// <summary>
        /// MSG_CANCEL_TRANSFORMATION at 6251 and PUSH_TRANSFORMATION at 6252 are one apart. No
        /// member is named MSG_TRANSFORMATION.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CANCEL_TRANSFORMATION", Value = 6251)]
        MSG_CANCEL_TRANSFORMATION = 6251,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_TRANSFORMATION", Value = 6252)]
        PUSH_TRANSFORMATION = 6252,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_DONATE_CAMPFIRE", Value = 6301)]
        MSG_DONATE_CAMPFIRE = 6301,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_CAMPFIRE_INFO", Value = 6302)]
        MSG_GET_CAMPFIRE_INFO = 6302,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_GUILD_CAMPFIRE", Value = 6304)]
        PUSH_GUILD_CAMPFIRE = 6304,
        /// <summary>
        /// The marriage and wedding band runs from 6404 to 6422 with only 6408 and 6412 unnamed.
        /// From 6413 to 6422 every number has a member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MY_MARRIAGE_INVITE_INFO", Value = 6404)]
        MSG_GET_MY_MARRIAGE_INVITE_INFO = 6404,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MY_MARRY_INFO", Value = 6405)]
        MSG_GET_MY_MARRY_INFO = 6405,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_INVITE_GUEST", Value = 6406)]
        MSG_INVITE_GUEST = 6406,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_INVITE_GUEST", Value = 6407)]
        PUSH_INVITE_GUEST = 6407,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_ORDER_MARRIAGE", Value = 6409)]
        PUSH_ORDER_MARRIAGE = 6409,
        /// <summary>
        /// MSG_OTHER_RESPONSE_ORDER at 6410 and PUSH_OTHER_RESPONSE_ORDER at 6411 are one apart.
        /// PUSH_ORDER_MARRIAGE at 6409 and PUSH_OTHER_CANCEL_ORDER at 6422 have no MSG_ namesakes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_OTHER_RESPONSE_ORDER", Value = 6410)]
        MSG_OTHER_RESPONSE_ORDER = 6410,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_OTHER_RESPONSE_ORDER", Value = 6411)]
        PUSH_OTHER_RESPONSE_ORDER = 6411,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_RESPONSE_INVITE_MARRIAGE", Value = 6413)]
        PUSH_RESPONSE_INVITE_MARRIAGE = 6413,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_CONFIRM_DIVORCE", Value = 6414)]
        PUSH_CONFIRM_DIVORCE = 6414,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_WEDDING_INFO", Value = 6415)]
        MSG_GET_WEDDING_INFO = 6415,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_WEDDING_INFO", Value = 6416)]
        PUSH_WEDDING_INFO = 6416,
        /// <summary>
        /// MSG_HAND_FLOWER at 6417 and PUSH_HAND_FLOWER at 6421 are four apart, with two WEDDING
        /// members and one gift-log member between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_HAND_FLOWER", Value = 6417)]
        MSG_HAND_FLOWER = 6417,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_WEDDING_INFO_WORLD", Value = 6418)]
        PUSH_WEDDING_INFO_WORLD = 6418,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SEND_WEDDING_GIFT", Value = 6419)]
        MSG_SEND_WEDDING_GIFT = 6419,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_SEND_WEDDING_GIFT_LOG", Value = 6420)]
        PUSH_SEND_WEDDING_GIFT_LOG = 6420,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_HAND_FLOWER", Value = 6421)]
        PUSH_HAND_FLOWER = 6421,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_OTHER_CANCEL_ORDER", Value = 6422)]
        PUSH_OTHER_CANCEL_ORDER = 6422,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CARVE_GEM", Value = 6501)]
        MSG_CARVE_GEM = 6501,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_QUICK_COMPOSE_GEM", Value = 6502)]
        MSG_QUICK_COMPOSE_GEM = 6502,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MARKET_GEM_INFO", Value = 6503)]
        MSG_GET_MARKET_GEM_INFO = 6503,
        /// <summary>
        /// All twenty numbers from 6601 to 6620 are used. PUSH_PERSONAL_ZONE_EVENT at 6619 is the
        /// only PUSH_ member among them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_PERSONAL_ZONE_SETTING", Value = 6601)]
        MSG_CHANGE_PERSONAL_ZONE_SETTING = 6601,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_PERSONAL_ZONE_THEME", Value = 6602)]
        MSG_CHANGE_PERSONAL_ZONE_THEME = 6602,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_DELETE_MOOD_SHARE", Value = 6603)]
        MSG_DELETE_MOOD_SHARE = 6603,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_DELETE_PERSONAL_ZONE_EVENT", Value = 6604)]
        MSG_DELETE_PERSONAL_ZONE_EVENT = 6604,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MOMENTS_INFO", Value = 6605)]
        MSG_GET_MOMENTS_INFO = 6605,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MOOD_RESPOND_INFO", Value = 6606)]
        MSG_GET_MOOD_RESPOND_INFO = 6606,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PERSONAL_ZONE_EVENT_INFO", Value = 6607)]
        MSG_GET_PERSONAL_ZONE_EVENT_INFO = 6607,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_PERSONAL_ZONE_INFO", Value = 6608)]
        MSG_GET_PERSONAL_ZONE_INFO = 6608,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_SOUND_RECORD_CONTENT", Value = 6609)]
        MSG_GET_SOUND_RECORD_CONTENT = 6609,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_PRAISE_MOOD_SHARE", Value = 6610)]
        MSG_PRAISE_MOOD_SHARE = 6610,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RESPOND_MOOD_SHARE", Value = 6611)]
        MSG_RESPOND_MOOD_SHARE = 6611,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SHARE_MOOD", Value = 6612)]
        MSG_SHARE_MOOD = 6612,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_STEP_FOOTPRINT", Value = 6613)]
        MSG_STEP_FOOTPRINT = 6613,
        /// <summary>
        /// MSG_UPLOAD_SOUND_RECORD at 6614 and MSG_GET_SOUND_RECORD_CONTENT at 6609 are separate
        /// from MSG_GET_CHAT_SOUND at 1244 and MSG_GET_PRIVATE_CHAT_SOUND at 1256.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_UPLOAD_SOUND_RECORD", Value = 6614)]
        MSG_UPLOAD_SOUND_RECORD = 6614,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_HEAD_IMAGES", Value = 6615)]
        MSG_GET_HEAD_IMAGES = 6615,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_UPLOAD_HEAD_IMAGE", Value = 6616)]
        MSG_UPLOAD_HEAD_IMAGE = 6616,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CHANGE_PERSONAL_ZONE_NAME", Value = 6617)]
        MSG_CHANGE_PERSONAL_ZONE_NAME = 6617,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_FOOTPRINT_INFO", Value = 6618)]
        MSG_GET_FOOTPRINT_INFO = 6618,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_PERSONAL_ZONE_EVENT", Value = 6619)]
        PUSH_PERSONAL_ZONE_EVENT = 6619,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_MOMENTS_AUTOGRAGH", Value = 6620)]
        MSG_GET_MOMENTS_AUTOGRAGH = 6620,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_BUY_BACK_ITEM", Value = 6701)]
        MSG_BUY_BACK_ITEM = 6701,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_BACK_SCORE_REWARD", Value = 6702)]
        MSG_CLAIM_BACK_SCORE_REWARD = 6702,
        /// <summary>
        /// From 6751 to 6754 every number is used. PUSH_HAS_GROUP_BUY_REWARD at 6753 says BUY where
        /// its neighbours say PURCHASE, and MSG_RECORD_CROSS_GROUP_BUY is 7001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GROUP_PURCHASE_INFO", Value = 6751)]
        MSG_GET_GROUP_PURCHASE_INFO = 6751,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GROUP_PURCHASE_REWARD", Value = 6752)]
        MSG_GET_GROUP_PURCHASE_REWARD = 6752,
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_HAS_GROUP_BUY_REWARD", Value = 6753)]
        PUSH_HAS_GROUP_BUY_REWARD = 6753,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_DIAMOND_BUY_GROWUP", Value = 6754)]
        MSG_DIAMOND_BUY_GROWUP = 6754,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_CUMULATIVE_LOGIN_INFO", Value = 6801)]
        MSG_GET_CUMULATIVE_LOGIN_INFO = 6801,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CLAIM_CUMULATIVE_LOGIN_REWARD", Value = 6802)]
        MSG_CLAIM_CUMULATIVE_LOGIN_REWARD = 6802,
        /// <summary>
        /// From 7001 to 7017, all seventeen numbers have members, and every one of them is MSG_.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RECORD_CROSS_GROUP_BUY", Value = 7001)]
        MSG_RECORD_CROSS_GROUP_BUY = 7001,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_LOGIN_CROSS_SERVER", Value = 7002)]
        MSG_LOGIN_CROSS_SERVER = 7002,
        /// <summary>
        /// The _NEW members have their own numbers rather than aliasing the older ones: 7003 and
        /// 7005, 7004 and 7007, 7008 and 7009, 7010 and 7011, 7012 and 7013. A value of 7003
        /// therefore never compares equal to MSG_USE_ITEM_NEW.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_ITEM", Value = 7003)]
        MSG_USE_ITEM = 7003,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_REPWORD_ITEM", Value = 7004)]
        MSG_USE_REPWORD_ITEM = 7004,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_ITEM_NEW", Value = 7005)]
        MSG_USE_ITEM_NEW = 7005,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SELECT_REMAIN_ITEM", Value = 7006)]
        MSG_SELECT_REMAIN_ITEM = 7006,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_REPWORD_ITEM_NEW", Value = 7007)]
        MSG_USE_REPWORD_ITEM_NEW = 7007,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_SELECT_ITEM", Value = 7008)]
        MSG_USE_SELECT_ITEM = 7008,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_SELECT_ITEM_NEW", Value = 7009)]
        MSG_USE_SELECT_ITEM_NEW = 7009,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_EXCHANGE_ITEM", Value = 7010)]
        MSG_USE_EXCHANGE_ITEM = 7010,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_EXCHANGE_ITEM_NEW", Value = 7011)]
        MSG_USE_EXCHANGE_ITEM_NEW = 7011,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ON_CLICK_FIND_ITEM", Value = 7012)]
        MSG_ON_CLICK_FIND_ITEM = 7012,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ON_CLICK_FIND_ITEM_NEW", Value = 7013)]
        MSG_ON_CLICK_FIND_ITEM_NEW = 7013,
        /// <summary>
        /// MSG_DROP_ITEM at 7014 and MSG_USE_ITEM_MINE at 7015 sit right after the _NEW pairs.
        /// MSG_USE_ITEM_MINE is a separate value from MSG_USE_ITEM at 7003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_DROP_ITEM", Value = 7014)]
        MSG_DROP_ITEM = 7014,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_USE_ITEM_MINE", Value = 7015)]
        MSG_USE_ITEM_MINE = 7015,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_GET_GIVE_PET_REWARD", Value = 7016)]
        MSG_GET_GIVE_PET_REWARD = 7016,
        /// <summary>
        /// MSG_ON_CLIENT_COMBAT_END at 7017 and MSG_GET_COMBAT_RESULT at 5921 are different numbers
        /// in different bands.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ON_CLIENT_COMBAT_END", Value = 7017)]
        MSG_ON_CLIENT_COMBAT_END = 7017,
        /// <summary>The activity launch's cancel sends CloseActivityUiRequest and is answered on
        /// MSG_CLOSE_ACTIVITY_UI: one request under two names, one number.</summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CANCEL_ACTIVITY", Value = 5329)]
        MSG_CANCEL_ACTIVITY = MSG_CLOSE_ACTIVITY_UI,
        /// <summary>
        /// 7018 has no member, and the run from 7017 resumes here at 7019. Enum.GetValues and
        /// Enum.GetNames sort by value, so the alias declared just above comes back beside
        /// MSG_CLOSE_ACTIVITY_UI, not between 7017 and 7019.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_UPDATE_HUNT", Value = 7019)]
        MSG_UPDATE_HUNT = 7019,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_RANDOM_REFRESH_TARGET", Value = 7020)]
        MSG_RANDOM_REFRESH_TARGET = 7020,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_START_CHALLENGE_HUNT", Value = 7021)]
        MSG_START_CHALLENGE_HUNT = 7021,
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_CONTINUE_HUNT", Value = 7022)]
        MSG_CONTINUE_HUNT = 7022,
        /// <summary>
        /// PUSH_RECMD_PLAY at 7023 is the only PUSH_ member from 7001 to 7025.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PUSH_RECMD_PLAY", Value = 7023)]
        PUSH_RECMD_PLAY = 7023,
        /// <summary>
        /// From 7019 to 7025 every number is named, seven in a row, so no number inside this run is
        /// free.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_SWEEP_CHAPTER_TOWER_MAP", Value = 7024)]
        MSG_SWEEP_CHAPTER_TOWER_MAP = 7024,
        /// <summary>
        /// The last member has no trailing comma, so appending a member needs one added here. 7025
        /// is the highest value; any new number must also differ from every value above.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MSG_ENTER_HUNT", Value = 7025)]
        MSG_ENTER_HUNT = 7025
    }
}
