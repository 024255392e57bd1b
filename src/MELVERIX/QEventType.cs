/*
 * Gives integer codes to event names as public int constants, with no methods and no state, so
 * other code can refer to an event by name while comparing plain numbers. The literal codes fall
 * into runs by their leading digits, from 1001 up to 10200, and a second set of names runs from
 * 6001 to 6728. Many names in that second set take another constant's value instead of a literal,
 * so several names resolve to one number at compile time. The compiler follows these references in
 * any declaration order and rejects a cycle between them.
 */
namespace MELVERIX
{
    /// <summary>
    /// Holds the integer codes that identify internal events. Each code is a const, so the compiler
    /// copies its value into every caller when that caller is built. Changing a value therefore
    /// only reaches assemblies that are rebuilt against this class. Any script or data that uses
    /// the number directly keeps the old value. Codes are grouped in blocks of roughly a hundred by
    /// feature. New codes should go inside their feature's block on an unused number, and no
    /// existing number should be reused. Two names of one event share its value.
    /// </summary>
    public class QEventType
    {
        /// <summary>
        /// EVENT_LUA holds 10000, and only EVENT_UI_SET_LEVEL_VALUE (10200) is higher. No other
        /// name here takes its value. A new code given 10000 would be indistinguishable from it in
        /// any comparison on the integer, so that number is taken even though it stands apart from
        /// every run.
        /// </summary>
        public const int EVENT_LUA = 10000;
        /// <summary>
        /// The CORE_ run covers literals 1001 to 1064 and skips 1030, 1042, 1049, 1050 and 1061.
        /// Every entry is its own literal, so renumbering one code never shifts its neighbours.
        /// </summary>
        public const int CORE_DEFAULT = 1001;
        /// <summary>
        /// The 1002 here is written out, not derived from CORE_DEFAULT. If 1001 changed, this value
        /// would stay at 1002.
        /// </summary>
        public const int CORE_DEFAULT_NEED_CANCLE = 1002;
        public const int CORE_CONNECTION_RETRY = 1003;
        public const int CORE_CONNECTION_STATUS = 1004;
        public const int CORE_GAME_VERSION_NOT_SAME = 1005;
        public const int CORE_GAME_INIT_DONE = 1006;
        public const int CORE_RESOURCE_NOT_REACH = 1007;
        public const int CORE_RESOURCE_REFERSH = 1008;
        public const int CORE_RESOURCE_INIT_DONE = 1009;
        public const int CORE_RESOURCE_DECOMPRESS_START = 1010;
        public const int CORE_RESOURCE_DECOMPRESS_ZIP = 1011;
        public const int CORE_RESOURCE_DECOMPRESS_DONE = 1012;
        public const int CORE_RESOURCE_DOWNLOAD_START = 1013;
        public const int CORE_RESOURCE_DOWNLOAD_FILE = 1014;
        public const int CORE_RESOURCE_DOWNLOAD_DONE = 1015;
        public const int CORE_DEFAULT_ADD_ITEM_TIME = 1016;
        public const int CORE_DEFAULT_ShARE_SUCESS = 1017;
        public const int CORE_CREATE_UI_EFFECT_FINISHED = 1018;
        /// <summary>
        /// This name shares the EVENT_MAP_ prefix of the 16xx run, but its value 1019 sits in the
        /// CORE_ run. Integer division by 100 puts it in group 10, not 16, so grouping by number
        /// and grouping by prefix disagree for this code.
        /// </summary>
        public const int EVENT_MAP_SCENE_ENTER_DONE = 1019;
        public const int CORE_SERVER_LIST_UPDATE = 1020;
        public const int CORE_BACKGROUND_MUSIC = 1021;
        public const int CORE_ACTIVITY = 1022;
        public const int CORE_REQUEST_MAIL_INFO = 1023;
        public const int CORE_PHYSICALPOWER = 1024;
        public const int CORE_DEBUG_WRITEFILE = 1025;
        public const int CORE_UI_MANAGER = 1026;
        public const int CORE_CHANGE_QUALITY = 1027;
        public const int CORE_GMNOTICE = 1028;
        public const int CORE_SPACE_NOT_ENOUGH = 1029;
        /// <summary>
        /// Numbering resumes at 1031 after the skipped 1030.
        /// </summary>
        public const int CORE_HELP_JUMP = 1031;
        public const int CORE_MAP_ENABLE_TOUCH = 1032;
        public const int CORE_EFFECT_UI = 1033;
        public const int CORE_MAP_SHOW_OTHER_CHARACTER = 1034;
        public const int CORE_MAP_JUMP_TO_SCENE = 1035;
        /// <summary>
        /// 1036 is a second EVENT_MAP_-prefixed name inside the 10xx run, like 1019 above.
        /// </summary>
        public const int EVENT_MAP_POST_ENTER_SCENE = 1036;
        public const int CORE_ENTER_SCENE_DELAY = 1037;
        public const int CORE_REMOVE_UI_DELAY = 1038;
        public const int CORE_ENTER_SCENE_DONE = 1039;
        public const int CORE_CONFIG_THREAD_DONE = 1040;
        public const int CORE_UI_RESULT_CLOSE = 1041;
        /// <summary>
        /// 1043 follows the skipped 1042. The run continues without a break to 1048.
        /// </summary>
        public const int CORE_DAILY_TASK_EFFECT_CUT_DOWN = 1043;
        public const int CORE_TCP_CLIENT_CONNECT_TIMEOUT = 1044;
        public const int CORE_TONG_LING_TIMEOUT = 1045;
        public const int CORE_RECHARGE_ACTIVITY_CUTDOWN = 1046;
        public const int CORE_VIRTUAL_BATTLE_CUTDOWN = 1047;
        public const int CORE_RESET_SERVER_TIME = 1048;
        /// <summary>
        /// The eight _INTERNAL names take the unbroken range 1051 to 1058, after 1049 and 1050 are
        /// skipped.
        /// </summary>
        public const int CORE_TEAM_INTERNAL = 1051;
        public const int CORE_DAILY_TASK_INTERNAL = 1052;
        public const int CORE_FALLENWELFARE_INTERNAL = 1053;
        public const int CORE_MAIL_INTERNAL = 1054;
        public const int CORE_RECHARGE_BONUS_INTERNAL = 1055;
        public const int CORE_TRADE_INTERNAL = 1056;
        public const int CORE_SHOP_INTERNAL = 1057;
        public const int CORE_GUILD_INTERNAL = 1058;
        public const int CORE_COMBAT_PROLOGUE = 1059;
        public const int CORE_COLLIDER_ENTER = 1060;
        /// <summary>
        /// The TIMER_ prefix appears here at 1062, after the skipped 1061. The prefix places
        /// nothing outside the 10xx run.
        /// </summary>
        public const int TIMER_CHANGE_PLAYER_STATE_PROTECTED_TO_FREE = 1062;
        public const int CORE_ACTORE_IDLE_ACTION = 1063;
        public const int CORE_PLAY_ACTOR_ANIMATION_FX = 1064;
        /// <summary>
        /// The 11xx run holds only five codes: 1101, 1102, 1104, 1105 and 1110. Every other number
        /// from 1101 to 1199 is free of any name in this class.
        /// </summary>
        public const int EVENT_CONFIG_HIDDEN_OWN_WEAPON = 1101;
        public const int EVENT_CONFIG_SHOW_OWN_WEAPON = 1102;
        public const int EVENT_GET_NOTICE = 1104;
        public const int EVENT_GET_NOTICEFLY = 1105;
        public const int EVENT_PLAYER_MOVE_ERROR = 1110;
        /// <summary>
        /// The 12xx run covers 1201 to 1240 and skips 1204, 1208, 1221, 1228 and 1236 to 1239.
        /// Names with the EVENT_LOGIC_ and EVENT_RETRY_ prefixes are mixed into it.
        /// </summary>
        public const int EVENT_LOGIN_CREATE_ROLE_SUCCESS = 1201;
        public const int EVENT_LOGIN_CREATE_UI_ONCLICK_SKILL = 1202;
        public const int EVENT_LOGIN_ONCLICK_SKILL_PLAY_END = 1203;
        public const int EVENT_LOGIN_GET_ROLE_LIST = 1205;
        public const int EVENT_LOGIN_GET_RAND_NAME = 1206;
        public const int EVENT_LOGIN_FAILED = 1207;
        public const int EVENT_LOGIN_CREATE_ROLE_FAILED = 1209;
        public const int EVENT_LOGIN_DELETE_ROLE = 1210;
        public const int EVENT_LOGIN_CANCEL_DELETE_ROLE = 1211;
        public const int EVENT_LOGIN_SCENE_CHANGEPRO = 1212;
        public const int EVENT_LOGIN_SCENE_MOVECAMERA_FINISHED = 1213;
        public const int EVENT_LOGIN_SCENE_MOVECAMERA = 1214;
        public const int EVENT_LOGIN_SCENE_CHANGEROLE = 1215;
        public const int EVENT_LOGIN_SCENE_PLAYACTION = 1216;
        public const int EVENT_LOGIN_SCENE_ROLE_SP_UPPER = 1217;
        public const int EVENT_LOGIN_SCENE_ROLE_SP_DOWN = 1218;
        public const int EVENT_LOGIN_SCENE_PLAYERROT = 1219;
        public const int EVENT_LOGIN_UPDATE_USER_NAME = 1220;
        public const int EVENT_LOGIN_UPDATE_PWD = 1222;
        public const int EVENT_LOGIN_REENTER_GAME_SUCCESS = 1223;
        public const int EVENT_LOGIN_UPDATE_USERID = 1224;
        public const int EVENT_LOGIN_UPDATE_SELECTED = 1225;
        public const int EVENT_RETRY_LOGIN_CHAT_SERVER = 1226;
        public const int EVENT_LOGIN_UPDATE_LINEUP = 1227;
        public const int EVENT_LOGIN_ENTER_GAME_FAILED = 1229;
        /// <summary>
        /// EVENT_LOGIC_ names in 1230 to 1234 belong numerically to the 12xx run, while
        /// EVENT_LOGIC_ENTER_SCENE opens the 13xx run at 1301. The prefix alone does not tell which
        /// hundred a code is in.
        /// </summary>
        public const int EVENT_LOGIC_OFFLINE_IN_GAME = 1230;
        public const int EVENT_LOGIC_PLAY_MOVIE = 1231;
        public const int EVENT_LOGIC_ONLINE_IN_CHAT = 1232;
        public const int EVENT_LOGIC_OFFLINE_IN_CHAT = 1233;
        public const int EVENT_LOGIC_SDK_SHOW_WAITING = 1234;
        public const int EVENT_LOGIN_CHAT_SERVER_SUCCESS = 1235;
        public const int EVENT_LOGIC_SHARE_UI_WAIT = 1240;
        /// <summary>
        /// The 13xx run covers 1301 to 1340 and skips 1318, 1324, 1328, 1329, 1336 and 1337.
        /// </summary>
        public const int EVENT_LOGIC_ENTER_SCENE = 1301;
        public const int EVENT_LOGIC_OTHER_PLAYER_ENTER_SCENE = 1302;
        public const int EVENT_LOGIC_OTHER_PLAYER_EXIT_SCENE = 1303;
        public const int EVENT_LOGIC_RESET_PLAYER_POSITION = 1304;
        public const int EVENT_LOGIC_CHANGE_PLAYER_STATE = 1305;
        public const int EVENT_LOGIC_CHANGE_LIGHT_MONSTER_STATE = 1306;
        public const int EVENT_LOGIC_OTHER_PLAYER_MOVE = 1307;
        public const int EVENT_LOGIC_PLAYER_MOVE_END = 1308;
        public const int EVENT_LOGIC_PLAYER_LEVEL_UP = 1309;
        public const int EVENT_LOGIC_PLAYER_CHANGE_WEAPON = 1310;
        /// <summary>
        /// 1311 is also the value of BagItemInventory further down. Either name therefore compares
        /// equal to the other.
        /// </summary>
        public const int EVENT_LOGIC_PLAYER_CHANGE_CLOTHES = 1311;
        public const int EVENT_LOGIC_PLAYER_AUTO_MOVE_END = 1312;
        public const int EVENT_LOGIC_PLAYER_AUTO_MOVE_END_DEST = 1313;
        public const int EVENT_CREATE_RARE_MONSTER_STATE = 1314;
        public const int EVENT_RARE_MONSTER_DIALOG = 1315;
        public const int EVENT_DELETE_RARE_MONSTER = 1316;
        public const int EVENT_UPDATE_RARE_MONSTER_STATE = 1317;
        public const int EVENT_LOGIC_TEAM_MEMBER_JOINED = 1319;
        public const int EVENT_LOGIC_OTHER_TEAM_MEMBER_JOINED = 1320;
        public const int EVENT_LOGIC_OTHER_TEAM_MEMBER_LEAVE = 1321;
        public const int EVENT_LOGIC_OTHER_TEAM_LEADER_CHANGED = 1322;
        public const int EVENT_LOGIC_PLAYER_CHANGE_HEADINFO_POSITION = 1323;
        /// <summary>
        /// EGE_GOT_PLAYER_BASIC_INFO further down is defined as this constant. Both names resolve
        /// to 1325, and renumbering this line moves both.
        /// </summary>
        public const int EVENT_LOGIC_OTHER_PLAYER_INFO = 1325;
        public const int EVENT_LOGIC_GET_OTHER_PLAYER_INFO_QUIETLY = 1326;
        /// <summary>
        /// 1327 is a separate literal from EEvent_BuyFashion (6117) and GetNewFashionItem (6117).
        /// Despite the similar wording, a comparison against one does not match the other.
        /// </summary>
        public const int EVENT_LOGIC_BUY_FASHION_SUCCEED = 1327;
        public const int EVENT_UPDATE_RIGHT_TOP_MONSTER_BTN = 1330;
        public const int EVENT_RARE_MONSTER_TICK_COUNTDOWN = 1331;
        public const int EVENT_UPDATE_UI_RARE_MONSTER_STATE = 1332;
        public const int EVENT_LOGIC_MOUNT_OPERATION = 1333;
        public const int EVENT_PLAY_MOUNT_RELAX = 1334;
        /// <summary>
        /// eEvent_CheckChristActivityIconActive further down is defined as this constant, so both
        /// names carry 1335.
        /// </summary>
        public const int EVENT_UPDATE_REFRESH_BTN = 1335;
        /// <summary>
        /// Three names resolve to 1338: this one, PlayerChangePet and PlayObtainPet. The latter two
        /// are defined from this constant, so a change here moves all three together.
        /// </summary>
        public const int EVENT_LOGIC_PLAYER_CHANGE_AUXILIARY_PET = 1338;
        /// <summary>
        /// PlayObtainWing is defined from this constant and shares 1339.
        /// </summary>
        public const int EVENT_LOGIC_PLAYER_CHANGE_WING = 1339;
        /// <summary>
        /// PlayObtainMount is defined from this constant and shares 1340.
        /// </summary>
        public const int EVENT_LOGIC_PLAYER_CHANGE_MOUNT = 1340;
        /// <summary>
        /// The 14xx run covers 1401 to 1417, with 1414 the only number skipped. Three names resolve
        /// to 1401: this one, TASK_DIRECT_CONTINUE_G and ECTaskType_OpenTaskBt.
        /// </summary>
        public const int EVENT_TASK_CONTINUE_CURRENT_STEP = 1401;
        public const int EVENT_TASK_CONTINUE_NEXT_STEP = 1402;
        public const int EVENT_TASK_DIALOG_FINISH = 1403;
        /// <summary>
        /// ClientEvent_InfoUINavigateTask is defined from this constant, so 1404 has two names.
        /// </summary>
        public const int EVENT_TASK_NAVIGATE = 1404;
        public const int EVENT_TASK_CONTINUE_AFTER_ACTIVE_UIMAP = 1405;
        public const int EVENT_TASK_UNLOCK_FORMATION_POSITION = 1406;
        public const int EVENT_TASK_UPDATE_COUNT_TASK = 1407;
        public const int EVENT_TASK_UPDATE_INFO = 1408;
        /// <summary>
        /// OPTION_DIALOG_FINISH_G is defined from this constant and also carries 1409.
        /// </summary>
        public const int EVENT_TASK_SELECT_RESULT = 1409;
        /// <summary>
        /// ECTaskType_TaskPack is defined from this constant and shares 1410.
        /// </summary>
        public const int EVENT_TASK_REWARD = 1410;
        /// <summary>
        /// OPTION_DIALOG_SELECT_G shares 1411 through this constant.
        /// </summary>
        public const int EVENT_TASK_DIALOG_SELECTION = 1411;
        public const int EVENT_TASK_NAVIGATE_HUNT = 1412;
        /// <summary>
        /// UPDATE_PROGRESS_COUNT_TASK_G is defined from this constant and resolves to 1413.
        /// </summary>
        public const int EVENT_TASK_TIPS_UPDATE_INFO = 1413;
        public const int EVENT_TASK_DIALOG_UPDATE = 1415;
        public const int EVENT_TASK_UPDATE_COUNT_TASK_ITEM = 1416;
        public const int EVENT_TASK_LOGIC_FINISH = 1417;
        /// <summary>
        /// The 15xx run covers 1501 to 1592. It skips 1514, 1517 to 1519, 1538 to 1541, 1544, 1548,
        /// 1550 to 1552, 1573 and 1578.
        /// </summary>
        public const int EVENT_FIGHT_START_SKILL = 1501;
        public const int EVENT_FIGHT_END_SKILL = 1502;
        public const int EVENT_FIGHT_SELECT_SKILL = 1503;
        public const int EVENT_FIGHT_RECEIVE_SKILL = 1504;
        public const int EVENT_FIGHT_DISPLAY_ACTOR = 1505;
        public const int EVENT_FIGHT_START_NEXT_WAVE = 1506;
        public const int EVENT_FIGHT_RECEIVE_PUSH_SKILL = 1507;
        /// <summary>
        /// 1513 is declared between 1507 and 1508, so the lines here are not in numeric order.
        /// Sorted by value, it follows EVENT_FIGHT_EXIT_COMBAT (1512). Declaration order has no
        /// effect on any constant's value.
        /// </summary>
        public const int EVENT_FIGHT_USE_SKILL_FAILED = 1513;
        public const int EVENT_FIGHT_END_ROUND = 1508;
        public const int EVENT_FIGHT_LIMIT_SKILL_HANDLE = 1509;
        public const int EVENT_FIGHT_TRIGGER_FAKE_DEATH = 1510;
        public const int EVENT_FIGHT_END_COMBAT_PUSH = 1511;
        public const int EVENT_FIGHT_EXIT_COMBAT = 1512;
        /// <summary>
        /// The BUFF_ names further down (6037 to 6041) each take their own literal instead of
        /// referring to these EVENT_FIGHT_ buff codes. For example, BUFF_ADD_BUFF is 6037 while
        /// this is 1515, so the two never compare equal.
        /// </summary>
        public const int EVENT_FIGHT_ADD_BUFF = 1515;
        public const int EVENT_FIGHT_BUFF_SEND_EFFECT = 1516;
        public const int EVENT_FIGHT_SYNC_BUFF_EFFECT = 1520;
        public const int EVENT_FIGHT_CREATE_SUMMON_MONSTER = 1521;
        public const int EVENT_FIGHT_DESTROY_SUMMON_MONSTER = 1522;
        public const int EVENT_FIGHT_ATTACK_END = 1523;
        public const int EVENT_FIGHT_ATTACKED = 1524;
        public const int EVENT_FIGHT_ATTACKED_ACTION = 1525;
        public const int EVENT_FIGHT_ATTACKED_END = 1526;
        public const int EVENT_FIGHT_SHOW_DAMAGE = 1527;
        public const int EVENT_FIGHT_SHOW_EFFECT = 1528;
        public const int EVENT_FIGHT_STOP_EFFECT = 1529;
        public const int EVENT_FIGHT_PLAY_SOUND = 1530;
        /// <summary>
        /// SKILL_PREPARE_END further down is 6025, a separate literal from this 1531, so no
        /// comparison treats the two names as one event.
        /// </summary>
        public const int EVENT_FIGHT_PREPARE_END = 1531;
        public const int EVENT_FIGHT_CHANGE_CAMERA = 1532;
        public const int EVENT_FIGHT_CHANGE_CAMERA_END = 1533;
        public const int EVENT_FIGHT_BEAST_ACTION = 1534;
        public const int EVENT_FIGHT_BEAST_ACTION_END = 1535;
        public const int EVENT_FIGHT_CAMERAPATH_DONE = 1536;
        public const int EVENT_FIGHT_SHAKE_CAMERA = 1537;
        public const int EVENT_FIGHT_BEAST_ACTION_START = 1542;
        public const int EVENT_FIGHT_UPDATE_WAVE = 1543;
        public const int EVENT_FIGHT_SHOW_EFFECT_SECOND_KILL = 1545;
        public const int EVENT_FIGHT_PLAY_BEAST_SKILL = 1546;
        public const int EVENT_FIGHT_ADD_PLAYER_ENERGY = 1547;
        public const int EVENT_FIGHT_SHAKE_CAMERA_GESTURE = 1549;
        public const int EVENT_FIGHT_REMOVE_WAIT_WHEN_COMBATE_END_TIMER = 1553;
        public const int EVENT_FIGHT_SYNC_COMBAT_STATE = 1554;
        public const int EVENT_FIGHT_SYNC_COMBATER_PASSIVE_SKILL = 1555;
        public const int EVENT_FIGHT_WATCHER_ENTER_OR_EXIT = 1556;
        public const int EVENT_FIGHT_SEND_START_COMBAT_MSG_TIMER = 1557;
        public const int EVENT_FIGHT_PUSH_USE_COMBAT_ITEM = 1558;
        public const int EVENT_FIGHT_USE_COMBAT_ITEM_FAILED = 1559;
        public const int EVENT_FIGHT_SELECT_COMBAT_ITEM_TARGET = 1560;
        public const int EVENT_FIGHT_SYNC_EVENT_ATTACK_STATE = 1561;
        public const int EVENT_FIGHT_PLAY_SPECIAL_SCENE_END = 1562;
        public const int EVENT_FIGHT_ADD_BUFF_EMO_OR_DIALOG = 1563;
        public const int EVENT_FIGHT_ADD_BUFF_EMO_OR_DIALOG_DELAY = 1564;
        /// <summary>
        /// From 1565 to 1592 the names switch to the EVENT_UI_FIGHT_ prefix while staying in the
        /// same 15xx run.
        /// </summary>
        public const int EVENT_UI_FIGHT_BEAST_ACTION = 1565;
        public const int EVENT_UI_FIGHT_UPDATE_ACTOR_EP = 1566;
        public const int EVENT_UI_FIGHT_UPDATE_ACTOR_TOLERANCE = 1567;
        public const int EVENT_UI_FIGHT_UPDATE_ACTOR_SKILL_NAME = 1568;
        public const int EVENT_UI_FIGHT_DISPLAY_BOSS_HP = 1569;
        public const int EVENT_UI_FIGHT_START_SELECT_SKILL = 1570;
        public const int EVENT_UI_FIGHT_BUFF_CLEAR_SKILL_CD = 1571;
        public const int EVENT_UI_FIGHT_SKILL_PAUSE_CD = 1572;
        public const int EVENT_UI_FIGHT_LIMIT_SKILL = 1574;
        public const int EVENT_UI_FIGHT_UPDATE_BOSS_HP = 1575;
        public const int EVENT_UI_FIGHT_UPDATE_ANGER = 1576;
        public const int EVENT_UI_FIGHT_UPDATE_BUFF_ICON = 1577;
        public const int EVENT_UI_FIGHT_UPDATE_BEAST_ICON = 1579;
        public const int EVENT_UI_FIGHT_UPDATE_ACTOR_SPEED_STATE = 1580;
        public const int EVENT_UI_FIGHT_INIT_ACTOR_CONTROLLER = 1581;
        public const int EVENT_UI_FIGHT_OVER = 1582;
        public const int EVENT_UI_FIGHT_SHOW_WARNING = 1583;
        public const int EVENT_UI_FIGHT_SHOW_GUIDE = 1584;
        public const int EVENT_UI_FIGHT_HIDE_GUIDE = 1585;
        public const int EVENT_UI_FIGHT_UPDATE_BOSS_HP_STAGE = 1586;
        public const int EVENT_UI_FIGHT_START_EMIT_SKILL = 1587;
        public const int EVENT_UI_FIGHT_KILL_TARGET_ADD_ENERGY = 1588;
        public const int EVENT_UI_FIGHT_SYNC_SKILL_STATE = 1589;
        public const int EVENT_UI_FIGHT_UPDATE_ACTOR_STATE = 1590;
        public const int EVENT_UI_FIGHT_PLAY_READY_COUNTDOWN = 1591;
        public const int EVENT_UI_FIGHT_SHOW_SPECIAL_PROLOGUE = 1592;
        /// <summary>
        /// The 16xx run covers 1601 to 1624 and skips 1605, 1607, 1608, 1611 and 1612.
        /// EVENT_COMMON_ and EVENT_COLLECTION_ names sit inside it at 1619 to 1621.
        /// </summary>
        public const int EVENT_MAP_PATROLNPC_STOP_TALK = 1601;
        public const int EVENT_MAP_PATROLNPC_CONTINUE_RUN = 1602;
        /// <summary>
        /// UIEvent_UpdateMainTaskUI is defined from this constant and shares 1603.
        /// </summary>
        public const int EVENT_MAP_UPDATE_HUNT_STATUS = 1603;
        public const int EVENT_MAP_LEAVE_BATTLE_SCENE = 1604;
        public const int EVENT_MAP_UI_UPDATE_HEAD_INFO = 1606;
        public const int EVENT_MAP_UI_SHOW_HEAD_COMPARE_NOTES = 1609;
        public const int EVENT_MAP_UNLOCK = 1610;
        /// <summary>
        /// EVENT_EXIT_EXPLORATION is defined from this constant, so 1613 has two names.
        /// </summary>
        public const int EVENT_MAP_EXPLORATION_END = 1613;
        public const int EVENT_MAP_EXPLORATION_REWARD_CLAIMED = 1614;
        /// <summary>
        /// Three names resolve to 1615: this one, EVENT_START_EXPLORATION and
        /// eEvent_MapExploreStart. The two later names refer to this constant directly, so they
        /// follow any renumbering here.
        /// </summary>
        public const int EVENT_MAP_EXPLORATION_START = 1615;
        public const int EVENT_MAP_AUTO_TREASURE_MAP_START = 1616;
        public const int EVENT_MAP_AUTO_TREASURE_MAP_END = 1617;
        public const int EVENT_MAP_AUTO_TREASURE_MAP_UPDATE_INFO = 1618;
        public const int EVENT_COMMON_PROGRESS_UI_CLOSE_BY_MANUAL = 1619;
        public const int EVENT_COLLECTION_NPC_REFRESH = 1620;
        public const int EVENT_COLLECTION_NPC_LOAD_FINISH = 1621;
        public const int EVENT_MAP_SHOW_MATCH_STATE = 1622;
        public const int EVENT_MAP_HIDE_MATCH_STATE = 1623;
        public const int EVENT_MAP_REMOVE_REMINDE_EFFECT = 1624;
        /// <summary>
        /// The 17xx run is unbroken from 1701 to 1707.
        /// </summary>
        public const int EVENT_GUARDIAN_UPDATE_LIST = 1701;
        public const int EVENT_GUARDIAN_UPDATE_INFO = 1702;
        public const int EVENT_GUARDIAN_UPDATE_TEAM_STATE = 1703;
        public const int EVENT_GUARDIAN_OPERATE_TEAM_STATE = 1704;
        public const int EVENT_GUARDIAN_UPDATE_DAILY_REWARD = 1705;
        public const int EVENT_GUARDIAN_UPDATE_ASSIST_COUNT = 1706;
        public const int EVENT_GUARDIAN_SELECTED_CURRENT_GUARDIAN = 1707;
        /// <summary>
        /// The 18xx run uses 1801, 1803 to 1806 and 1809. UpdateTeamInfo is defined from this
        /// constant and shares 1801.
        /// </summary>
        public const int EVENT_TEAM_UPDATE_MY_TEAM = 1801;
        public const int EVENT_TEAM_UPDATE_INVITATION_LIST = 1803;
        public const int EVENT_TEAM_UPDATE_APPLICATION_LIST = 1804;
        public const int EVENT_TEAM_SWAP_POSITION = 1805;
        public const int EVENT_TEAM_UPDATE_TEAM_TAG = 1806;
        public const int EVENT_TEAM_TICK_COUNTDOWM = 1809;
        /// <summary>
        /// The 19xx run is unbroken from 1901 to 1907.
        /// </summary>
        public const int EVENT_RESULT_PICK_UP_CARD_START = 1901;
        public const int EVENT_RESULT_PICK_UP_CARD_FORBID = 1902;
        public const int EVENT_RESULT_UPDATE_INFO = 1903;
        public const int EVENT_RESULT_CLOSE_BY_TEAMLEADER = 1904;
        public const int EVENT_RESULT_PICK_UP_REST_CARD = 1905;
        public const int EVENT_RESULT_SHOW_CARD_TIPS = 1906;
        public const int EVENT_RESULT_CREATE = 1907;
        /// <summary>
        /// The 20xx run uses 1 and 3 to 5 of its hundred, that is, 2001, 2003, 2004 and 2005.
        /// </summary>
        public const int EVENT_LEVEL_UPDATE_CHAPTER = 2001;
        public const int EVENT_LEVEL_OPEN_CHAPTER = 2003;
        public const int EVENT_LEVEL_UPDATA_BOX = 2004;
        public const int EVENT_LEVEL_BUY_BATTLE_COUNT_SUCCESS = 2005;
        /// <summary>
        /// The 21xx run spans 2101 to 2160. It grows in steps of ten at its end (2140, 2150, 2160)
        /// rather than by one. EVENT_FILTER_, EVENT_POKEDEX_ and EVENT_SET_ names share it.
        /// </summary>
        public const int EVENT_PET_INIT_PET_LIST = 2101;
        public const int EVENT_PET_UPDATE_SKILLBOOK_LIST = 2102;
        public const int EVENT_PET_UPDATE_UPSTAR_SKILLBOOK_LIST = 2103;
        public const int EVENT_PET_UPDATE_COMPOSE_LIST = 2104;
        public const int EVENT_PET_UPDATE_EVOLVE_LIST = 2106;
        public const int EVENT_PET_UPDATE_XPBOOK_LIST = 2109;
        public const int EVENT_PET_UPSTAR_SKILLBOOK_SUCCESS = 2110;
        public const int EVENT_PET_SKILLBOOL_EQUIPPED = 2111;
        public const int EVENT_PET_CHANGE_NAME = 2112;
        /// <summary>
        /// UI_PETINFOTIPS_UPDATE is defined from this constant and resolves to 2114.
        /// </summary>
        public const int EVENT_PET_UPDATE_INFO = 2114;
        public const int EVENT_PET_CLOSE_PET_INFO_TIPS = 2115;
        public const int EVENT_PET_COMPOSE_RESULT = 2116;
        public const int EVENT_PET_EVOLUTION_RESULT = 2118;
        public const int EVENT_PET_EQUIP_SKILLBOOK = 2119;
        public const int EVENT_PET_UNEQUIP_SKILLBOOK = 2120;
        public const int EVENT_PET_UPDATE_PET_LIST = 2121;
        public const int EVENT_PET_UPDATE_SPIRIT_INFO = 2122;
        public const int EVENT_PET_EQUIP_SPIRIT_SUCCESS = 2123;
        public const int EVENT_PET_UNEQUIP_SPIRIT_SUCCESS = 2124;
        public const int EVENT_PET_LEVELUP_SPIRIT = 2125;
        public const int EVENT_PET_SPIRIT_DECOMPOSE = 2126;
        public const int EVENT_PET_LIST_CHOICE_DONE = 2127;
        public const int EVENT_PET_PROMOTION_SUCCESS = 2128;
        public const int EVENT_PET_UPDATE_LOCK = 2130;
        public const int EVENT_PET_EXCHANGE_SOUL = 2131;
        public const int EVENT_FILTER_SELCET_PET = 2132;
        public const int EVENT_POKEDEX_PET_COUNT = 2133;
        public const int EVENT_POKEDEX_SELECT_PET = 2134;
        public const int EVENT_POKEDEX_PET_UI_UPDATE = 2136;
        public const int EVENT_POKEDEX_GET_SELECT_PET = 2138;
        public const int EVENT_POKEDEX_REMIND = 2139;
        public const int EVENT_SET_PET_LIST_PARAM = 2140;
        public const int EVENT_PET_EXCHANGE_SOUL_DIFF_CONFIRM = 2150;
        public const int EVENT_PET_PROTECT_UPDATE_COMBAT_EFFECT = 2160;
        /// <summary>
        /// The 22xx hundred is split into runs of about ten by name: 2202 to 2209, 2211 to 2215,
        /// 2231 to 2235, 2241 to 2247, 2251 to 2258, 2261 to 2273 and 2281 to 2294. The equipment
        /// run passes 2270 but ends before the next run starts at 2281.
        /// </summary>
        public const int EVENT_UI_SKILL_CHANGE_TALENT_TYPE = 2202;
        public const int EVENT_UI_SKILL_OPEN_SKILL_NODE = 2205;
        public const int EVENT_UI_SKILL_LEVEL_UP_SUCCESS = 2206;
        public const int EVENT_UI_SKILL_ACTIVE_SUCCESS = 2207;
        /// <summary>
        /// UPDATE_HAS_SKILL_TO_UPGRADE is defined from this constant and shares 2209.
        /// </summary>
        public const int EVENT_UI_SKILL_REMIND = 2209;
        public const int EVENT_UI_BAG_UPDATE_OPEN_GIFT_LIST = 2211;
        public const int EVENT_UI_BAG_UPDATE_SELL_PRICE = 2213;
        public const int EVENT_UI_BAG_USE_ANOTHER_TREASURE_MAP = 2214;
        public const int EVENT_UI_BAG_UPDATE_FULL_STATE = 2215;
        public const int EVENT_UI_FORMATION_UPDATE = 2231;
        /// <summary>
        /// EGameEvent_OnSelectFormation is defined from this constant and carries 2232.
        /// </summary>
        public const int EVENT_UI_FORMATION_SELECT_PET = 2232;
        public const int EVENT_UI_FORMATION_UPDATE_UI = 2233;
        /// <summary>
        /// EGameEvent_PetDrag is defined from this constant and carries 2234.
        /// </summary>
        public const int EVENT_UI_FORMATION_DRAG_PET = 2234;
        public const int EVENT_UI_FORMATION_DRAG_PET_DONE = 2235;
        public const int EVENT_UI_TOTEM_UPDATE_LAYER_STATE = 2241;
        public const int EVENT_UI_TOTEM_UPDATE_UI = 2242;
        public const int EVENT_UI_TOTEM_UPDATE_NODE = 2243;
        public const int EVENT_UI_TOTEM_LOOP_LEFT = 2244;
        public const int EVENT_UI_TOTEM_LOOP_RIGHT = 2245;
        public const int EVENT_UI_TOTEM_NODE_ANIM_FINISHED = 2246;
        public const int EVENT_UI_TOTEM_NODE_ACTION_FINISHED = 2247;
        public const int EVENT_UI_BEAST_UPDATE_BEAST_UI = 2251;
        public const int EVENT_UI_BEAST_DISPLAY_DIALOG = 2252;
        public const int EVENT_UI_BEAST_TONGLING_LEVEL_UP = 2253;
        public const int EVENT_UI_BEAST_MOOD_LEVEL_UP = 2254;
        public const int EVENT_UI_BEAST_UNLOCK_SUCCESS = 2255;
        public const int EVENT_UI_BEAST_UNLOCK_SUCCESS2 = 2256;
        public const int EVENT_UI_BEAST_AWAKE_SUCCESS = 2257;
        public const int EVENT_UI_BEAST_TONGLING_SUCCESS = 2258;
        public const int EVENT_UI_EQUIPMENT_EQUIP_TIMER = 2261;
        public const int EVENT_UI_EQUIPMENT_ENHANCE_SUCCESS = 2262;
        public const int EVENT_UI_EQUIPMENT_ENHANCE_LEVEL_UP = 2263;
        public const int EVENT_UI_EQUIPMENT_ENHANCE_FINISH = 2264;
        public const int EVENT_UI_EQUIPMENT_EQUIP_GEM_SUCCESS = 2265;
        /// <summary>
        /// EQUIPMENT_UPGRADE is defined from this constant, so 2266 has two names.
        /// </summary>
        public const int EVENT_UI_EQUIPMENT_CUILIAN_SUCCESS = 2266;
        public const int EVENT_UI_EQUIPMENT_CUILIAN_RESULT = 2267;
        public const int EVENT_UI_EQUIPMENT_EXREFINE = 2268;
        public const int EVENT_UI_EQUIPMENT_EXREFINE_FINISH = 2269;
        public const int EVENT_UI_EQUIPMENT_EXREFINE_SAVE = 2270;
        public const int EVENT_UI_EQUIPMENT_ENHANCE_LEVEL_UP_TIMER = 2271;
        public const int EVENT_UI_EQUIPMENT_STOP_AUTOENHANCE = 2272;
        public const int EVENT_UI_EQUIPMENT_RISING_STAR_SUCCESS = 2273;
        public const int EVENT_UI_TRADE_UPDATE_SELL_LIST = 2281;
        public const int EVENT_UI_TRADE_UPDATE_SEARCH_LIST = 2282;
        public const int EVENT_UI_TRADE_RESPONSE_BROADCAST = 2283;
        public const int EVENT_UI_TRADE_TAKE_DOWN_RESPONSE = 2284;
        public const int EVENT_UI_TRADE_RESPONSE_RESELL = 2285;
        public const int EVENT_UI_TRADE_RESPONSE_TAKEBACK = 2286;
        public const int EVENT_UI_TRADE_BUY_RESPONSE = 2287;
        public const int EVENT_UI_TRADE_UPDATE_MARKET_LIST = 2288;
        /// <summary>
        /// ID_ON_MARKET_SELL_TRADE_RESPONSE is defined from this constant and resolves to 2289.
        /// </summary>
        public const int EVENT_UI_TRADE_UPDATE_SALABLE_LIST = 2289;
        public const int EVENT_UI_TRADE_SELECT_BUY = 2290;
        public const int EVENT_UI_TRADE_SELECTED_RESULT = 2291;
        public const int EVENT_UI_TRADE_BID_RESULT = 2292;
        public const int EVENT_UI_TRADE_UPDATE_LIST = 2293;
        public const int EVENT_UI_TRADE_UPDATE_CHAT_INFO = 2294;
        /// <summary>
        /// The 23xx hundred is also split into runs of about ten: 2301 to 2306, 2311 to 2317, 2341
        /// to 2345, 2351 to 2366, 2371 to 2377, 2381 to 2382 and 2391 to 2393.
        /// </summary>
        public const int EVENT_UI_PVP_LADDER_RIVAL_LIST = 2301;
        public const int EVENT_UI_PVP_LADDER_LOG_LIST = 2303;
        /// <summary>
        /// QPVPLadderArenaPKResponseReceived shares 2304 through this constant. The ladder names
        /// QPVPLadderArenaRivalListUpdate and QPVPLadderArenaPkLogUpdate instead take 6319 and
        /// 6321, not this run's 2301 and 2303.
        /// </summary>
        public const int EVENT_UI_PVP_LADDER_PK_RESPONSE = 2304;
        public const int EVENT_UI_PVP_LADDER_REFRESH_REWARD = 2306;
        public const int EVENT_REAL_PVP_UPDATE_MATCHED_PLAYER_COUNT = 2311;
        public const int EVENT_REAL_PVP_UPDATE_MATCH_STATE = 2313;
        public const int EVENT_REAL_PVP_UPDATE_INFO = 2314;
        public const int EVENT_REAL_PVP_UPDATE_LEFT_MATCH_COUNT = 2315;
        /// <summary>
        /// QRealPVPChangePetSuccess is defined from this constant and shares 2316.
        /// </summary>
        public const int EVENT_REAL_PVP_UPDATE_PET = 2316;
        public const int EVENT_REAL_PVP_UPDATE_COUNTDOWN = 2317;
        /// <summary>
        /// UIEvent_ChangeHuntTaskInfoState is defined from this constant and carries 2341.
        /// </summary>
        public const int EVENT_HUNT_UPDATE_INFO = 2341;
        public const int EVENT_HUNT_NAVIGATE = 2342;
        public const int EVENT_HUNT_SHOW_START = 2343;
        public const int EVENT_HUNT_DIALOG_SELECTION = 2344;
        /// <summary>
        /// UIEvent_SelectOption is defined from this constant and carries 2345.
        /// </summary>
        public const int EVENT_HUNT_SELECT_RESULT = 2345;
        public const int EVENT_PRIVATE_CHAT_UPDATE_CONTRACT_LIST = 2351;
        public const int EVENT_PRIVATE_CHAT_UPDATE_BLACK_LIST = 2352;
        public const int EVENT_PRIVATE_CHAT_UPDATE_CHAT_VIEW = 2353;
        public const int EVENT_PRIVATE_CHAT_UPDATE_SIGNATURE = 2354;
        public const int EVENT_FRIEND_ADD_FRIEND = 2356;
        public const int EVENT_FRIEND_REMOVE_FRIEND = 2357;
        public const int EVENT_FRIEND_ADD_BLACK = 2358;
        public const int EVENT_FRIEND_REMOVE_BLACK = 2359;
        public const int EVENT_PRIVATE_CHAT_UPDATE_COUNT = 2360;
        public const int EVENT_PRIVATE_CHAT_UPDATE_NEAR_LIST = 2361;
        public const int EVENT_PRIVATE_CHAT_UPDATE_SEARCH_LIST = 2362;
        public const int EVENT_PRIVATE_CHAT_SELECT = 2363;
        public const int EVENT_FRIEND_INTERNAL_DATA = 2364;
        public const int EVENT_PRIVATECHAT_VOICE_RESULT = 2365;
        public const int EVENT_PRIVATECHAT_GET_MY_VOICE = 2366;
        public const int EVENT_UI_MAIL_UPDATE_LIST = 2371;
        public const int EVENT_UI_MAIL_OPEN_ATTACHMENT = 2372;
        public const int EVENT_UI_MAIL_MARK_MAILS_READ = 2373;
        public const int EVENT_UI_MAIL_UPDATE_UNREAD_MAIL_STATE = 2374;
        public const int EVENT_UI_MAIL_SETMAILLIST_UI = 2375;
        public const int EVENT_UI_MAIL_INIT = 2376;
        /// <summary>
        /// On_MailDataUpdated_UnreadMailInfo is defined from this constant, so 2377 has two names.
        /// </summary>
        public const int EVENT_UI_MAIL_UPDATE_COUNT = 2377;
        public const int EVENT_UI_ACHIEVEMENT_UPDATE_LIST = 2381;
        public const int EVENT_UI_ACHIEVEMENT_CLAIM_REWARD = 2382;
        /// <summary>
        /// FUNCTION_UNLOCK_G is defined from this constant and shares 2391.
        /// </summary>
        public const int EVENT_UI_NEW_FUNCTION_UNLOCK_UPDATE = 2391;
        public const int EVENT_UI_NEW_FUNCTION_UNLOCK_EFFECT = 2392;
        public const int EVENT_UI_UPDATE_FUNCTION_BTN = 2393;
        /// <summary>
        /// The 24xx hundred holds two runs: 2401 to 2412, then 2421 to 2436. WORLDBOSS_PRESTART
        /// further down is its own literal, 6622, and never equals the 2401 here.
        /// </summary>
        public const int EVENR_WORLDBOOS_PRESTART = 2401;
        public const int EVENT_WORLDBOSS_UPDATEINFO = 2402;
        public const int EVENT_WORLDBOSS_START = 2403;
        public const int EVENT_WORLDBOSS_END = 2404;
        public const int EVENT_WORLDBOSS_STARTCOUNTDOWN = 2405;
        public const int EVENT_WORLDBOSS_TICK_COUNTDOWN = 2406;
        public const int EVENT_WORLDBOSS_OPENINFO_GET = 2407;
        public const int EVENT_WORLDBOSS_GoNear = 2408;
        public const int EVENT_WORLDBOSS_Inspire_Update = 2409;
        public const int EVENT_WORLDBOSS_FINDING_PATH_CUTDOWN = 2410;
        public const int EVENT_WORLDBOSS_FINDING_PATH_CUTDOWN_TIME = 2411;
        public const int EVENT_WORLDBOSS_SETRANK = 2412;
        public const int EVENT_NORMALSHOP_INIT_INFO = 2421;
        public const int EVENT_NORMALSHOP_BUY_ITEM_RESULT = 2423;
        public const int EVENT_SECRETSHOP_INIT_INFO = 2426;
        public const int EVENT_SECRETSHOP_BUY_ITEM = 2427;
        public const int EVENT_EGGSHOP_OPENEGG_RESULT = 2428;
        public const int EVENT_EGGSHOP_ANIM_TIMER = 2429;
        public const int EVENT_EGGSHOP_TIP_TIMER = 2430;
        public const int EVENT_MARKET_UPDATE_TAB = 2431;
        public const int EVENT_SHOP_UPDATE = 2432;
        public const int EVENT_SECRETSHOP_UPDATE = 2433;
        public const int EVENT_EGGSHOP_OPENEGG_GET_FREE_CD = 2434;
        public const int EVENT_EGGSHOP_OPENEGG_UPDATE_FREE_CHANCE = 2435;
        public const int EVENT_EGGSHOP_OPENEGG_FREE_REMAIND = 2436;
        /// <summary>
        /// The 25xx run starts at 2507, not 2501, and reaches 2535. It skips 2511 to 2524, 2529,
        /// 2531, 2533 and 2534.
        /// </summary>
        public const int EVENT_GUILD_UPDATE_INFO = 2507;
        public const int EVENT_GUILD_QUIT_SUCCESS = 2508;
        public const int EVENT_UI_GUILD_RED_POINT = 2509;
        public const int EVENT_UI_GUILD_BASIC_INFO = 2510;
        public const int EVENT_GUILD_TASK_REFRESH = 2525;
        public const int EVENT_GUILD_TASK_STATE_CHANGE = 2526;
        public const int EVENT_GUILD_SCENE_INIT = 2527;
        public const int EVENT_GUILD_STATUS_UPDATE = 2528;
        public const int EVENT_GUILD_TASK_INIT = 2530;
        public const int EVENT_GUILD_TASK_COMPLETE = 2532;
        public const int EVENT_GUILD_TASK_BOX_REFRESH = 2535;
        /// <summary>
        /// The 27xx run is unbroken from 2701 to 2711. Eight of these values also carry names from
        /// the tutorial battle group further down. 2701, 2706 and 2711 have no second name.
        /// </summary>
        public const int EVENT_FIRST_COMBAT_START = 2701;
        public const int EVENT_FIRST_COMBAT_ROUND_START = 2702;
        public const int EVENT_FIRST_COMBAT_ROUND_END = 2703;
        public const int EVENT_FIRST_COMBAT_CREATE_DIALOG = 2704;
        public const int EVENT_FIRST_COMBAT_REMOVE_DIALOG = 2705;
        public const int EVENT_FIRST_COMBAT_END = 2706;
        public const int EVENT_FIRST_COMBAT_SELECT_TARGET = 2707;
        public const int EVENT_FIRST_COMBAT_CONTINUE_COMBAT = 2708;
        public const int EVENT_FIRST_COMBAT_SHOW_SKILL_ICON = 2709;
        public const int EVENT_FIRST_COMBAT_CHANGE_WAVE = 2710;
        public const int EVENT_COMBAT_DIALOG_FINISH = 2711;
        /// <summary>
        /// UI_EVENT_SUM_POWER_CHANGE is defined from this constant and shares 2902. 2911 below is
        /// the only other 29xx code.
        /// </summary>
        public const int EVENT_UI_REFRESH_COMBAT_EFFECTIVENESS = 2902;
        public const int EVENT_UI_CLOSE_RESIDENT_TIPS = 2911;
        /// <summary>
        /// The 30xx run is unbroken from 3001 to 3005. CachedEvent is defined from this constant
        /// and shares 3001.
        /// </summary>
        public const int EVENT_PUSH_ADD_EVENT = 3001;
        public const int EVENT_PUSH_CLEAR_EVENT = 3002;
        public const int EVENT_PUSH_EVENT_HANDLE = 3003;
        public const int EVENT_PUSH_EVENT_HANDLE_FINISH = 3004;
        public const int EVENT_PUSH_NEW_EVENT_REMIND = 3005;
        /// <summary>
        /// The 31xx hundred holds 3106 to 3129 with gaps, then 3151 to 3155. Several values here
        /// have later names: 3110 (OnMsgPlayerChangePush), 3111 (HavePlayerData), 3112
        /// (EEvent_UIGuardian_UpdateGuardianKeyData), 3113 (OnItemsChanged), 3119
        /// (GetDailyTaskPrize) and 3152 (ON_ENTER_SCENE_FINISHED).
        /// </summary>
        public const int EVENT_UI_ACTIVITY_UPDATE_CONTENT = 3106;
        public const int EVENT_LOGIC_ENTER_CUTSCENE = 3108;
        public const int EVENT_LOGIC_EXIT_CUTSCENE = 3109;
        public const int EVENT_UI_PLAYER_DATA_CHANGE = 3110;
        public const int EVENT_UI_UPDATE_PLAYER_INFO_DATA = 3111;
        public const int EVENT_UI_UPDATE_BAG_DATA = 3112;
        public const int EVENT_UI_UPDATE_GEM_DATA = 3113;
        public const int EVENT_UI_UPDATE_PHYSICALPOWER = 3115;
        public const int EVENT_UI_UPDATE_TASK_PROCESS = 3117;
        public const int EVENT_UI_UPDATE_DAILY_TASK_ITEM = 3119;
        public const int EVENT_UI_NEWBIE_GUIDE_INFORM = 3120;
        public const int EVENT_TIMER_LOGIC_CHAT_DATA_REFRESH = 3123;
        public const int EVENT_LOGIC_CHAT_GET_MY_VOICE = 3124;
        public const int EVENT_LOGIC_CHAT_VOICE_OVERTIME = 3125;
        public const int EVENT_LOGIC_CHAT_VOICE_ONTRANS_RESULT = 3126;
        public const int EVENT_LOGIC_CHAT_VOICE_ONERROR = 3127;
        public const int EVENT_LOGIC_CHAT_VOICE_VOLUME = 3128;
        public const int EVENT_LOGIC_CHAT_GET_HYPER_LINK_INFO = 3129;
        public const int EVENT_GUIDE_UI_CREATE = 3151;
        public const int EVENT_GUIDE_SCENE_ENTER = 3152;
        public const int EVENT_GUIDE_UI_AWAKE = 3153;
        public const int EVENT_GUIDE_UI_CLOSE = 3154;
        public const int EVENT_UI_OPEN = 3155;
        /// <summary>
        /// The 32xx run is unbroken from 3201 to 3205. LevelingActivityRewardClaimed is defined
        /// from this constant and shares 3201.
        /// </summary>
        public const int EVENT_UI_CLAIM_LEVELING_REWARD = 3201;
        public const int EVENT_SEVENGOAL_NEW_GOAL_COMMIT = 3202;
        public const int EVENT_SEVENGOAL_CLAIM_REWARD = 3203;
        public const int EVENT_SEVENGOAL_INIT_SUCCESS = 3204;
        public const int EVENT_SEVENGOAL_UPDATA_PROGRESS = 3205;
        /// <summary>
        /// The 33xx hundred is split across the class. 3301 to 3308 sit here, while 3346 to 3375
        /// are declared after the 36xx run.
        /// </summary>
        public const int EVENT_ACTIVITY_GET_TEAM_INFO = 3301;
        public const int EVENT_ACTIVITY_INVITED = 3302;
        public const int EVENT_ACTIVITY_REPLY = 3303;
        public const int EVENT_ACTIVITY_INVITATION_CANCEL = 3304;
        public const int EVENT_TEAM_NEW_REQUEST = 3305;
        public const int EVENT_TEAM_ADD_REQUEST = 3306;
        public const int EVENT_GET_TITLE_REMIND = 3307;
        public const int EVENT_GET_TITLE_SHOW_COMBAT_EFFECT = 3308;
        /// <summary>
        /// 3401 is the only code in the 34xx hundred.
        /// </summary>
        public const int EVENT_GOLDEN_TOUCH_TIME = 3401;
        /// <summary>
        /// The 35xx run covers 3501 to 3511 and skips 3509 and 3510. 3505, 3507 and 3508 each have
        /// a second name further down.
        /// </summary>
        public const int EVENT_UI_PLAYER_CHONG_ZHI = 3501;
        public const int EVENT_UI_VIP_UPDATE_REWARD_RESPONSE = 3502;
        public const int EVENT_UI_VIP_UPDATE_INFO_RESPONSE = 3503;
        public const int EVENT_VIP_LEVEL_CHANG = 3504;
        public const int EVENT_UI_FIRST_PURCHASE_REWARD_RESPONSE = 3505;
        public const int EVENT_UI_RECHARGE_SUCCESS_TIPS = 3506;
        public const int EVENT_UI_GET_OPEN_RECHARGE_ACTIVITIES = 3507;
        public const int EVENT_UI_UPDATE_TAB_REDMINE = 3508;
        public const int EVENT_UI_UPDATE_SIGININ = 3511;
        /// <summary>
        /// 3600 opens the 36xx run on a round hundred, whereas most runs start at a number ending
        /// in 01. The run reaches 3637.
        /// </summary>
        public const int EVENT_GAME_MODE_CHANGE = 3600;
        public const int EVENT_UI_ADVANCED_PVP_SET_INFO = 3610;
        public const int EVENT_UI_UPDATE_MATCH_STATE = 3612;
        /// <summary>
        /// ADVANCEDPVP_RANK_CHANGED shares 3613 through this constant. The two lines below have
        /// their own later names, ADVANCEDPVP_MALL_SCORE_CHANGED for 3614 and
        /// ADVANCEDPVP_STATUE_CHANGED for 3615.
        /// </summary>
        public const int EVENT_UI_UPDATE_ADVANCED_RANK_INFO = 3613;
        public const int EVENT_UI_UPDATE_BUY_CREDIT_ITEM = 3614;
        public const int EVENT_UI_UPDATE_ADWANCED_OPEN_INFO = 3615;
        public const int EVENT_UI_UPDATE_ADWANCED_PVP_WINNERS = 3616;
        public const int EVENT_UI_UPDATE_WINNERS_INFO = 3617;
        public const int EVENT_UI_CANCEL_JOIN_ADVANCED_PVP_COMBAT = 3618;
        public const int EVENT_UI_ADVANCEDPVP_SHOW_TASK_COMPLETE_EFFECT = 3619;
        public const int EVENT_UI_ADVANCEDPVP_SHOW_PROMOTION_PLAYER = 3620;
        public const int EVENT_UI_ADVANCEDPVP_SHOW_SELECT_MODE = 3621;
        public const int ADVANCED_PLAY_EFFECT_CUT_DOWN = 3622;
        public const int EVENT_UI_ADVANCED_REFRESH_SELECTE_MODE = 3624;
        public const int EVENT_UI_SHARE_SUCESS = 3635;
        public const int EVENT_UI_CLAIM_SHARE_REWARD = 3636;
        public const int EVENT_UI_SHARE_HIDDEN_MAP_CHAT = 3637;
        /// <summary>
        /// 3346 is declared after 3637 but belongs numerically to the 33xx hundred, as do the codes
        /// up to 3375 that follow. UpdateRuleView is defined from this constant.
        /// </summary>
        public const int EVENT_UI_GET_RECHARGE_ACTIVITY_INFO = 3346;
        public const int EVENT_VIRTUAL_BATTLE_REFRESH_STATE = 3356;
        public const int EVENT_VIRTUAL_BATTLE_RESET_STATE = 3361;
        public const int EVENT_TEAM_CHANG_NEED_RESET_STATE = 3362;
        public const int EVENT_VIRTUAL_BATTLE_OPEN_UI = 3363;
        public const int EVENT_UI_REFRESH_QUESTION_PROCESS = 3373;
        public const int EVENT_UI_SET_SELECT_TITLE_POSITION = 3374;
        public const int EVENT_UI_DESTORY_FLOWER_EFFECT = 3375;
        /// <summary>
        /// 10200 sits among 33xx and 38xx codes in the source but lies 200 above EVENT_LUA. It is
        /// the highest value in the class.
        /// </summary>
        public const int EVENT_UI_SET_LEVEL_VALUE = 10200;
        /// <summary>
        /// 3800 and 3802 make up the 38xx hundred, and 3901 below is the only 39xx code.
        /// </summary>
        public const int EVENT_RUN_FUNCTION_METHOD_FROM_LUA = 3800;
        public const int EVENT_UI_SKILL_TOOL_DISPLAY_PLAY_BUTTON = 3802;
        public const int EVENT_UI_CHAT_PLAY_VOICE = 3901;
        /// <summary>
        /// Four names resolve to 4001: this one, VerifyActivity, EGE_RECHARGE_BONUS_VERIFIED and
        /// ActivityVerified. All three later names refer to this constant directly, so none of them
        /// can drift apart from it.
        /// </summary>
        public const int EVENT_UI_RECHARGEBONUS_VERIFY_ACTIVITY = 4001;
        /// <summary>
        /// Three names resolve to 4002: this one, ConsumeListRankingData and
        /// EGE_SHOW_RECHARGE_BONUS_RANK_LIST.
        /// </summary>
        public const int EVENT_UI_RECHARGEBONUS_SHOW_RANK_LIST = 4002;
        /// <summary>
        /// Three names resolve to 4003: this one, RechargeBonusRecvReward and
        /// RechargeActivityClaimReward.
        /// </summary>
        public const int EVENT_UI_RECHARGE_CLAIM_REWARD = 4003;
        public const int EVENT_UI_RANK_UPDATE = 4004;
        /// <summary>
        /// The 41xx hundred holds 4101 to 4105 and, apart from them, 4150.
        /// </summary>
        public const int EVENT_CITY_RUINS_UPDATE_STATE = 4101;
        public const int EVENT_CITY_RUINS_CANCEL_EXIT = 4102;
        public const int EVENT_CITY_RUINS_UPDATE_REFRESH = 4103;
        public const int EVENT_CITY_RUINS_UPDATE_RECORD = 4104;
        public const int EVENT_CITY_RUINS_EXITING = 4105;
        public const int EVENT_HEADINFO_SHOW_PK = 4150;
        /// <summary>
        /// The 42xx run is unbroken from 4201 to 4208. FALLEN_WELFARE_DROP_INFO is defined from
        /// 4207.
        /// </summary>
        public const int EVENT_FALLENWELFARE_GET_EXP = 4201;
        public const int EVENT_FALLENWELFARE_GET_EXP_RECORD = 4202;
        public const int EVENT_FALLENWELFARE_CREATE_BOX = 4203;
        public const int EVENT_FALLENWELFARE_REMOVE_BOX = 4204;
        public const int EVENT_SHOW_AUTO_GAIN_EXP_ICON = 4205;
        public const int EVENT_HIDE_AUTO_GAIN_EXP_DESC = 4206;
        public const int EVENT_SET_AUTO_GAIN_EXP_PARAM = 4207;
        public const int EVENT_FALLENWELFARE_REMOVE_ALL_BOX = 4208;
        /// <summary>
        /// The 43xx hundred uses two pairs, 4305 and 4306, then 4311 and 4312.
        /// </summary>
        public const int EVENT_GUILD_FIGHT_QUICK_LIMIT = 4305;
        public const int EVENT_GUILD_FIGHT_QUICK_BUY = 4306;
        public const int EVENT_GUILD_FIGHT_CLICK_OPP = 4311;
        public const int EVENT_GUILD_FIGHT_OPEN_BOX = 4312;
        public const int EVENT_DEPOSITPET_DETAIL = 4406;
        public const int EVENT_DEPOSITPET_UPDATE = 4407;
        public const int EVENT_DEPOSITPET_LEFTUPDATE = 4408;
        public const int EVENT_DEPOSITPET_UPDATESELECTEDPET = 4409;
        /// <summary>
        /// The SIGNET_ names further down (6001 to 6004) are separate literals from these 4501 to
        /// 4504 codes. For example, SIGNET_SAVE_UPDATED is 6003 while EVENT_UI_SIGNET_SAVE is 4501.
        /// </summary>
        public const int EVENT_UI_SIGNET_SAVE = 4501;
        public const int EVENT_UI_SIGNET_EQUIP = 4502;
        public const int EVENT_UI_SIGNET_EAT = 4503;
        public const int EVENT_UI_SIGNET_GET_LV = 4504;
        /// <summary>
        /// The 46xx hundred holds 4601, 4653 and 4654.
        /// </summary>
        public const int EVENT_UI_REPORTPLAYER = 4601;
        public const int EVENT_UI_SYSTEM_INFO = 4653;
        public const int EVENT_UI_SYSTEM_TIME = 4654;
        public const int EVENT_GET_TIME_OPEN_ACTIVITY_STATE = 4701;
        public const int EVENT_PUSH_TIME_OPEN_ACTIVITY_STATE = 4702;
        /// <summary>
        /// ON_RENAME_SUCCESS further down is its own literal, 6102, and does not equal the 4801
        /// here.
        /// </summary>
        public const int EVENT_LOGIC_PLAYER_CHANGE_NAME = 4801;
        public const int EVENT_UI_GET_RED_PACKET_DISAPPEAR = 4820;
        /// <summary>
        /// The 50xx hundred advances mostly in tens: 5021, 5030, 5031, 5040, 5041, 5050, 5051 and
        /// 5070.
        /// </summary>
        public const int EVENT_UPGRADE_SNOW_MAN = 5021;
        public const int EVENT_RENAME_GUILD = 5030;
        public const int EVENT_GUILD_CAMP_OPEN_REMIND = 5031;
        public const int EVENT_UI_MONTH_CARD_GET_REWARD = 5040;
        public const int EVENT_UI_PROMOTIONAL_RECHARGE_RMB = 5041;
        public const int EVENT_CHANGE_SEX = 5050;
        public const int EVENT_CHANGE_SEX_TIPS = 5051;
        public const int EVENT_UI_LOGIN_SDK_RESULT = 5070;
        /// <summary>
        /// The 51xx run covers 5105 to 5109 and skips 5107.
        /// </summary>
        public const int EVENT_SKILLBOOK_EQUIP = 5105;
        public const int EVENT_SKILLBOOK_MANUAL_EQUIP = 5106;
        public const int EVENT_SKILLBOOK_UPSTAR = 5108;
        public const int EVENT_SKILLBOOK_COMPOSE = 5109;
        /// <summary>
        /// The 52xx hundred holds 5201 and 5203 to 5207, then a second run from 5251 to 5270.
        /// </summary>
        public const int EVENT_ETERNAL_TOWER_CHANGE_PET = 5201;
        public const int EVENT_ETERNAL_TOWER_LAUNCH_CHALLENGE = 5203;
        public const int EVENT_ETERNAL_TOWER_RESULT = 5204;
        public const int EVENT_ETERNAL_TOWER_OPEN_FROM_BATTLE = 5205;
        public const int EVENT_ETERNAL_TOWER_LIMIT_REWARD = 5206;
        public const int EVENT_ETERNAL_TOWER_TEAM_REPLY = 5207;
        public const int EVENT_UPDATE_PET_TARGET = 5251;
        public const int EVENT_UPDATE_CLAIM_PET_TARGET_REWARD = 5252;
        public const int EVENT_PET_TARGET_SHOW_REMIND = 5254;
        public const int EVENT_PET_TARGET_TICK = 5255;
        public const int EVENT_UI_PLAY_ACTIVITY_NOTICE = 5260;
        public const int EVENT_UI_UPDATE_PET_PROTECT_FROM_LUA = 5270;
        /// <summary>
        /// The 53xx hundred holds 5301, 5350 and 5351, and the 54xx hundred below holds 5405, 5410
        /// and 5450.
        /// </summary>
        public const int EVENT_SHOW_BIG_EXPRESSION = 5301;
        public const int EVENT_UI_REFRESH_DIAMOND_SHOW = 5350;
        public const int EVENT_UI_REFRESH_DIAMOND_CUT_DOWN = 5351;
        public const int EVENT_MARRY_OPEN_RELATIVE_UI = 5405;
        public const int EVENT_MARRY_UPDATE_GUEST_HEADINFO = 5410;
        public const int EVENT_UI_WEAPON_PREVIEW = 5450;
        /// <summary>
        /// The 55xx run spans 5501 to 5526 with gaps, and it is the last literal run before the
        /// jump to 9001.
        /// </summary>
        public const int EVENT_WEDDING_OPEN_BOX = 5501;
        public const int EVENT_TIMER_MARRY_NOTICE = 5502;
        public const int EVENT_ENTER_MARRY_CUTSCENE = 5504;
        public const int EVENT_PURCHASE_GIFT_BAG_UNLOCK = 5514;
        public const int EVENT_PURCHASE_GIFT_BAG_REWARD_INFO = 5515;
        public const int EVENT_UI_PURCHASE_GIFT_BAG_REFRESH = 5516;
        public const int EVENT_UI_REFRESH_MAP_FUNCTION_ICON = 5517;
        public const int EVENT_UPDATE_TRANSFORMARIONG = 5520;
        public const int EVENT_TRANSFORMARIONG_END_COUNT_DOWN = 5521;
        public const int EVENT_UI_BACK_USER_BUY_ITEM = 5525;
        public const int EVENT_UI_CLAIM_BACK_SCORE_REWARD = 5526;
        /// <summary>
        /// From 9001 the numbering leaves the 5xxx range for the 90xx hundred. UpdateGemToMake is
        /// defined from 9012.
        /// </summary>
        public const int EVENT_UI_SETTING_BIND_TOURIST_BTN = 9001;
        public const int EVENT_UI_UPDATE_DELAY = 9010;
        public const int EVENT_UI_UPDATE_PLAYER_INFO_DELAY = 9011;
        public const int EVENT_UI_UPDATE_GEM_QUICKCOMPOSE = 9012;
        public const int EVENT_DIAMOND_BUY_GROWUP = 9013;
        /// <summary>
        /// The 9020 to 9075 stretch carries EVENT_MOMENTS_ names together with
        /// EVENT_MOMNETS_UPDATE_ZONE_FRIEND at 9049 and EVENT_UPDATE_FRIEND_RELATION at 9075.
        /// </summary>
        public const int EVENT_MOMENTS_INTERNAL_DATA = 9020;
        public const int EVENT_MOMENTS_SHARE_MOOD = 9021;
        public const int EVENT_MOMENTS_SHARE_MESSAGE = 9022;
        public const int EVENT_MOMENTS_REMOVE_ALL_UI_RESPONE = 9027;
        public const int EVENT_MOMENTS_UPDATE_RESPONSE_MOMENTS = 9031;
        public const int EVENT_MOMENTS_SUBMIT_RESPONSE_MOOD = 9032;
        public const int EVENT_MOMENTS_SUBMIT_RESPONSE_MSG = 9033;
        public const int EVENT_MOMENTS_SUBMIT_RESPONSE_MOMENTS = 9034;
        public const int EVENT_MOMNETS_UPDATE_ZONE_FRIEND = 9049;
        public const int EVENT_MOMENTS_TRY_GET_VOICE = 9061;
        public const int EVENT_MOMENTS_STARTRECORDVOICE = 9062;
        public const int EVENT_MOMENTS_STOPRECORDVOICE = 9063;
        public const int EVENT_MOMENTS_UPDATERECORDVOICETIME = 9064;
        public const int EVENT_MOMENTS_DELETEVOICE = 9065;
        public const int EVENT_MOMENTS_UPDATEVOICESTATE = 9066;
        public const int EVENT_MOMENTS_PLAYVOICE = 9067;
        public const int EVENT_MOMENTS_PLAYOTHERVOICE = 9068;
        public const int EVENT_MOMENTS_UPLOADVOICE = 9069;
        public const int EVENT_MOMENTS_NOTUPLOADVOICE = 9070;
        public const int EVENT_MOMENTS_TRY_GET_RECORD_VOICE = 9071;
        public const int EVENT_MOMENTS_TRANSLATERECORDVOICE = 9072;
        public const int EVENT_UPDATE_FRIEND_RELATION = 9075;
        /// <summary>
        /// 9250 and 9251 are the only 92xx codes and the highest values below EVENT_LUA.
        /// </summary>
        public const int EVENT_DOWNLOAD_HEAD_IMAGE_SUCCESS = 9250;
        public const int EVENT_CHANGE_HEAD_IMAGE_SUCCESS = 9251;
        /// <summary>
        /// Codes from 6001 on were added for the events the game code names but this class did not
        /// hold. Each keeps the name its callers use, numbered in order of the feature file that
        /// first uses it; the gaps are numbers of names later joined to an older code above, and
        /// stay unused. The block is free up to 6999; add a new one here above the highest number.
        /// </summary>
        public const int SIGNET_LEVELINFO_UPDATED = 6001;
        /// <summary>
        /// The SIGNET_ names continue 6001 on with 6002 to 6004. They share no value with the 45xx
        /// EVENT_UI_SIGNET_ codes.
        /// </summary>
        public const int SIGNET_EQUIP_UPDATED = 6002;
        public const int SIGNET_SAVE_UPDATED = 6003;
        public const int SIGNET_ON_EAT_RESP = 6004;
        /// <summary>
        /// This name resolves to 3112, the value of EVENT_UI_UPDATE_BAG_DATA. Because the two are
        /// one integer, they cannot both appear as case labels in a single switch statement, since
        /// the compiler rejects duplicate case values.
        /// </summary>
        public const int EEvent_UIGuardian_UpdateGuardianKeyData = EVENT_UI_UPDATE_BAG_DATA;
        public const int EGE_FAMILY_HAVE_JOINED_GUILD = 6008;
        public const int EGE_CHAT_VOICE_VOLUME_CHANGED = 6009;
        /// <summary>
        /// Resolves to 1325 through EVENT_LOGIC_OTHER_PLAYER_INFO.
        /// </summary>
        public const int EGE_GOT_PLAYER_BASIC_INFO = EVENT_LOGIC_OTHER_PLAYER_INFO;
        public const int UIEvent_WorldBossMessage = 6011;
        public const int EEvent_WorldBossInspire = 6012;
        public const int WORLD_BOSS_UPDATEPROTECTTIME = 6015;
        public const int EVENT_LEAVE_BATTLE = 6017;
        public const int MAP_SCENE_ENTER_FOVDONE = 6018;
        /// <summary>
        /// Resolves to 1615. Together with eEvent_MapExploreStart it gives that code three names.
        /// </summary>
        public const int EVENT_START_EXPLORATION = EVENT_MAP_EXPLORATION_START;
        public const int EVENT_EXIT_EXPLORATION = EVENT_MAP_EXPLORATION_END;
        public const int EVENT_CLAIM_OFFLINE_EXPLORATION_REWARD = 6021;
        /// <summary>
        /// This name resolves to 3113, while EEvent_UIGuardian_UpdateGuardianKeyData above resolves
        /// to 3112. The two aliases point at adjacent but different codes, so they stay distinct.
        /// </summary>
        public const int OnItemsChanged = EVENT_UI_UPDATE_GEM_DATA;
        public const int EVENT_TIMER_EFFECT_CHANGE_CAMERA = 6023;
        public const int EVENT_TIMER_EFFECT_CHANGE_CAMERA_FINISH = 6024;
        /// <summary>
        /// The SKILL_ names from 6025 to 6035 are all literals. None of them refers to the
        /// similarly worded EVENT_FIGHT_ codes in the 15xx run.
        /// </summary>
        public const int SKILL_PREPARE_END = 6025;
        public const int SKILL_ATTACK_END = 6026;
        public const int SKILL_BEATTACKED = 6027;
        public const int SKILL_BEATTACKED_ACTIION = 6028;
        public const int SKILL_BEATTACKED_END = 6029;
        public const int SKILL_BEAST_ACTION = 6030;
        public const int SKILL_BEAST_ACTION_END = 6031;
        public const int EVENT_SKILL_SHOW_EFFECT = 6032;
        public const int BUFF_EVENT_SHOW_EFFECT = 6033;
        public const int SKILL_DROP_HP_FLOAT_TEXT = 6034;
        public const int SKILL_PLAY_SOUND = 6035;
        /// <summary>
        /// 6036 is skipped between SKILL_PLAY_SOUND and this line, and the BUFF_ names then run
        /// from 6037 to 6041.
        /// </summary>
        public const int BUFF_ADD_BUFF = 6037;
        public const int BUFF_SEND_BUFF_EFFECT = 6038;
        public const int BUFF_LIMIT_SKILL = 6039;
        public const int BUFF_SYNC_BUFF_EFFECT = 6040;
        public const int BUFF_TRIGGER_FAKE_DEATH = 6041;
        public const int SHOW_HIDDEN_OWN_WEAPON = 6042;
        public const int SHOW_NORMAL_OWN_WEAPON = 6043;
        public const int EVENT_SKILL_CAMERA_SHAKE = 6046;
        public const int ENABLE_GESTURE_AFTER_SHAKE = 6048;
        public const int CLOSE_RELATED_GUIDE = 6049;
        public const int SKILL_NAME_DELAY = 6051;
        public const int EVENT_SHOW_SKILL_NAME = 6052;
        public const int FIGHT_GUIDE_BEAST_SKILL = 6053;
        public const int EVENT_TIMER_CHANGE_ANGER = 6054;
        public const int CHECK_BEAST_REPLACED = 6055;
        public const int DEADLY_SUMMON_SUMMONED_DIE = 6057;
        public const int SKILL_END_IN_EDITOR = 6058;
        public const int EVENT_TIMER_STOP_EFFECT = 6059;
        public const int SKILL_CLEAR_CD = 6061;
        public const int SKILL_DEAD_SUMMON_COM = 6062;
        public const int SHOW_ADD_ENERGY_EFFECT = 6063;
        public const int CityRuin_Head_State = 6065;
        public const int ON_ENTER_GUILD_SCENE = 6066;
        /// <summary>
        /// Default is its own literal, 6067, unrelated to CORE_DEFAULT (1001).
        /// </summary>
        public const int Default = 6067;
        public const int ENABLE_MOUNT_INDICATOR = 6068;
        public const int MAP_LOADING_FINISH = 6069;
        /// <summary>
        /// Resolves to 3152 through EVENT_GUIDE_SCENE_ENTER, not to CORE_ENTER_SCENE_DONE (1039).
        /// </summary>
        public const int ON_ENTER_SCENE_FINISHED = EVENT_GUIDE_SCENE_ENTER;
        public const int ENABLE_TOUCH_IN_MAP_SCENE = 6071;
        public const int ENTER_SCENE_RESPONSED = 6072;
        public const int TEAM_UPDATEINFO = 6077;
        public const int CHANGED_STATE_FORM_SERVER = 6081;
        public const int RefreshHeadUIControler = 6082;
        public const int REFRESH_PLAYER_HEADINFO_POSITION = 6086;
        public const int ON_ENTER_CUTSCENE_MODE = 6087;
        public const int ON_EXIT_CUTSCENE_MODE = 6088;
        public const int SET_HIDE_PLAYER_LIST = 6089;
        public const int NPCPK_MONSTER_APPEAR = 6092;
        public const int NPCPK_MONSTER_DISAPPEAR = 6093;
        public const int NPCPK_MONSTER_STATE_CHANGE = 6094;
        public const int PLAYER_GET_EXP_CREATE_FX = 6098;
        public const int ON_CREATE_FALLEN_ICEBOX = 6099;
        public const int ON_REMOVE_FALLEN_ICEBOX = 6100;
        public const int ON_REMOVE_ALL_FALLEN_ICEBOX = 6101;
        public const int ON_RENAME_SUCCESS = 6102;
        public const int REFRESH_MARRY_GUEST_HEADINFO = 6104;
        public const int SendBigExpression = 6105;
        public const int ON_CLICK_MOUNT_BTN = 6106;
        public const int PLAYERDATA_TRANSFORMATION = 6107;
        public const int ON_CREATE_NPC = 6108;
        public const int GUILD_FIGHT_OPEN_FALLEN_ICEBOX = 6109;
        public const int WEDDING_OPEN_FALLEN_ICEBOX = 6110;
        public const int SHOW_CAMPFIRE_END_REMAND = 6111;
        public const int ON_COMBAT_LEAVED = 6112;
        public const int AUTO_FIND_PATH_COMBAT_WIN = 6113;
        public const int AUTO_FIND_PATH_DISABLED = 6114;
        public const int REMOVE_LONGPRESS_EVENT = 6115;
        public const int JumpToMap = 6116;
        public const int EEvent_BuyFashion = 6117;
        public const int EEvent_BlueDiamond_Update = 6118;
        public const int UPDATE_OPEN_SKILL_NODE = 6120;
        public const int Common_Timer = 6121;
        public const int eGameEvent_Show_PushNotice = 6122;
        public const int eGameEvent_Show_PushNotice_Fly = 6123;
        public const int QCommon__RefreshDiamondData = 6125;
        public const int Gem_QUpdateGemQuickCompose_Timer = 6126;
        public const int SELECTLEVEL_LOAD_CHAPTER_FINISH = 6127;
        public const int SELECTLEVEL_REFRESH_STAR_REWARD = 6128;
        public const int SELECTLEVEL_REFRESH_CHALLENGE_COUNT = 6129;
        public const int EVENT_PET_SPIRIT_UPDATE = 6130;
        public const int ANSWER_QUESTION_UPDATE = 6134;
        public const int ACTIVITYSUMMARY_EXP_UPDATE = 6135;
        public const int ACTIVITY2_EVENTLIST_RESPONE = 6136;
        public const int ACTIVITY2_EVENTLIST_PUSH = 6137;
        public const int UPDATE_LIMITEDTIME_ACTIVITY_LIST = 6138;
        /// <summary>
        /// Resolves to 4207 through EVENT_SET_AUTO_GAIN_EXP_PARAM.
        /// </summary>
        public const int FALLEN_WELFARE_DROP_INFO = EVENT_SET_AUTO_GAIN_EXP_PARAM;
        public const int PLAY_NOTICE = 6141;
        public const int BROADCAST_UI_NEW_MSG = 6142;
        public const int PURCHASEWINDOWSUPDATA = 6143;
        public const int GMACTIONDATAUPDATA = 6144;
        public const int PURCHASE_GIFT_BAG_MONEY_UPDATE = 6146;
        public const int EEvent_CuiLianResultClose = 6147;
        public const int UpdateVIPNewRemind = 6148;
        public const int InitUICharge = 6149;
        public const int UpdateChargeCount = 6150;
        public const int UpdateFavorableActivityRemind = 6151;
        /// <summary>
        /// Resolves to 3505 through EVENT_UI_FIRST_PURCHASE_REWARD_RESPONSE.
        /// </summary>
        public const int UpdateFirstPurchaseNewRemind = EVENT_UI_FIRST_PURCHASE_REWARD_RESPONSE;
        public const int DiamondCountChange = 6153;
        public const int ShowClaimReward = 6154;
        public const int SecretShop_InitSecretShop = 6155;
        public const int UpdatePlayerMoney = 6157;
        public const int LimitTimeDiamondFreeStateChanged = 6158;
        /// <summary>
        /// Third name for 1615, referring to EVENT_MAP_EXPLORATION_START directly rather than
        /// through EVENT_START_EXPLORATION.
        /// </summary>
        public const int eEvent_MapExploreStart = EVENT_MAP_EXPLORATION_START;
        public const int EGE_RECHARGE_SUCCEEDED = 6160;
        public const int EGE_BUY_VIP_SUCCESS = 6161;
        public const int UpdateIconData = 6162;
        public const int UpdateGemToMake = EVENT_UI_UPDATE_GEM_QUICKCOMPOSE;
        /// <summary>
        /// FORMATION_PETINFORM is declared much further down, at 6466. Constants may refer to one
        /// declared later in the same class, so this line resolves to 6466, and the next one to
        /// FORMATION_RELEASE's 6467.
        /// </summary>
        public const int EGameEvent_RefreshFormationInfo = FORMATION_PETINFORM;
        public const int EGameEvent_PetReleaseDone = FORMATION_RELEASE;
        /// <summary>
        /// These two resolve to 2234 and 2232, the drag and select codes of the 22xx formation run.
        /// </summary>
        public const int EGameEvent_PetDrag = EVENT_UI_FORMATION_DRAG_PET;
        public const int EGameEvent_OnSelectFormation = EVENT_UI_FORMATION_SELECT_PET;
        public const int eGameEvent_ShowReportUI = 6168;
        public const int ADVANCEDPVP_INFO_CHANGED = 6169;
        public const int UPDATE_ADVANCED_PVP_TOTAL_SCORE = 6170;
        public const int ADVANCEDPVP_WINNERS_CHANGED = 6173;
        public const int UPDATE_ADVANCED_PVP_WINNERS_INFO = 6174;
        public const int CANCEL_JOIN_COMBAT = 6175;
        public const int ADVANCEDPVP_COMPLETETASK = 6176;
        public const int SHOW_PROMOTION_EFFECT = 6177;
        public const int UPDATE_ADVANCED_PVP_REFRESH_RANK = 6179;
        public const int REFRESH_PRIVATE_COUNT = 6180;
        public const int EventID_PlayerInfoData_Recharge = 6182;
        public const int EventID_VipRewardResopnse = 6183;
        /// <summary>
        /// RechargeBonusActivityDataReady (3507) and the names that follow alias codes in the 35xx
        /// and 40xx runs. Each takes its value from the named constant, not from a literal.
        /// </summary>
        public const int RechargeBonusActivityDataReady = EVENT_UI_GET_OPEN_RECHARGE_ACTIVITIES;
        public const int RechargeBonusRecvReward = EVENT_UI_RECHARGE_CLAIM_REWARD;
        public const int EventID_ViewRedPointUpdate = EVENT_UI_UPDATE_TAB_REDMINE;
        public const int UpdateRuleView = EVENT_UI_GET_RECHARGE_ACTIVITY_INFO;
        public const int VerifyActivity = EVENT_UI_RECHARGEBONUS_VERIFY_ACTIVITY;
        public const int ConsumeListRankingData = EVENT_UI_RECHARGEBONUS_SHOW_RANK_LIST;
        public const int FriendListUpdate_TotalUpdate = 6193;
        public const int FriendList_ContractSingleUpdate = 6194;
        public const int FriendRelationModified = 6197;
        public const int FriendList_BlackSingleUpdate = 6201;
        public const int FriendListUpdate_ItemPosUpdate = 6202;
        public const int QRefreshSceneFrdPlayerHud = 6205;
        /// <summary>
        /// Defined from InitUICharge (6149), which is itself a literal in this block. VIP_INFO_RESP
        /// also uses InitUICharge, so three names resolve to 6149.
        /// </summary>
        public const int UPDATE_VIP_LEVEL = InitUICharge;
        public const int ActionEvent_FadeAnimationPlay = 6208;
        public const int ActionEvent_PlayFx = 6209;
        public const int ActionEvent_PlayAnimationSound_ForCommon = 6210;
        public const int OPEN_RANDOM_PLAYER_INFO = 6211;
        public const int OPEN_RACE_TRADING_DETAIL = 6212;
        public const int CloseAllUIPersonalZone = 6213;
        public const int ID_ON_MARKET_MYTRADE_INFO = 6214;
        /// <summary>
        /// Resolves to 2289 through EVENT_UI_TRADE_UPDATE_SALABLE_LIST.
        /// </summary>
        public const int ID_ON_MARKET_SELL_TRADE_RESPONSE = EVENT_UI_TRADE_UPDATE_SALABLE_LIST;
        public const int World_PlayMovie = 6225;
        /// <summary>
        /// The tutorial battle's names (QFirstCombat) for the first-combat events the fight handles.
        /// </summary>
        public const int EVENT_ROUND_END_END = EVENT_FIRST_COMBAT_ROUND_END;
        public const int EVENT_DIALOG_REMOVE = EVENT_FIRST_COMBAT_REMOVE_DIALOG;
        public const int CONTINUE_COMBAT = EVENT_FIRST_COMBAT_CONTINUE_COMBAT;
        /// <summary>
        /// Among the tutorial battle aliases, ON_UI_TIMER (6231) and USER_SELECT_SKILL (6236) are
        /// the two names with their own literals. The rest resolve to 27xx codes.
        /// </summary>
        public const int ON_UI_TIMER = 6231;
        public const int EVENT_ROUND_START_END = EVENT_FIRST_COMBAT_ROUND_START;
        public const int EVENT_DIALOG_ADD = EVENT_FIRST_COMBAT_CREATE_DIALOG;
        public const int ON_OPEN_SKILL_EDIT_UI = EVENT_FIRST_COMBAT_SHOW_SKILL_ICON;
        public const int USER_CHANGE_COMBAT_WAVE_DATA = EVENT_FIRST_COMBAT_CHANGE_WAVE;
        public const int USER_SELECT_SKILL = 6236;
        public const int USER_SELECT_TARGET = EVENT_FIRST_COMBAT_SELECT_TARGET;
        public const int eGameEvent_ConfirmTouch = 6238;
        public const int REAL_PVP_IN_MATCH_CHANGED = 6239;
        public const int REAL_PVP_INFO_CHANGED = 6240;
        public const int REAL_PVP_LEFT_MATCH_COUNT_CHANGED = 6241;
        public const int UpdateCountdown = 6243;
        public const int EGE_TIPS_REMIND = 6244;
        public const int EGE_REWARD_CLAIMED = 6245;
        public const int EGT_SEVENGOALINFOGET = 6246;
        public const int EGT_SEVENGOAL_COMMIT = 6247;
        public const int EGE_SEVENGOAL_COMMIT = 6248;
        /// <summary>
        /// These two resolve to 4001 and 4002, adding further names to the recharge codes.
        /// </summary>
        public const int EGE_RECHARGE_BONUS_VERIFIED = EVENT_UI_RECHARGEBONUS_VERIFY_ACTIVITY;
        public const int EGE_SHOW_RECHARGE_BONUS_RANK_LIST = EVENT_UI_RECHARGEBONUS_SHOW_RANK_LIST;
        public const int UI_UPDATE_SYSTEM_TIME = 6251;
        public const int UI_HIDE_SPECIAL_PROLOGUE = 6252;
        public const int FIGHT_EVENT_READY_TO_FIGHT = 6253;
        public const int FIGHT_ACTOR_INIT = 6254;
        public const int EventID_FightRoundScript_StartSelectSkill = 6257;
        public const int FIGHT_EVENT_EMIT_SKILL = 6258;
        public const int FIGHT_ACTOR_ANGER_UPDATE = 6262;
        public const int FIGHT_EVENT_BUFF_STATE_UPDATE = 6263;
        public const int FIGHT_EVENT_BEAST = 6265;
        public const int CS_PUSH_SKILL = 6266;
        public const int FIGHT_EVENT_BATTLEOVER = 6267;
        public const int QFIGHT_UPDATE_STAGE_INDEX = 6268;
        public const int FIGHT_EVENT_HIDE_CONTROLLER_GUIDE = 6270;
        public const int FIGHT_EVENT_INIT_SKILL_STATE = 6272;
        public const int UI_UPDATE_SYSTEMINFO = 6273;
        public const int SHOW_READY_COUNTDOWN = 6274;
        public const int NOTICE_CHAT_PRIVATE_ALL_REFRESH = 6275;
        public const int UI_DESTROY_GAMEOBJECT = 6276;
        public const int FIGHT_EVENT_NOTIFY_BEAST_DESC = 6277;
        public const int FIGHT_EVENT_DO_ENERGY = 6278;
        public const int Recharge_EnterWearweapon = 6279;
        public const int GUILD_INNER_ADD_REMIND = 6280;
        public const int GAME_FIGHT_OPEN_RESPONSE = 6281;
        public const int GAME_FIGHT_OPEN_PUSH = 6282;
        public const int ScrollText = 6283;
        public const int Battery_Refresh = 6287;
        public const int TouristChange = 6288;
        public const int PurchaseGiftBag_Success = 6289;
        public const int Main_Frame = 6290;
        public const int BattleWindow_Btn = 6291;
        public const int Share_ShowLogo = 6293;
        public const int NoticeServerShareSucess = 6294;
        public const int Param_CombatDialog = 6295;
        public const int ON_ENTER_MAPLOADED_MARRY_CUTSCENE = 6297;
        /// <summary>
        /// Resolves to 2902 through EVENT_UI_REFRESH_COMBAT_EFFECTIVENESS.
        /// </summary>
        public const int UI_EVENT_SUM_POWER_CHANGE = EVENT_UI_REFRESH_COMBAT_EFFECTIVENESS;
        public const int ON_CLIENT_COMBAT_END_ERROR = 6299;
        public const int TIMER_ON_CHANGE_SHOW_DIAMOND_TYPE = 6300;
        public const int MARRY_NOTICE_TO_PLAYER = 6301;
        public const int GET_WEDDING_INFO_END = 6302;
        public const int ON_RECEIVE_BUY_BACK_RESPONSE = 6303;
        public const int ON_RECEIVE_CLAIM_BACK_SCORE_REWARD_RESPONSE = 6304;
        public const int UPDATEUISTATE = 6305;
        public const int REQUEST_ACTIVITY_CHECK_HEARTBEAT = 6306;
        public const int GuildBattle_UpdateRanking = 6307;
        public const int Result_HunterCloseResult = 6309;
        public const int Friend_AddOne = 6310;
        public const int AvatarJump_StopTestJump = 6312;
        public const int GFXQUALITY_CHANGE = 6313;
        public const int ECM_HeartBeat = 6316;
        public const int ECM_JadeResult = 6317;
        public const int REFRESH_PLAYER_INFO = 6318;
        public const int UI_GetLadderRivalListResponse = 6319;
        public const int UI_Get_Ladder_Log = 6321;
        public const int PATROLNPCDIALOG = 6322;
        public const int PATROLNPCDIALOGCOMPLETE = 6323;
        public const int PATROLNPCMOVEEND = 6324;
        public const int OnRefreshImageFixedArea = 6325;
        public const int QFIGHT_REFRESH_BOSS_INFO = 6329;
        public const int QFIGHT_REFRESH_LEADING = 6330;
        public const int QFIGHT_CHANGE_OBJECT = 6331;
        public const int QFIGHT_EXCUTE_EMO = 6332;
        public const int QFIGHT_BOSS_SPECIAL_IDLE = 6333;
        public const int QFIGHT_REFRESH_BUFF = 6334;
        public const int QFIGHT_PLAY_FX = 6335;
        public const int FadeAnimation = 6336;
        public const int OPEN_BATTLE_COMBAT_UI = 6337;
        public const int START_SKILL = 6338;
        public const int START_NEXT_WAVE_COMBAT = 6342;
        public const int DISABLE_GESTURE = 6343;
        public const int BATTLE_OVER = 6347;
        public const int TEST_COMBAT_ON_FINISHED = 6349;
        public const int BATTLE_SPECIAL_SCENE_END = 6352;
        public const int COMBAT_PLAY_HP_CHANGED_SFX = 6354;
        public const int BATTLE_COMBAT_SPAWN_BEAST = 6355;
        public const int UI_BATTLE_BEAST_POWER_CHANGED = 6356;
        public const int SHOW_BATTLE_UI = 6357;
        public const int GAME_START_COMBAT = 6358;
        public const int SELECT_MAIN_TARGET = 6359;
        public const int UPDATE_SKILL_CD = 6360;
        public const int TIMER_EVENT_COUNT_DOWN = 6361;
        public const int ETERNAL_TOWER_NEXT_BATTLE = 6370;
        public const int REAL_PVP_MATCH_CANCELED = 6371;
        public const int REAL_PVP_STATE_CHANGED = 6372;
        public const int NOTICE_SHOW_TIP = 6373;
        public const int UPDATE_SELECT_PET = 6374;
        public const int CHANGE_MONEY_TYPE = 6375;
        public const int UPDATE_SELECT_DEPOSIT_OR_UN_DEPOSIT_PET = 6376;
        public const int PET_TARGET_TIMER = 6378;
        public const int UPDATE_SKILLBOOK_XP_LIST = 6379;
        public const int SET_PET_PROTECT_LOCK = 6381;
        public const int COMPOSE_PET_SUCCESS = 6382;
        public const int EVOLVE_PET_SUCCESS = 6383;
        public const int DECOMPOSE_PET_SPIRIT_SUCCESS = 6384;
        public const int LEVELUP_QUALIFICATION_SUCCESS = 6385;
        public const int OPEN_EQUIP_SUCCESS_TIPS = 6387;
        public const int NEW_INFO = 6389;
        public const int UPDATE_SEVENGOAL_FOR_SERVER_PUSH = 6390;
        public const int CLAIM_PET_TARGET_REWARD_FINISHED = 6391;
        public const int GET_ADDITEMTIPS_EVENT = 6392;
        public const int FUNCSHOW_CHANGED = 6393;
        public const int ADVANCEDPVP_RANK_CHANGED = EVENT_UI_UPDATE_ADVANCED_RANK_INFO;
        /// <summary>
        /// ADVANCEDPVP_ENTER_FIGHTING_UI resolves to SHOW_PROMOTION_EFFECT, 6177, a code in this
        /// same block rather than one of the 36xx codes.
        /// </summary>
        public const int ADVANCEDPVP_ENTER_FIGHTING_UI = SHOW_PROMOTION_EFFECT;
        public const int ADVANCEDPVP_JOIN_COMBAT_CHANGED = 6396;
        public const int ADVANCEDPVP_MALL_SCORE_CHANGED = EVENT_UI_UPDATE_BUY_CREDIT_ITEM;
        public const int ADVANCEDPVP_COLSEUI = 6398;
        public const int SYSTEM_NOTIFICATION = 6399;
        /// <summary>
        /// Resolves to 6174 through UPDATE_ADVANCED_PVP_WINNERS_INFO. ADVANCEDPVP_STATUE_CHANGED on
        /// the next line resolves to 3615.
        /// </summary>
        public const int ADVANCEDPVP_SEASON_OVER = UPDATE_ADVANCED_PVP_WINNERS_INFO;
        public const int ADVANCEDPVP_STATUE_CHANGED = EVENT_UI_UPDATE_ADWANCED_OPEN_INFO;
        public const int ADVANCEDPVP_MATCH_CHANGED = 6402;
        public const int TimerEvent_CacheTeamRequest = 6403;
        public const int GET_QUICK_TEAM_INTITATION_LIST = 6404;
        public const int GET_QUICK_TEAM_APPLICATION_LIST = 6405;
        public const int UI_EVENT_QUITCK_MATCH_TEAM = 6406;
        public const int UI_EVENT_QUITCK_MATCH_TEAM_SUCCESS = 6407;
        public const int JOIN_TEAM = 6408;
        public const int TEAM_JOINED = 6409;
        public const int TEAMING_GUARDIAN = 6410;
        /// <summary>
        /// Resolves to 1801 through EVENT_TEAM_UPDATE_MY_TEAM.
        /// </summary>
        public const int UpdateTeamInfo = EVENT_TEAM_UPDATE_MY_TEAM;
        public const int TEAM_CACHED_REQUEST_UPDATE = 6413;
        public const int TEAM_CACHED_REQUEST_UPDATE_TIP = 6414;
        public const int OWN_TEAMTAG_CHANGED = 6415;
        /// <summary>
        /// The _G names mix aliases to 14xx task codes, such as 1409 here and 1401 below, with
        /// their own literals at 6418, 6419 and 6424.
        /// </summary>
        public const int OPTION_DIALOG_FINISH_G = EVENT_TASK_SELECT_RESULT;
        public const int TASK_DIRECT_CONTINUE_G = EVENT_TASK_CONTINUE_CURRENT_STEP;
        public const int TASK_COUNT_UI_G = 6418;
        public const int TASK_COUNT_PROGRESS_UPDATE_PUSH_DATA_G = 6419;
        public const int QUENCH_SOUND_G = 6424;
        public const int UPDATE_PROGRESS_COUNT_TASK_G = EVENT_TASK_TIPS_UPDATE_INFO;
        public const int OPTION_DIALOG_SELECT_G = EVENT_TASK_DIALOG_SELECTION;
        public const int FUNCTION_UNLOCK_G = EVENT_UI_NEW_FUNCTION_UNLOCK_UPDATE;
        /// <summary>
        /// MapScene_OnRequestHuntNavigation is declared further down, so this name resolves to 6649
        /// through a forward reference. Renumbering that constant moves this one with it.
        /// </summary>
        public const int HUNTING_ASSIST_G = MapScene_OnRequestHuntNavigation;
        public const int QEvent_Timer_Second = 6430;
        public const int QEvent_ExitMap_RareMonster = 6431;
        public const int QEvent_NoticePush = 6432;
        public const int QEvent_SetResultTimes = 6433;
        public const int BEAST_TONGLING_ING = 6434;
        public const int UPDATE_BEAST_TONGLING = 6435;
        public const int UI_BEAST_TONGLING_UPDATE_LEVEL = 6436;
        public const int BEAST_TONGLING_REFRESH_STONE = 6438;
        public const int SceneChanged_Complete = 6442;
        public const int Timer_OneTimesOneMs = 6443;
        public const int UPDATE_TALENT_TYPE = 6444;
        public const int UPGRADE_SKILL_SUCCEEDBTN = 6445;
        public const int UPGRADE_SKILL_SUCCEEDULIST = 6446;
        /// <summary>
        /// Resolves to 2209. PlayerChangePet below resolves to 1338.
        /// </summary>
        public const int UPDATE_HAS_SKILL_TO_UPGRADE = EVENT_UI_SKILL_REMIND;
        public const int PlayerUpdateData = 6448;
        public const int PlayerChangePet = EVENT_LOGIC_PLAYER_CHANGE_AUXILIARY_PET;
        public const int Refresh_Remind = 6454;
        public const int Timer_EuipEquipment = 6455;
        public const int Timer_PlayIdleAct = 6456;
        public const int Timer_Title_ShowNewTitle = 6457;
        public const int OnPetFrontOpen = 6459;
        public const int UPDATE_COMBAT_EFFECT = 6460;
        public const int Pet_Lock = 6462;
        public const int Pokedex_OpenById = 6463;
        /// <summary>
        /// FORMATION_PETINFORM and FORMATION_RELEASE are the targets of
        /// EGameEvent_RefreshFormationInfo and EGameEvent_PetReleaseDone declared higher up.
        /// Changing 6466 or 6467 here changes those names too.
        /// </summary>
        public const int FORMATION_PETINFORM = 6466;
        public const int FORMATION_RELEASE = 6467;
        public const int NewChapterOpen = 6468;
        public const int OnSceneShowSkillEffect = 6469;
        public const int OnBuildEffect = 6470;
        public const int QACTIVITY_CONTENT_UPDATE = 6471;
        public const int TEAM_INVITE_ACTIVITY = 6472;
        public const int TEAM_INVITE_CANCEL = 6473;
        public const int SET_PET_LIST_FILTER = 6475;
        public const int SET_POKEDEX_PET_ID = 6476;
        public const int RESPONSE_PET_SELECTED = 6477;
        public const int SYNC_PET_COUNT_TO_CARD = 6478;
        public const int PHYSICAL_POWER = 6479;
        /// <summary>
        /// This line and the ones that follow alias codes of the 13xx and 31xx runs: 3111, 1340,
        /// 1311, 1338 and 1339.
        /// </summary>
        public const int HavePlayerData = EVENT_UI_UPDATE_PLAYER_INFO_DATA;
        public const int GetOtherPlayerInfo_InRank = 6481;
        public const int PlayObtainMount = EVENT_LOGIC_PLAYER_CHANGE_MOUNT;
        public const int BagItemInventory = EVENT_LOGIC_PLAYER_CHANGE_CLOTHES;
        public const int PlayObtainPet = EVENT_LOGIC_PLAYER_CHANGE_AUXILIARY_PET;
        public const int PlayObtainWing = EVENT_LOGIC_PLAYER_CHANGE_WING;
        /// <summary>
        /// Resolves to 6117 through EEvent_BuyFashion, a literal in this block, not to
        /// EVENT_LOGIC_BUY_FASHION_SUCCEED (1327).
        /// </summary>
        public const int GetNewFashionItem = EEvent_BuyFashion;
        public const int GetNewPlayerLevel = 6488;
        public const int SHARE_SUCCESS_TIP = 6489;
        public const int RefreshShareBtn = 6490;
        public const int GetShareRewardSuccess = 6491;
        public const int TITLE_COMBAT_UPDATE = 6493;
        /// <summary>
        /// Resolves to 3001 through EVENT_PUSH_ADD_EVENT.
        /// </summary>
        public const int CachedEvent = EVENT_PUSH_ADD_EVENT;
        public const int SHOW_GET_NEW_TITLE = 6495;
        public const int ON_WAIT_CRIT_DISPLAY_FINISH = 6498;
        public const int PET_EVOLVELIST_CHANGED = 6499;
        public const int PET_COMPOSELIST = 6500;
        public const int UPDATE_MANOR_PET_COUNT = 6501;
        public const int UPDATE_PET_COMBB = 6503;
        public const int PET_DEPOSIT_RESTORED_SUCCESS = 6504;
        public const int PET_NOTICE_LIST_UPDATE = 6505;
        public const int UPDATE_PET_PROTECT_LIST = 6506;
        public const int UI_PETDEPOSIT_UPDATE = 6509;
        public const int UI_PETINFOTIPS_UPDATE = EVENT_PET_UPDATE_INFO;
        /// <summary>
        /// Resolves to 6021 through EVENT_CLAIM_OFFLINE_EXPLORATION_REWARD.
        /// </summary>
        public const int eEvent_RewardClaimed = EVENT_CLAIM_OFFLINE_EXPLORATION_REWARD;
        public const int eTimerEvent_PlayEndlessStaticSE = 6514;
        public const int HideUIForReconn = 6515;
        public const int DisconnectForFatal = 6516;
        public const int TickSecond = 6517;
        public const int WorldBoss_WillOpen = 6518;
        public const int AntiDuplicatePlayerEnterShengdan = 6519;
        public const int Top_Notice = 6520;
        public const int Banner_Broadcast = 6521;
        public const int QMaliData_RequestMailInfo = 6522;
        public const int QMail_Destory = 6523;
        public const int QMail_MailRemindMethod = 6526;
        public const int EEvent_WorldBossFindingPath = 6531;
        public const int EEvent_WorldBossPreRankList = 6532;
        public const int EEvent_MapFindingPath = 6533;
        public const int EEvent_WorldBossCutDown = 6534;
        public const int EEvent_TickWorldBossCountDown = 6535;
        public const int EEvent_WorldBossDataDestroy = 6536;
        public const int EEvent_OpenMessageTips = 6537;
        public const int EEvent_RefreshWorldBossCutDown = 6538;
        public const int EEvent_OpenWorldBoss = 6539;
        public const int EEvent_StartEnterWorldBoss = 6540;
        public const int EEvent_StartWorldBossCountDown = 6541;
        public const int SHOP_OPENEGG_ANIM_SHOW = 6543;
        public const int SHOP_OPENEGG_PETSHOW = 6544;
        public const int SHOP_OPENEGG_FREE_OK = 6546;
        public const int SHOP_RECHARGE = 6547;
        public const int OPTIMIZED_VIP_REFRESH_SHOW = 6548;
        /// <summary>
        /// These two resolve to 4003 and 4001, so each of those codes gains a further name here.
        /// </summary>
        public const int RechargeActivityClaimReward = EVENT_UI_RECHARGE_CLAIM_REWARD;
        public const int ActivityVerified = EVENT_UI_RECHARGEBONUS_VERIFY_ACTIVITY;
        public const int UPDATE_RAB_PACKET_LIST = 6552;
        public const int eEvent_Beast_Update_Mood = 6554;
        public const int COMPOSE_PET_RESPONSE = 6556;
        public const int OPEN_PET_COMPOSE_INFO_TIPS = 6558;
        public const int OnMsgPlayerChangePush = EVENT_UI_PLAYER_DATA_CHANGE;
        public const int OnDataChangedPush = 6560;
        public const int OnResetDailyDataChange = 6561;
        public const int Event_Resource_NewApp = 6562;
        public const int EVENT_REQUEST_PET_UPGRADE_LIST = 6563;
        public const int EVENT_UPDATE_PET_INFO_TIP = 6564;
        public const int SendHundReq = 6567;
        public const int ClearNomalData = 6568;
        public const int HUNT_UI_TIME = 6569;
        public const int UpdategTeamGuardianState = 6570;
        /// <summary>
        /// Resolves to 6410 through TEAMING_GUARDIAN.
        /// </summary>
        public const int RequestOperateTeamGuardian = TEAMING_GUARDIAN;
        public const int ECTaskType_TaskPack = EVENT_TASK_REWARD;
        public const int ECTaskType_OpenTaskBt = EVENT_TASK_CONTINUE_CURRENT_STEP;
        /// <summary>
        /// The four SKILL_ aliases map to this block's own literals: SKILL_CHANGE to 6444,
        /// SKILL_LEVELUP to 6446, SKILL_ACTIVE to 6445 and SKILL_UPGRADE_COUNT to 6120.
        /// </summary>
        public const int SKILL_CHANGE = UPDATE_TALENT_TYPE;
        public const int SKILL_LEVELUP = UPGRADE_SKILL_SUCCEEDULIST;
        public const int SKILL_ACTIVE = UPGRADE_SKILL_SUCCEEDBTN;
        public const int SKILL_UPGRADE_COUNT = UPDATE_OPEN_SKILL_NODE;
        public const int SKILL_BAG_DATA_UPDATE = 6579;
        public const int QEVENT_GUILD_TASK_INFO_UPDATE = 6581;
        /// <summary>
        /// Three names resolve to 6477: RESPONSE_PET_SELECTED, this one and
        /// eEvent_Pet_Select_Cost_Pet.
        /// </summary>
        public const int QEVENT_CHOOSE_PET_FROM_LIST = RESPONSE_PET_SELECTED;
        public const int QEVENT_GUILD_BOX_INFO_UPDATE = 6583;
        public const int QEVENT_COMPLETE_TASK = 6584;
        public const int QEVENT_COMMON_DESSTROY_FX_BY_UIOBJECT = 6585;
        public const int QRealPVPChangePetSuccess = EVENT_REAL_PVP_UPDATE_PET;
        public const int CHARACTERINFO_BUYDIAMOND_SUCCESS = 6587;
        public const int CARVE_GEM_RESULT = 6588;
        public const int PLAYERUI_SETTINGS_DEFER = 6589;
        public const int EventID_Player_ExitCutscene = 6593;
        public const int EventID_Text_Color = 6597;
        public const int EventID_Fight_PassiveSkillBuff = 6599;
        public const int EventID_Fight_RequestEndRound = 6600;
        public const int EventID_Fight_RequestEndRoundWithDelay = 6601;
        public const int EventID_Fight_EndRoundResponse = 6602;
        public const int EventID_FightCast_UseSkill = 6603;
        public const int EventID_ASRustyCastle_InitHPUIData = 6605;
        public const int EventID_ObserverBattle_UpdateLoadingView = 6607;
        public const int EventID_BUFF_WaitClean = 6609;
        public const int UI_EVENT_UPDATE_GUILDINFO = 6611;
        public const int UI_UPDATE_GUILD_TASK = 6612;
        public const int ClientEvent_YouAreGuildStatus = 6613;
        public const int ClientEvent_InfoUINavigateTask = EVENT_TASK_NAVIGATE;
        public const int MailLoad_OK = 6616;
        public const int On_MailDataUpdated_ReadMailList = 6619;
        public const int On_MailDataUpdated_UnreadMailInfo = EVENT_UI_MAIL_UPDATE_COUNT;
        public const int On_MailDataUpdated_MailList = 6621;
        public const int WORLDBOSS_PRESTART = 6622;
        public const int WORLDBOSS_GETRANKINFO = 6625;
        public const int TRADE_MARKET_DisplayMarketList = 6627;
        public const int RefreshAuction = 6629;
        public const int QEvent_EternalTowerInfoChange = 6631;
        public const int Custom_Guild_Task_Limit_Count_Change = 6632;
        /// <summary>
        /// These two resolve to 6319 and 6321 through UI_GetLadderRivalListResponse and
        /// UI_Get_Ladder_Log.
        /// </summary>
        public const int QPVPLadderArenaRivalListUpdate = UI_GetLadderRivalListResponse;
        public const int QPVPLadderArenaPkLogUpdate = UI_Get_Ladder_Log;
        public const int QPVPLadderArenaPKResponseReceived = EVENT_UI_PVP_LADDER_PK_RESPONSE;
        public const int TEAM_INFO_RECEIVED = 6637;
        public const int TEAM_INVITE_REPLY = 6638;
        public const int ID_TIMER_CHANGEPROFILE_SPECIAL_POS0 = 6645;
        public const int ID_TIMER_CHANGEPROFILE_SPECIAL_POS1 = 6646;
        public const int ID_TIMER_CLCIKSKILLUI = 6647;
        /// <summary>
        /// HUNTING_ASSIST_G, declared higher up, takes this value, so 6649 has two names.
        /// </summary>
        public const int MapScene_OnRequestHuntNavigation = 6649;
        public const int UIEvent_SelectOption = EVENT_HUNT_SELECT_RESULT;
        public const int MapScene_NavigateHunt = 6651;
        public const int UIEvent_ChangeHuntTaskInfoState = EVENT_HUNT_UPDATE_INFO;
        public const int UIEvent_UpdateMainTaskUI = EVENT_MAP_UPDATE_HUNT_STATUS;
        public const int UIEvent_ChangeMainTaskInfoState = 6654;
        public const int BEAST_DATA_UPDATE = 6655;
        public const int BEAST_SOUL_UPDATE = 6656;
        public const int BEAST_HARDNESS_LEVELUP = 6657;
        public const int BEAST_UNLOCK = 6658;
        public const int BEAST_CHANGE_FRONT = 6659;
        public const int Login_ShowWaiting = 6660;
        public const int PlaySceneEndBGM = 6661;
        public const int ID_Voice_Action_Timeout = 6662;
        /// <summary>
        /// The four seven-goal aliases cross over: NotifySevenGoal is 6248 (EGE_SEVENGOAL_COMMIT),
        /// TaskUpdate is 6247 (EGT_SEVENGOAL_COMMIT), SevenGoalUpdate is 6246 and
        /// ClaimSevenTargetReward is 6245. The two COMMIT targets differ in one letter and in
        /// value.
        /// </summary>
        public const int NotifySevenGoal = EGE_SEVENGOAL_COMMIT;
        public const int TaskUpdate = EGT_SEVENGOAL_COMMIT;
        public const int SevenGoalUpdate = EGT_SEVENGOALINFOGET;
        public const int ClaimSevenTargetReward = EGE_REWARD_CLAIMED;
        public const int UI_EVENT_GUILD_TASK_CHANGED = 6667;
        public const int UI_EVENT_EXIT_GUILD = 6669;
        public const int UI_EVENT_GET_GUILD_INFO = 6670;
        public const int UI_UPDATE_GUILD_MAIN = 6671;
        public const int UPDATE_ROLE_GUILD_INFO = 6672;
        public const int GUILD_RENAME_UPDATE = 6673;
        public const int UI_UPDATE_GUILD_TAB = 6674;
        public const int AUTOGAINEXP_UPDATE8 = 6675;
        public const int UI_FALLEN_CAMPFIRE_UPDATE = 6676;
        public const int UI_GUILD_SHOW_RED_INFO = 6677;
        public const int UI_REFRESH_GUILD_LIST = 6678;
        public const int REFRESH_LOOP_REWARD_STATUS = 6679;
        public const int EQUIPMENTDATA_UPDATEPLAYERINFOPANEL = 6681;
        public const int BAG_DATA_RSP = 6682;
        public const int SEARCHTARGET_UPDATE_RESULT = 6683;
        public const int EVENT_REMIND_CHANGE = 6684;
        public const int eEvent_Pet_Update_PromotionInfo = 6685;
        /// <summary>
        /// Third name for 6477, via RESPONSE_PET_SELECTED.
        /// </summary>
        public const int eEvent_Pet_Select_Cost_Pet = RESPONSE_PET_SELECTED;
        public const int eEvent_BagItemData_Update = 6688;
        public const int eEvent_Pet_PromotionSuccess_Effect = 6689;
        public const int Beast_Dialog = 6691;
        public const int Beast_ChangeBeastShaderWhenUnlock = 6694;
        public const int LaunchCombatActivity = 6695;
        public const int LevelingActivityRewardClaimed = EVENT_UI_CLAIM_LEVELING_REWARD;
        public const int LevelingActivityAllRewardClaimed = 6697;
        /// <summary>
        /// The team activity aliases here and below resolve to 6637, 6472, 6638, 6471 and 6473.
        /// 6701 on NewTeamCombatAgentRequest is the only literal among them.
        /// </summary>
        public const int SetTeamCondition = TEAM_INFO_RECEIVED;
        public const int ActivitySentForTeam = TEAM_INVITE_ACTIVITY;
        public const int ChallengeReplyPush = TEAM_INVITE_REPLY;
        public const int NewTeamCombatAgentRequest = 6701;
        public const int UpdateActivityRecord = QACTIVITY_CONTENT_UPDATE;
        public const int CancelCombatActivity = TEAM_INVITE_CANCEL;
        public const int UiOpenFinish = 6704;
        /// <summary>
        /// VIP_INFO_RESP resolves to 6149 through InitUICharge, and VIP_CLAIM_RESPONSE resolves to
        /// 6154 through ShowClaimReward.
        /// </summary>
        public const int VIP_INFO_RESP = InitUICharge;
        public const int VIP_CLAIM_RESPONSE = ShowClaimReward;
        public const int BAG_INFO_UPDATE = 6709;
        /// <summary>
        /// Resolves to 2266 through EVENT_UI_EQUIPMENT_CUILIAN_SUCCESS.
        /// </summary>
        public const int EQUIPMENT_UPGRADE = EVENT_UI_EQUIPMENT_CUILIAN_SUCCESS;
        public const int REFRESH_EQUIPMENT_MAIN = 6718;
        public const int eEvent_OnGetServerOpenActivity = 6719;
        public const int eEvent_OnPushServerOpenActivityOpen = 6720;
        public const int eEvent_OnTimeChaneNpc = 6721;
        public const int eEvent_LoginLevelUp = 6722;
        /// <summary>
        /// Resolves to 1335 through EVENT_UPDATE_REFRESH_BTN.
        /// </summary>
        public const int eEvent_CheckChristActivityIconActive = EVENT_UPDATE_REFRESH_BTN;
        public const int ETimerAction_commonTipsAutoRemove = 6724;
        public const int ReceiveGetServerTime_Msg = 6725;
        public const int RefreshDailyTask = 6726;
        /// <summary>
        /// Resolves to 3119 through EVENT_UI_UPDATE_DAILY_TASK_ITEM.
        /// </summary>
        public const int GetDailyTaskPrize = EVENT_UI_UPDATE_DAILY_TASK_ITEM;
        /// <summary>
        /// 6728 is the highest literal in the 6xxx block. A new code placed above it would start at
        /// 6729, which leaves 271 numbers up to 6999.
        /// </summary>
        public const int AnimPlayFinish_Level = 6728;
    }
}
