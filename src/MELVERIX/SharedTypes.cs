/*
 * Declares the value types and enums shared across the game's code; none of them has behaviour.
 * Some structs pair an enum declared here with its data (QCachedEventParam, QFightGuideParam,
 * QRemindParam), and others group fields that are set together, such as a cached map position or a
 * wing's bone offset. Many enums number their members implicitly, so each unlisted value is the
 * previous one plus one. Several others use explicit numbers or aliases that share a value.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	public struct OpenEggDropItem
	{
		public int frag;

		public PetDto pet;

		public bool isFrag;
	}

	public struct CachedMapState
	{
		/// <summary>
		/// This is false in default(CachedMapState), so a cache that was never filled reads as not
		/// restorable.
		/// </summary>
		public bool canBeRestored;

		public int mapID;

		public Vector3 AgentPos;

		public Quaternion AgentRot;

		public bool isCamFollow;

		public Vector3 sceneCamDirection;

		public float desiredDist;

		public float zoom;
	}

	public struct ChatInputLinkInfo
	{
		public int startIdx;

		public int length;

		/// <summary>
		/// opType is a plain int, not ChatLinkOperationType, so any number fits and nothing checks
		/// it against the enum.
		/// </summary>
		public int opType;

		public object param;
	}

	public enum ChatLinkCmdType
	{
		JoinTeam = 1,
		/// <summary>
		/// InviteTeam follows JoinTeam = 1, so it is 2.
		/// </summary>
		InviteTeam
	}

	public enum ChatLinkOperationType
	{
		Pet,
		PetSpirit,
		Trade,
		Cmd,
		Signet,
		TradeAuction,
		/// <summary>
		/// The implicit run goes Pet 0 through TradeAuction 5, so the explicit Team = 6 and
		/// PresiousTrade = 7 continue it without a gap.
		/// </summary>
		Team = 6,
		PresiousTrade = 7
	}

	/// <summary>
	/// Only Pet (0) and PetSpirit (1) share numbers with ChatLinkOperationType. Market is 2 where
	/// that enum has Trade, and Signet is 3 here but 4 there, so map between the two by name, not
	/// by cast.
	/// </summary>
	public enum ChatShareListObjectDataType
	{
		Pet,
		PetSpirit,
		Market,
		Signet
	}

	public enum CostType
	{
		/// <summary>
		/// Counting from 2 gives Gold 3, BlueDiamond 4, RedDiamond 5 and BlueDiamondWithoutLimit 6,
		/// then PetSoul is 17. Essence through RedDiamond, and PetSoul, hold the same numbers as
		/// the matching CFG_ID_ members of QAttributeType. No member is 0, so default(CostType) has
		/// no name.
		/// </summary>
		Cost_Essence = 2,
		Cost_Gold,
		Cost_BlueDiamond,
		Cost_RedDiamond,
		Cost_BlueDiamondWithoutLimit,
		Cost_PetSoul = 17
	}

	public enum EquipmentItemType
	{
		Equipment,
		/// <summary>
		/// Fashion_Clothes is 1 and Fashion_Weapon is 2 here, the reverse of FashionItemType
		/// (Weapon 1, Clothes 2), so these two enums don't convert by cast.
		/// </summary>
		Fashion_Clothes,
		Fashion_Weapon,
		AuxPet,
		Wing,
		Mount
	}

	public enum EScene
	{
		None = 0,
		/// <summary>
		/// All is -1, which sets every bit in two's complement, so All &amp; X equals X for any
		/// scene bit. Login through Map are single bits (1, 2, 4, 8, 16, 1024, 2048) that can be
		/// or-ed together: Battle | Map = 3072.
		/// </summary>
		All = -1,
		Login = 1,
		ChangeProfile = 2,
		SelectLevel = 4,
		Totem = 8,
		AdvancePVP = 16,
		Battle = 1024,
		Map = 2048,
		MAX_SCENE = 12
	}

	public enum FashionItemType
	{
		Clothes = 2,
		Weapon = 1,
		Wing = 3,
		/// <summary>
		/// Pet follows the explicit Wing = 3, so Pet is 4 and Mount is 5. Declaration order doesn't
		/// set the numbers: Weapon is 1 though it is listed second.
		/// </summary>
		Pet,
		Mount
	}

	/// <summary>
	/// What changed on the role's outfit, as QPlayerInfoUIController.PlayerChangeClothes_Handler takes it: 2 a
	/// fashion (its list is refreshed), 1 equipment (back to the equipment info).
	/// </summary>
	public enum BagItemType
	{
		/// <summary>
		/// The one named member equals PlayerChangeClothesEventType.Fashion (2). The value 1 has no
		/// name here and can only be reached by a cast.
		/// </summary>
		FASHION = 2
	}

	public enum FashionTimeType
	{
		None,
		StartAtCreate,
		StartAtUse,
		EndByTime
	}

	public enum FSMState
	{
		None,
		Idle,
		Run,
		Relax,
		Mount_Relax_Run,
		Fight_Idle,
		Fight_Run,
		Fight_Attack,
		Fight_Hurt,
		Fight_Dead,
		Fight_Skill
	}

	public enum GuardianDifficulty
	{
		NORMAL_MODE,
		HARD_MODE,
		DAEMON_MODE
	}

	public enum HelpJump
	{
		/// <summary>
		/// None is -1, not 0, so default(HelpJump) is 0, which matches no member. An unset value
		/// therefore isn't None; compare against None explicitly.
		/// </summary>
		None = -1,
		Personal_Attribute = 10101,
		Personal_Equipment = 10102,
		Equipment_Streng = 20101,
		Equipment_CuiLian = 20201,
		Crystal_Mosaic = 20401,
		Crystal_Instructions = 30101,
		Crystal_Decomposition = 30201,
		Crystal_Synthetic = 30301,
		Magic_Loop = 40101,
		Trade_Buy = 50101,
		Trade_Sell = 50201,
		Trade_Market = 50301,
		Shop_Shop = 60101,
		Shop_Secret = 60201,
		Shop_Egg = 60301,
		Signet = 260101,
		Chat = 80101,
		Select_Level = 90101,
		GuarDian = 100101,
		Arena = 110101,
		MapExplore = 120101,
		Beast = 130101,
		Beast_Psychic = 130201,
		Beast_Mood = 130301,
		Pet = 140101,
		pet_Growth = 140201,
		Pet_Smelting = 140301,
		Pet_Ghost = 140401,
		Pet_Ghost_UpLevel = 140501,
		Pet_Runes_Manager = 140601,
		Pet_Runes_UpLevel = 140701,
		Pet_Contract = 140801,
		Skill_Equipment = 150101,
		Skill_Understand = 150201,
		Team = 160101,
		Friend = 170101,
		Guild_Members = 180101,
		Guild_Construction = 180201,
		Guild_News = 180301,
		Guild_Donate = 180401,
		Guild_Treasure = 180501,
		Guild_Scienc = 180601,
		Guild_Shop = 180701,
		Bag = 190101,
		Advanced_PVP = 200101,
		Rare_Monster = 210101,
		Pet_SoulExchange = 220101,
		City_Ruins = 230101,
		Virtual_Battle = 240101,
		Pet_Deposit = 250101,
		Equipment_RisingStar = 270101,
		Send_Flower = 280101,
		Custom_Title = 290101,
		Guild_RedPackage = 300101,
		Guild_Fight = 310101,
		PokeDex = 320101,
		EternalTower = 330101,
		Pet_Improve = 340101
	}

	public struct MapPeopleStruct
	{
		public int LocationId;

		public int NpcOrMonsterId;
	}

	public enum OwnerType
	{
		Bag,
		Chat,
		Else
	}

	public enum PlayerChangeClothesEventType
	{
		Equipment = 1,
		Fashion
	}

	public enum QActorCombatState
	{
		/// <summary>
		/// Counting starts at ALIVE = 1, so default(QActorCombatState) is 0 and has no name. The
		/// run goes up to SUMMON 9, and the explicit values resume at SELFIE 11, leaving 10
		/// unnamed.
		/// </summary>
		ALIVE = 1,
		DEAD,
		FAKE_DEATH,
		SUMMON_DEATH,
		BE_CONTROLLED,
		DEPART = 6,
		REMOVED = 7,
		TRANSFORM = 8,
		SUMMON = 9,
		// The state the role is played by hand in is the living one, as the skill buttons' cool-down reads it.
		MANUNAL = ALIVE,
		SELFIE = 11,
		PAUSE = 12,
		BLOCK = 13
	}

	public enum QActorSpeedType
	{
		NORMAL,
		UP,
		REDUCE,
		STOP
	}

	public enum QActorType
	{
		NONE,
		PLAYER,
		PET,
		MONSTER,
		BEAST,
		NPC,
		LIGHT_MONSTER,
		GUARDIAN,
		ROLLDIS,
		OTHER_PLAYER,
		PATROLNPC,
		RAREMONSTER,
		WORLDBOSS,
		AUXILIARY,
		CITY_RUINS_MONSTER,
		CITY_RUINS_BOX,
		FALLEN_WALFARE_BOX,
		SPARK,
		MONSTER_NIAN,
		MOUNT,
		TRANSFORMATION,
		/// <summary>
		/// The implicit run counts NONE 0 up to TRANSFORMATION 20, so PET_SHOW = 21 continues it.
		/// </summary>
		PET_SHOW = 21,
		FAIRY = 22,
		FALLEN_WALFARE_FAIRY = 23,
		FALLEN_WALFARE_MONSTER = 24,
		OPPOSITE_HERO = 25,
		YUEMO_MONSTER = 26,
		/// <summary>
		/// Each alias shares a number with an earlier member (ACTOR_MOUNT and MOUNT are both 19,
		/// HERO and PLAYER both 1). A switch can't list both names as cases, and ToString on such a
		/// value may return either name.
		/// </summary>
		ACTOR_MOUNT = MOUNT,
		HERO = PLAYER,
		MAPGUARDIAN = GUARDIAN,
		OTHERPLAYER = OTHER_PLAYER,
		UNDEFINED = NONE,
		WILDMONSTER = LIGHT_MONSTER
	}

	public enum QAssetBundleDictType
	{
		DEFAULT = 0,
		UI,
		/// <summary>
		/// COUNT is 2, the number of members before it, so it can size an array indexed by DEFAULT
		/// and UI.
		/// </summary>
		COUNT
	}

	public enum QAssetBundleType
	{
		NONE,
		Character,
		UI,
		FX,
		Scene,
		Sound,
		Config,
		Language
	}

	public enum QAttributeType
	{
		CFG_ID_EXP = 1,
		CFG_ID_ESSENCE,
		CFG_ID_GOLD,
		CFG_ID_BLUE_DIAMOND,
		CFG_ID_RED_DIAMOND,
		CFG_ID_ARENA_POINT,
		CFG_ID_ARENA_STAMINA,
		CFG_ID_PHYSICAL_POWER,
		CFG_ID_MYSTICAL_REFRESH,
		CFG_ID_MAZE_DICE,
		CFG_ID_EGG_ROLL,
		CFG_ADVANCED_PVE_SCORE,
		CFG_VIRTUAL_BATTLE_SCORE,
		CFG_GUILD_CONTRIBUTION,
		CFG_GLAMOUR,
		CFG_GUILDFIGHT_POINT,
		CFG_PET_SOUL,
		/// <summary>
		/// Counting from CFG_ID_EXP = 1 makes CFG_PET_SOUL 17, the same value as CFG_ID_PET_SOUL.
		/// CFG_LIMIT_TIME_DIAMOND and CFG_ID_LIMIT_TIME_DIAMOND are both 19, and 18 has no name.
		/// </summary>
		CFG_LIMIT_TIME_DIAMOND = 19,
		/// <summary>
		/// Every member after this one is explicit, so this out-of-order 99 shifts none of them.
		/// </summary>
		CFG_VIP_EXP = 99,
		CFG_ID_PET_SOUL = 17,
		CFG_ID_LIMIT_TIME_DIAMOND = 19,
		CFG_ID_HONOUR = 20,
		CFG_ID_FASHION_POINT = 21,
		CFG_ID_CROSS_PVP_POINT = 22
	}

	public enum QBagType
	{
		COMMON,
		EQUIPMENT,
		MATERIAL,
		SKILLBOOK,
		GEM
	}

	public enum QBeastState
	{
		SEAL = 1,
		FRONT,
		BACK
	}

	public enum QBossHpType
	{
		COMMON = 1,
		LEFT,
		RIGHT
	}

	public enum QBossType
	{
		NORMAL,
		RAGE_BOSS,
		REVIVE_BOSS,
		SECOND_KILL_KULOU,
		SECOND_KILL_JIJIA
	}

	public enum QBuffPlayType
	{
		LOOP,
		WHEN_ADD,
		WHEN_REMOVE,
		BY_INTERVAL,
		BY_TRIGGER,
		BY_SPECIAL,
		BY_REVIVE,
		EVENT_ATTACK,
		BY_INIT = 8,
		BY_ADD_VIEW = 9,
		CONTINUE = 10
	}

	public struct QCachedEventParam
	{
		/// <summary>
		/// No QCachedEventType member is 0 (they start at 1), so a default-built param has an
		/// unnamed type. data is a reference, so copies of the struct share one dictionary.
		/// </summary>
		public QCachedEventType type;

		public Dictionary<string, object> data;
	}

	public enum QCachedEventType
	{
		REACH_ACHIEVEMENT = 1,
		REACH_TITLE
	}

	public enum QCombatState
	{
		COMBAT_INIT = 1,
		IN_COMBATING,
		COMBAT_END
	}

	public enum QConfigType
	{
		EQUIPMENT = 1,
		MATERIAL,
		GEM,
		SKILLBOOK,
		PET,
		ATTRIBUTE,
		PET_SPIRIT,
		AUXILIARY_PET,
		WING,
		FASHION,
		SIGNET,
		COMBAT_ITEM,
		MOUNT,
		ILLEGAL = 100
	}

	public enum QEffectType
	{
		SKILL_EFFECT = 1,
		BUFF_EFFECT
	}

	public enum QEquipmentOperationType
	{
		REFINE,
		RISING_STAR,
		CUILIAN,
		EQUIP_GEM,
		STRENGTH,
		CHANGE_NEW
	}

	public enum QEquipmentType
	{
		WUQI = 1,
		YIFU,
		XIEZI,
		SHIPIN,
		HUWAN,
		JIEZHI
	}

	public struct QFightGuideParam
	{
		public QFightGuideType type;

		/// <summary>
		/// type defaults to 0, which no QFightGuideType uses. trans is a Transform reference, so
		/// copies of the struct point at the same object.
		/// </summary>
		public Transform trans;
	}

	public enum QFightGuideType
	{
		SKILL = 1,
		BEAST,
		/// <summary>
		/// SKILL is 1 and BEAST 2, and this jump to 4 leaves 3 unnamed.
		/// </summary>
		SPEED_UP = 4
	}

	public enum QGameMode
	{
		FREE_MODE = 1,
		EXPLORE_MODE,
		TEAM_MODE,
		/// <summary>
		/// 4 repeats the implicit count (3 + 1). The jump to 6 leaves 5 unnamed, and the run then
		/// goes on to AUTO_TREASURE_MAP_MODE 11.
		/// </summary>
		CUTSCENE_MODE = 4,
		REAL_PVP_MATCH_MODE = 6,
		QUICK_MATCH_TEAM_MODE,
		VIRTUAL_BATTLE_MODE,
		CITY_RUINS,
		GUILD_FIGHT,
		AUTO_TREASURE_MAP_MODE
	}

	public enum QGameState
	{
		IN_LOGIN,
		IN_SELECT_ROLE,
		IN_GAME
	}

	public enum QMapID
	{
		CURRENT = -1,
		MAIN_CITY = 0,
		WORLD_BOSS = 200,
		LUCKY_TRIP = 300,
		GUILD = 400,
		/// <summary>
		/// 0x259 is 601 and 0x2BD is 701. CURRENT = -1 lies below every map id.
		/// </summary>
		GUILD_FIGHT = 0x259,
		WEDDING = 0x2BD
	}

	public enum QMaterialType
	{
		NONE,
		GUARDIAN_KEY,
		PET_SKILL_EXP_BOOK,
		GEM,
		BEAST_SOUL,
		TONGLING_STONE,
		FRAGMENT,
		PET_EGG,
		GIFT,
		COMMON,
		SKILL,
		EQUIPMENT,
		TASK_REWARD,
		STAMINA,
		PET_FRAGMENT,
		PLAYER_SKILL_BOOK,
		PHYSICAL_POWER,
		EGG_ROLL,
		TREASURE_MAP,
		FLOWER,
		RENAME_CARD,
		TITLE,
		RED_PACKET,
		SNOW,
		SPARK,
		TRANSSEX = 26,
		MARRY_STUFF_USABLE = 27,
		MARRY_STUFF_UNUSABLE = 28,
		TRANSFORMATION = 29
	}

	public enum QMaxLevelLimitType
	{
		PLAYER = 220004,
		PET_GROW_UP = 220005,
		BEAST_TONGLING = 220006,
		BEAST_MOOD = 220007,
		VIP = 220009
	}

	public enum QMiscGroup
	{
		PVP_LADDER_REWARD = 13,
		/// <summary>
		/// 0xF is 15.
		/// </summary>
		PVP_LADDER = 0xF,
		QUICK_BUY = 20
	}

	public enum QMountState
	{
		/// <summary>
		/// These are single bits (1 up to 0x20 = 32) in opposed pairs, so a state can hold one bit
		/// from each pair at once: EQUIPPED | ON_MOUNT | MAP_ALLOWED = 21. With no Flags attribute,
		/// such a mix prints as a number.
		/// </summary>
		EQUIPPED = 1,
		UNEQUIPPED = 2,
		ON_MOUNT = 4,
		OUT_MOUNT = 8,
		MAP_ALLOWED = 0x10,
		MAP_UNALLOWED = 0x20
	}

	public enum QNetworkConnectState
	{
		LOGIN_SERVER_CONNECTED = 1,
		GAME_SERVER_CONNECTED,
		CHAT_SERVER_CONNECTED,
		LOGIN_SERVER_DISCONNECTED,
		GAME_SERVER_DISCONNECTED,
		CHAT_SERVER_DISCONNECTED,
		GAME_SERVER_RECONNECTING,
		CHAT_SERVER_RECONNECTING,
		SERVER_MAINTENANCE,
		NETWORK_NOT_REACHABLE
	}

	public enum QNpcType
	{
		OTHER,
		MAP_GUARDIAN,
		HUNT,
		GUILD,
		COLLECTION,
		GUILDTASK,
		CHARGE,
		PET_SOUL_EXCHANGE,
		PET_DEPOSIT,
		SNOW_MAN,
		MONSTER_NIAN,
		MARRIAGE,
		GIFT_MARRIAGE,
		ATTEND = 13
	}

	public enum QPropertyType
	{
		ATTACK = 1,
		DEFENSE,
		HP,
		SPEED,
		HIT,
		DODGE,
		CRITICAL,
		TOUGHNESS,
		PARRY,
		WRECK,
		CRIT_DAMAGE,
		/// <summary>
		/// ATTACK 1 counts up to CRIT_DAMAGE 11. The explicit values that follow are out of order,
		/// and BONUS_METAL_* (12 and 13) fill the numbers right after CRIT_DAMAGE.
		/// </summary>
		ATTACK_ENERGY = 41,
		INJURE_ENERGY = 42,
		ADDITIONAL = 63,
		BONUS_METAL_PHYSIC_ATTACK = 12,
		BONUS_METAL_PHYSIC_DEFENSE = 13
	}

	public enum QQuickBuyType
	{
		GOTO_SHOP = 1,
		BUY_PHYSICAL_POWER,
		BUY_STAMINA,
		BUY_COUNT_NOT_ENOUGH,
		RECHARGE
	}

	public enum QQuickTeamType
	{
		TYPE_MAP_GUARDIAN,
		TYPE_HUNT,
		TYPE_DAEMON_GUARDIAN
	}

	public struct QRemindParam
	{
		/// <summary>
		/// type defaults to 0, which no QRemindType member uses.
		/// </summary>
		public QRemindType type;

		public bool hasNew;
	}

	public enum QRemindType
	{
		BAG = 210063,
		GUILD = 210017,
		MAIL = 210024,
		ACHIEVEMENT = 210035,
		BEAST = 210020,
		SKILL = 210011,
		PLAYER_INFO = 211001,
		SECRET_SHOP = 210026,
		EQUIPMENT = 210004,
		DAILY_TASK = 210023,
		MORE = 211002,
		TOTEM = 210018,
		SEVENGOAL = 210039,
		LV_UP_ACTIVITY = 210037,
		GUARDIAN = 210013,
		REAL_PVP = 210038,
		WORLDBOSS = 210033,
		VIP = 210030,
		DAY_SIGN = 210043,
		ADVANCEDPVP = 210044,
		NORMAL_SHOP = 210025,
		FIRST_PURCHASE = 210046,
		SLIME = 210036,
		TREASURE_CAT = 210048,
		EGG = 210027,
		SHARE = 210053,
		RECHARGEBONUS = 210055,
		FALLEN_WARE = 210059,
		CITY_RUINS = 210054,
		SIGNET = 210060,
		ANSWER_QUESTION = 210061,
		GUILD_FIGHT = 210062,
		GET_NEW_TITLE = 210069,
		MONSTER_NIAN = 210072,
		POKEDEX_SHOW = 210070,
		NOVICE_PACKS = 210073,
		EXCHANGE_ACTIVITY = 210078,
		BLESSING_ACTIVITY = 210080,
		PURCHASE_GIFT_BAG = 210082,
		BACK_USER = 210083,
		Pet_TARGET = 210076,
		GROUP_PURCHASE = 210085,
		DAILY_CHALLENGE_BOARD = 210047,
		LOOP_CHALLENGE_BOARD = 210201,
		EXCHANGEFB = 210202,
		NEWFB = 210203,
		TITLEFB = 210204,
		ROOKIEFB = 210205,
		SPORTMEETFB = 210206,
		GUILDACTIVITY = 210207,
		HALLOWSEND = 210208
	}

	public enum QShortcutType
	{
		NONE,
		CHALLENGE_CHAPTER_LEVEL,
		MAP_GUARDIAN,
		EQUIPMENT_STRENGTH,
		MAGIC_LOOP,
		FORMATION,
		SKILL_UPGRADE,
		COLLECT_NPC,
		EQUIP_GEM,
		EXPLORATION,
		HUNT,
		PLAYER_INFO,
		PET_INFO,
		ACHIEVEMENT,
		LUCKYTRIP,
		BEAST,
		EQUIPMENT_CuiLian,
		TRADE,
		MARKET,
		GUILDSHOP,
		GUILD,
		NORMALSHOP,
		WORLDBOSS,
		ACTIVITY = 24,
		TWISTEGG,
		/// <summary>
		/// ARENA = 27 restarts the count after TWISTEGG 25, leaving 23 and 26 unnamed. The members
		/// after it run up to ETERNAL 45, so a member inserted in this run shifts every later
		/// value.
		/// </summary>
		ARENA = 27,
		MAGIC,
		SECRETSHOP,
		RANDOM_BATTLES,
		SKILLLEVELUP,
		GOLDEN_TOUCH,
		EQUIPMENT_Refine,
		TONG_LING,
		RECHARGE,
		DAILY_CHANLLENGE,
		REAL_PVP,
		SLIME,
		TREASURE_CAT,
		PVP_LADDER_REWARD,
		RISE_STAR_EQUIPMENT,
		ANSWER_QUESTION,
		HONOR_SHOP,
		DAEMON_GUARDIAN,
		ETERNAL
	}

	public enum QSkillType
	{
		SKILL_NORMAL,
		SKILL_IMMEDIATE,
		SKILL_MULTI_TOLERANCE,
		SKILL_BEAST,
		SKILL_ADD_HP_OR_REVIVE,
		SKILL_CONTROL_ENEMY,
		SKILL_EXHAUSE_ENERGY,
		ACTIVE = 7
	}

	public enum QSound
	{
		UI_dianji_01 = 10001,
		UI_dianjidimian_01 = 11001,
		/// <summary>
		/// By implicit steps UI_xingongneng_01 is 11002 and this is 11003. Names are
		/// case-sensitive, so UI_Xingongneng_02 (12201) is a separate member.
		/// </summary>
		UI_xingongneng_01,
		UI_xingongneng_02,
		UI_huilu_01 = 11006,
		UI_jiangli_01,
		UI_qianbi_02 = 11009,
		UI_anzhuang_01,
		UI_shengji_01 = 11012,
		UI_moling_01,
		UI_shilianta_01,
		UI_zhuangbei_01 = 11016,
		UI_tishi_01,
		UI_qianbi_01_01 = 12001,
		UI_mg_get,
		UI_ty_levelup_01,
		UI_bz_up,
		UI_bz_down,
		UI_ty_get_small,
		UI_ty_levelup_01_01,
		UI_ml_xh_01,
		UI_ty_levelup_01_02,
		UI_cw_cz_01,
		UI_cw_cz_02,
		/// <summary>
		/// Counting from 12001 puts UI_cw_cz_02 at 12011, so this explicit 12014 skips two numbers.
		/// </summary>
		UI_ty_decomposition = 12014,
		UI_cw_fs_01,
		UI_cw_fs_01_01,
		UI_cw_fs_02,
		UI_cw_fs_03,
		UI_ty_levelup_01_03,
		UI_huilu_02,
		UI_huilu_03,
		UI_nd_01,
		UI_nd_02,
		UI_dianji_01_01 = 12027,
		UI_ty_get_value_01,
		UI_zb_qh_03 = 12032,
		UI_ty_levelup_01_04,
		UI_cw_cz_02_01,
		UI_ty_levelup_01_05,
		UI_ty_levelup_01_06,
		UI_ty_get_gift_03 = 12100,
		UI_dianji_01_02,
		UI_ty_get_gift_04,
		UI_ty_levelup_01_07,
		UI_Xingongneng_02 = 12201,
		UI_Nd_01,
		UI_ty_get_small_02,
		UI_bz_up_01,
		UI_cw_cz_02_02,
		UI_ty_get_gift_05,
		UI_ty_get_gift_06,
		UI_ty_get_gift_07,
		UI_shuijing_02,
		UI_ty_get_gift_08,
		UI_ty_get_gift_09,
		UI_Nd_02,
		UI_petstarup_01 = 12501,
		UI_petstarup_02,
		UI_petstarup_03,
		UI_petstarup_04,
		UI_skillbookinstall_01 = 12601,
		UI_skillbookinstall_02,
		UI_skillbookinstall_03,
		UI_skillbookup_01,
		UI_skillbookchange_01,
		UI_guildfire_01 = 12701,
		UI_guildfire_02,
		UI_eternalTower_01 = 12801,
		UI_eternalTower_02,
		UI_eternalTower_03,
		UI_eternalTower_04,
		UI_roulette_01 = 12901,
		UI_roulette_02,
		UI_BTN_DAILY_TASK = 14017
	}

	public enum QSpecialBuffDisType
	{
		REMOVE_BOSS_DEFENCE,
		SCALE,
		HIDE,
		TURN_TO_ELITE,
		HOLD_PERSON,
		FROZEN,
		/// <summary>
		/// The counter reaches 6 here; the digit in this name doesn't give its value.
		/// </summary>
		GUARDIAN_9,
		REFRESH_MONSTER,
		DEAD_FLY,
		PETRIFACTION,
		CHANGE_ANIMATION_WITH_IDLE,
		SPECIAL_BOUNCE,
		SPECIAL_HEAD_FX,
		ADD_DAMAGE_ADJUST_N,
		SCALE_BY_COUNT,
		CHANGE_ANIMATION_WITHOUT_IDLE,
		/// <summary>
		/// 16 repeats the implicit count after CHANGE_ANIMATION_WITHOUT_IDLE 15, and the explicit
		/// values after it stay consecutive up to 23.
		/// </summary>
		COLOR = 16,
		CHANGE_SKILL_DISPLAY_ID_BECAUSE_DEFENDER_HAS_DEADFLY = 17,
		ADD_BUFF_LIST_BY_TURN = 18,
		BOSS_RAGE = 19,
		CREATE_NEW_CRI_MONSTER = 20,
		CHANGE_SKILL_UI = 21,
		GRAY = 22,
		CREATE_NEW_EIL_MONSTER = 23
	}

	public enum QSpiritType
	{
		MAIN = 1,
		SUB
	}

	public struct QTimeStruct
	{
		public int Hour;

		public int Minute;

		public int Second;

		/// <summary>
		/// A List is a reference, so copies of a QTimeStruct share one list, and
		/// default(QTimeStruct) leaves it null.
		/// </summary>
		public List<int> weeks;

		public bool isWeeks;
	}

	public enum QTradeCommonType
	{
		PET,
		SPIRIT,
		BEAST_SOUL,
		SIGNET
	}

	public enum QTradeMarketType
	{
		EQUIPMENT_MATERIAL,
		GEM_MATERIAL,
		BEAST_SOUL,
		SKILL_BOOK,
		OTHER
	}

	public enum QualityType
	{
		/// <summary>
		/// Numbering starts at 1 and goes up to GLODEN 5, so default(QualityType) is 0 and has no
		/// name.
		/// </summary>
		WHITE = 1,
		GREEN,
		BLUE,
		PURPLE,
		GLODEN
	}

	public enum RechargeLastType
	{
		Normal_Recharge = 1,
		MonthCard_Recharge,
		Purchase_Gift_Bag,
		Grow_Up_Plan,
		/// <summary>
		/// Numbering restarts here, giving Silver 101, Gold 102 and NovicePack 103, so 5 to 99 are
		/// unnamed.
		/// </summary>
		Bronze_Recharge = 100,
		Silver_Recharge,
		Gold_Recharge,
		NovicePack_Recharge
	}

	public enum SharePlatformType
	{
		Unknown = 0,
		SinaWeibo = 1,
		QZone = 6,
		/// <summary>
		/// 0x16 is 22, 0x17 is 23 and 0x18 is 24. Below, 0x3E5 is 997 and 0x3E6 is 998.
		/// </summary>
		WeChat = 0x16,
		WeChatMoments = 0x17,
		QQ = 0x18,
		WechatPlatform = 0x3E5,
		QQPlatform = 0x3E6
	}

	public enum TalkingDataType
	{
		/// <summary>
		/// Counting goes from 1 up to EQUIPMENT_Refine 16; 0 has no name.
		/// </summary>
		VIP_BuyItem = 1,
		BUY_Physical,
		BUY_Chapter,
		BUY_MagicKey,
		OPEN_Egg,
		OPEN_Ten_Egg,
		Shop_Buy,
		GOLD_Tounch,
		MARKET_Buy,
		TRADE,
		SERCET_SHOP,
		GUILD_TASK_LEVELUP,
		EXPLORE_Claim_Reward,
		WORLDBOSS_Inspire,
		PEI_EQUIPMENT_SkillBook,
		EQUIPMENT_Refine
	}

	public enum WX_LOGIN_TYPE
	{
		/// <summary>
		/// AUTO is 0, so an unset value of this type reads as AUTO.
		/// </summary>
		AUTO,
		WEIXIN,
		FACEBOOK,
		GUEST
	}

	public struct WingCfgPosStruct
	{
		public int id;

		public string bone;

		public float scale;

		public float offsetX;

		public float offsetY;

		public float offsetZ;
	}

	public struct addItemStruct
	{
		public int nAddItemCfgId;

		public int nAddItemNum;

		public bool IsShowIcon;
	}
}
