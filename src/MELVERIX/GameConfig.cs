/*
 * Gathers game-wide settings in one class whose members are all constants, statics or nested
 * enums. It holds fixed ids for config rows, combat and effects, effect and animation asset names,
 * and mutable static switches for encryption, downloads and asset bundles. A set of lazy
 * properties each keep a private backing field seeded with -1, fetch the value on first read from
 * LuaScriptMgr or CfgManager, and cache it. Lua and the config tables must therefore be loaded
 * before any of those properties is first read. Unity layer indices are resolved once through
 * LayerMask during static initialization.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using ProtoBuf;
using UnityEngine;
namespace MELVERIX
{
	/// <summary>
	/// There is no instance state: every member is reached through the type, so each lazily filled
	/// backing field below is shared by all callers and, once it holds an accepted value, is never
	/// written again.
	/// </summary>
	public class GameConfig
	{
		/// <summary>
		/// Destroy flags for QSceneManager.ChangeScene: Normal leaves every scene but the map.
		/// </summary>
		public enum ExitSceneType
		{
			/// <summary>
			/// The bitwise complement of Map's value sets every bit except Map's. For example, if
			/// Map were 0x4, Normal would be -5, which is all bits but 0x4, so each other EScene
			/// flag tests as set in it.
			/// </summary>
			Normal = ~(int)EScene.Map,
		}

		// Mount state bits (QMountState): allowed on this map, riding (the HUD's "down" button), off the
		// mount (its "ride" button), and the bit a forced manual change sets.
		public const int MOUNT_STATE_ON = (int)QMountState.MAP_ALLOWED;
		public const int MOUNT_STATE_OFF = (int)QMountState.ON_MOUNT;
		public const int MOUNT_STATE_GOODOFF = (int)QMountState.OUT_MOUNT;
		/// <summary>
		/// 0x40 is 64, bit 6. As a plain int it can be OR-ed with the three QMountState-based
		/// values above, and this stays unambiguous only while none of them also uses bit 6.
		/// </summary>
		public const int MOUNT_STATE_FORCE_MANUAL = 0x40;

		/// <summary>
		/// 心跳时间
		/// </summary>
		public const float HEART_BEAT_TIME = 10f;
		//加密开关
		public static bool ConfigEnctypt = true;
		//加密开关
		public static bool LuaEnctypt = false;
		//下载开关
		public static bool OpenResourceDownload = false;
		//资源版本号
		public static int Version = 0;
		//资源版本号
		public static int ResourceVersion = 0;
		//游戏内公告滚动播放时间
		public static int GameNoticeDuration = 2;
		//开启bugly
		public static bool UseBugly = false;
		//是否camera分享
		public static bool UseShare = true;
		//是否是信鸽推送
		public static bool UseXG = true;
		//是否是游客登录账户
		public static bool UseTouristLogin = false;
		//资源服务器地址
		public static string UrlResourceServer;
		//ab开关
		public static bool UseABCharacter = true;
		//ab开关
		public static bool UseABUi = false;
		//ab开关
		public static bool UseABScene = false;
		//ab开关
		public static bool UseABFx = false;
		//ab开关
		public static bool UseABSound = false;
		//ab开关
		public static bool UseABConfig = false;
		//ab开关
		public static bool UseABLua = false;
		//标准英雄宽
		public const float STANDARD_HERO_WIDTH = 0.4f;
		//标准英雄高
		public const float STANDARD_HERO_HEIGHT = 2f;
		//包括地图缩放比，寻路距离信息
		public const float INFINITI_TIME = 999999.0f;
		//任务中遇到地下城，称作“地下城探险”寻路速度miscId
		public const int MISC_FIND_PATH_SPEED_ID = 220000;
		//龙蛋转动时间6.2秒
		public const int TWISTED_EGG_ROLL = 217001;

		//宠物碎片
		public const int MATERIAL_CFGID_PET_SOUL = 209101;
		//kill_recovery_energy cost first cuilian item id
		public const int MATERIAL_CFGID_FIRST_CUILIAN = 211029;
		/// <summary>
		/// Pairs with MATERIAL_CFGID_FIRST_CUILIAN as a bound; read as an inclusive range, 211029
		/// through 211052 covers 24 ids.
		/// </summary>
		public const int MATERIAL_CFGID_LAST_CUILIAN = 211052;
		/// <summary>
		/// FIRST and LAST here bound a second id span; read inclusively, 201001 through 201013
		/// covers 13 ids.
		/// </summary>
		public const int MATERIAL_CFGID_FIRST_SPECIAL_KEY = 201001;
		public const int MATERIAL_CFGID_LAST_SPECIAL_KEY = 201013;
		public const int MATERIAL_CFGID_WEDDING_RING = 227001;
		//头骨
		public const string AssetBundle_Hero_Face = "1_HeroFace";
		public const string AssetBundle_Beast_Face = "5_BeastFace";

		//pvp开启时间
		public const int MISC_PVP_OPEN_TIME = 290001;
		//pvp关闭掉落率
		public const int MISC_PVP_DROP = 290010;

		//图腾需要元灵
		public const int MISC_TOTEM_NEED_ESSENCE = 310001;
		//杀人恢复精力
		public const int MISC_KILL_RECOVERY_ENERTY = 100011;
		//世界聊天等级限制
		public const int MISC_WORLD_CHAT_LV_LIMIT = 210601;
		//私聊聊天等级限制
		public const int MISC_PRIATE_CHAT_LV_LIMIT = 210602;
		//自动播放语音背景音乐
		public const int AUTO_PLAY_VOICE_CH_MISC_ID = 210603;
		//聊天界面保留最大行数
		public const int MISC_CHAT_MAX_LINES = 210604;
		//聊天界面配置自动下滚触发距离
		public const int MISC_CHAT_SRC_DOWN_DIST = 210605;
		//兽魂封印自动作战miscid
		public const int MISC_BEAST_SEAL_TASK = 960002;
		/// <summary>
		/// Like the ids above, these are fixed int keys resolved by callers. Nothing in this class
		/// reads them.
		/// </summary>
		public const int TONGLING_STONE_CFG_ID = 205001;
		public const int MISC_MAP_EXP_COMBAT_CYCLE_ID = 380003;
		public const int BEAST_SOUL_START_ID = 204001;
		public const int OPENEGG_TOKEN_COST_CFG_ID = 200003;
		public const int OPENEGG_TOKEN10_COST_CFG_ID = 200004;
		public const int MISC_OPENEGG_REFRESH_TIME = 400003;
		public const int MISC_DISABLE_NEWBIE_GUIDE = 500001;
		public const int MISC_TRADE_ITEM_ALERT_COST = 250005;
		public const int MISC_FALLEN_WALFARE_OPEN_BOX_TIME = 620004;
		public const int MISC_TREASURE_MAP_OPEN_BOX_TIME = 590002;

		/// <summary>
		/// 玩家闲置动作中表情等待时间下限
		/// </summary>
		public const float MISC_ACTOR_IDLE_TIME_MIN = 20f;

		/// <summary>
		/// 玩家闲置动作中表情等待时间上限
		/// </summary>
		public const float MISC_ACTOR_IDLE_TIME_MAX = 40f;

		/// <summary>
		/// NPC闲置动作中表情等待时间下限
		/// </summary>
		public const float MISC_NPC_IDLE_TIME_MIN = 8f;

		/// <summary>
		/// NPC闲置动作中表情等待时间上限
		/// </summary>
		public const float MISC_NPC_IDLE_TIME_MAX = 12f;


		/// <summary>
		/// Members are numbered from 1 upward: ChinaPR is 1, so HK_Macau is 2, Taiwan 3, Korea 4,
		/// Taiguo 5, English 6, Indonesia 7 and Vietnam 8. No member has the value 0, so
		/// default(CountryType) matches none of them.
		/// </summary>
		public enum CountryType
		{
			ChinaPR = 1,//中国大陆
			HK_Macau,//港，澳
			Taiwan,//台
			Korea,//韩
			Taiguo,//泰国
			English,//英语
			Indonesia,//印尼
			Vietnam,//越南
		}

		/// <summary>
		/// Starts as HK_Macau (2). Being a public static field, it can be reassigned at runtime,
		/// and every reader sees the latest value.
		/// </summary>
		public static CountryType countryType = CountryType.HK_Macau;

		//地图ID
		static int beginnerMapId = -1;
		static int bossMapId = -1;
		static int guildMapId = -1;
		/// <summary>
		/// On the first get, the -1 seed fails the &lt;= 0 test, so the property asks
		/// LuaScriptMgr.Instance for MAP_BEGINNER, passing 16 with it, and stores the result. Later
		/// gets return the stored id. Because the test is &lt;= 0, a result of 0 or below is not
		/// kept, and the Lua query repeats on every read until a positive id comes back.
		/// </summary>
		public static int BeginnerMapId {
			get 
			{
				//测试使用新手地图的ID
				if (beginnerMapId <= 0) {
					beginnerMapId = LuaScriptMgr.Instance.GetConst<int>("MAP_BEGINNER", 16);
				}
				return beginnerMapId;
			}
		}
		/// <summary>
		/// Same pattern as BeginnerMapId, using MAP_BOSS and 200. It also re-queries while the
		/// stored value is 0 or less.
		/// </summary>
		public static int BossMapId {
			get {
				if (bossMapId <= 0) {
					bossMapId = LuaScriptMgr.Instance.GetConst<int>("MAP_BOSS", 200);
				}
				return bossMapId;
			}
		}
		/// <summary>
		/// Resolved from the config tables instead of Lua: row 230017 of MiscCfg is fetched and its
		/// Para1 string parsed as an int. Only a positive result is cached.
		/// </summary>
		public static int GuildMapId {
			get {
				if(guildMapId <= 0)
				{
					// Para1 must hold a plain integer string such as "12", because int.Parse
					// throws FormatException otherwise. A null row would throw
					// NullReferenceException when Para1 is read.
					guildMapId = int.Parse(CfgManager.GetConfigById<MiscCfg>(230017, false).Para1);
				}
				return guildMapId;
			}
		}
		
		static int maxVipLevel = -1;
		/// <summary>
		/// Reads MAX_VIP_LEVEL from Lua, passing 15, on first use. Only a positive value is cached,
		/// so a result of 0 triggers another query on the next read.
		/// </summary>
		public static int MaxVipLevel {
			get {
				if (maxVipLevel <= 0) {
					maxVipLevel = LuaScriptMgr.Instance.GetConst<int>("MAX_VIP_LEVEL", 15);
				}
				return maxVipLevel;
			}
		}
		//距离NPC最大距离返回界面
		static float distanceNpcSq = -1;
		/// <summary>
		/// The float getters use &lt; 0 as their unloaded test, so unlike the int map ids, a Lua
		/// value of 0 is cached and kept. If the value is compared to squared distances, as the Sq
		/// suffix indicates, 5 corresponds to a radius of about 2.24 units.
		/// </summary>
		public static float DistanceNpcSq {
			get {
				if (distanceNpcSq < 0) {
					distanceNpcSq = LuaScriptMgr.Instance.GetConst<float>("DISTANCE_NPC_SQ", 5f);
				}
				return distanceNpcSq;
			}
		}
		
		//设置摄像机FOV
		static float defaultCameraFOV = -1;
		/// <summary>
		/// Loaded once from DEFAULT_CAMERA_FOV with 44 passed alongside. Any non-negative result,
		/// including 0, is kept.
		/// </summary>
		public static float DefaultCameraFOV {
			get {
				if (defaultCameraFOV < 0) {
					defaultCameraFOV = LuaScriptMgr.Instance.GetConst<float>("DEFAULT_CAMERA_FOV", 44f);
				}
				return defaultCameraFOV;
			}
		}

		//dead life time
		static float heroLiftTime1 = -1;
		/// <summary>
		/// HeroLifeTime1 to 3 each cache their own Lua constant, passing 30, 60 and 90
		/// respectively. Each backing field is independent, so reading one never loads the others.
		/// </summary>
		public static float HeroLifeTime1 {
			get {
				if (heroLiftTime1 < 0) {
					heroLiftTime1 = LuaScriptMgr.Instance.GetConst<float>("HERO_LIFE_TIME1", 30f);
				}
				return heroLiftTime1;
			}
		}

		static float heroLiftTime2 = -1;
		public static float HeroLifeTime2 {
			get {
				if (heroLiftTime2 < 0) {
					heroLiftTime2 = LuaScriptMgr.Instance.GetConst<float>("HERO_LIFE_TIME2", 60f);
				}
				return heroLiftTime2;
			}
		}

		static float heroLiftTime3 = -1;
		public static float HeroLifeTime3 {
			get {
				if (heroLiftTime3 < 0) {
					heroLiftTime3 = LuaScriptMgr.Instance.GetConst<float>("HERO_LIFE_TIME3", 90f);
				}
				return heroLiftTime3;
			}
		}

		//auto pursuit time
		static float moveStampTime1 = -1;
		/// <summary>
		/// MoveStampTime1 and 2 pass 5 and 1.5. As with the other float getters, only these getters
		/// write the backing field, so a stored non-negative value is never refreshed and later Lua
		/// changes are not seen.
		/// </summary>
		public static float MoveStampTime1 {
			get {
				if (moveStampTime1 < 0) {
					moveStampTime1 = LuaScriptMgr.Instance.GetConst<float>("MOVE_STAMP_TIME1", 5f);
				}
				return moveStampTime1;
			}
		}
		
		static float moveStampTime2 = -1;
		public static float MoveStampTime2 {
			get {
				if (moveStampTime2 < 0) {
					moveStampTime2 = LuaScriptMgr.Instance.GetConst<float>("MOVE_STAMP_TIME2", 1.5f);
				}
				return moveStampTime2;
			}
		}

		//enter scene delay time
		static float enterSceneDelay1 = -1;
		/// <summary>
		/// EnterSceneDelay1 to 3 pass 3, 1 and 1.5 and follow the same load-once rule.
		/// </summary>
		public static float EnterSceneDelay1 {
			get {
				if (enterSceneDelay1 < 0) {
					enterSceneDelay1 = LuaScriptMgr.Instance.GetConst<float>("ENTER_SCENE_DELAY1", 3f);
				}
				return enterSceneDelay1;
			}
		}

		static float enterSceneDelay2 = -1;
		public static float EnterSceneDelay2 {
			get {
				if (enterSceneDelay2 < 0) {
					enterSceneDelay2 = LuaScriptMgr.Instance.GetConst<float>("ENTER_SCENE_DELAY2", 1f);
				}
				return enterSceneDelay2;
			}
		}

		static float enterSceneDelay3 = -1;
		public static float EnterSceneDelay3 {
			get {
				if (enterSceneDelay3 < 0) {
					enterSceneDelay3 = LuaScriptMgr.Instance.GetConst<float>("ENTER_SCENE_DELAY3", 1.5f);
				}
				return enterSceneDelay3;
			}
		}
		
		//战斗类型
		static int combat_id_guildfight = -1;
		/// <summary>
		/// Combat id getters test &lt; 0, so a Lua value of 0 is accepted and cached. The first
		/// read passes COMBATID_GUILDBATTLE with 55.
		/// </summary>
		public static int CombatId_GuildBattle {
			get {
				if (combat_id_guildfight < 0) {
					combat_id_guildfight = LuaScriptMgr.Instance.GetConst<int>("COMBATID_GUILDBATTLE", 55);
				}
				return combat_id_guildfight;
			}
		}
		//战斗类型
		static int combat_id_eternal_tower = -1;
		/// <summary>
		/// Same rule as CombatId_GuildBattle, with COMBATID_ETERNALTOWER and 56.
		/// </summary>
		public static int CombatId_EternalTower {
			get {
				if (combat_id_eternal_tower < 0) {
					combat_id_eternal_tower = LuaScriptMgr.Instance.GetConst<int>("COMBATID_ETERNALTOWER", 56);
				}
				return combat_id_eternal_tower;
			}
		}
		//打开界面提示超时时间
		static int common_popup_overtime = -1;
		/// <summary>
		/// Passes COMMON_POPUP_OVERTIME with 20 on first read. The int is stored with no range
		/// check; only a negative value leaves the field unloaded and causes a re-query next time.
		/// </summary>
		public static int CommonPopupOvertime{
			get {
				if (common_popup_overtime < 0) {
					common_popup_overtime = LuaScriptMgr.Instance.GetConst<int>("COMMON_POPUP_OVERTIME", 20);
				}
				return common_popup_overtime;
			}
		}
		//永恒之塔最大层数
		static int eternal_tower_max_floor = -1;
		/// <summary>
		/// Passes ETERNALTOWER_MAX_FLOOR with 80 and caches any non-negative result, like the other
		/// int getters that test &lt; 0.
		/// </summary>
		public static int EternalTowerMaxFloor {
			get {
				if (eternal_tower_max_floor < 0) {
					eternal_tower_max_floor = LuaScriptMgr.Instance.GetConst<int>("ETERNALTOWER_MAX_FLOOR", 80);
				}
				return eternal_tower_max_floor;
			}
		}

		/// <summary>
		/// Tri-state cache: -1 means not yet decided, and 1 and 0 hold the decision.
		/// </summary>
		static int isChristmas = -1;
		/// <summary>
		/// On first read, row 220021 of MiscCfg supplies Para1 and Para2 as date strings. Both are
		/// converted to ints with QCommon.ConvertDateTimeInt and compared with QYGlobalData's
		/// current time.
		/// </summary>
		public static bool IsChristmas {
			get {
				if(isChristmas < 0)
				{
					MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(220021, false);
					if(cfg != null)
					{
						// Convert.ToDateTime parses using the current culture's date rules and
						// throws FormatException on text it cannot read, so Para1 and Para2 need a
						// format that culture accepts.
						DateTime st = Convert.ToDateTime(cfg.Para1);
						int startTime = QCommon.ConvertDateTimeInt(st);
						DateTime et = Convert.ToDateTime(cfg.Para2);
						int endTime = QCommon.ConvertDateTimeInt(et);
						int currTime = QYGlobalData.Instance.GetCurrTime();
						// Both ends are exclusive. With start 100 and end 200, a current time of
						// 150 gives 1, while exactly 100 or 200 gives 0. The stored 0 or 1 is then
						// returned on every later read without recomputing.
						isChristmas = (endTime > currTime && currTime > startTime) ? 1 : 0; 
					}
				}
				// If the row is missing, isChristmas stays -1. This returns false, and the lookup
				// is tried again on the next read.
				return isChristmas == 1 ? true : false;
			}
		}

		/// <summary>
		/// Builds the value on each read: -1.5 on x and z and +1 on y. Vector3 is a struct, so
		/// callers receive their own copy.
		/// </summary>
		public static Vector3 ChangeProfile_AuxPet_Offset {
			get {
				return new Vector3(-1.5f, 1f, -1.5f);
			}
		}

		/// <summary>
		/// Fixed combat effect ids; nothing in this class reads them.
		/// </summary>
		public const int COMBAT_EFFECT_ADD_DAMAGE_WHEN_LOW_HP = 10011;
		public const int COMBAT_EFFECT_GUARDIAN12_LINE1 = 1395;
		public const int COMBAT_EFFECT_GUARDIAN12_LINE2 = 1396;


		/// <summary>
		/// Three distinct effect categories numbered 1 to 3. As consts they are copied into each
		/// calling assembly at compile time, so changing a value needs a rebuild of those callers.
		/// </summary>
		public const int FX_TYPE_Character = 1;     //模型特效
		public const int FX_TYPE_Scene = 2;         //场景特效
		public const int FX_TYPE_UI = 3;            //UI特效
		
		/////临时//////////////////////
		public const int FX_6_gedang = 467;  //格档
		public const int FX_6_shanbi = 468;  //闪避
		/////临时//////////////////////

		///////////控制资源
		public const string PATH_UI_ATLAS = "Atlas/";  //Ruid

		/// <summary>
		/// Each value is an exact asset name string. Renaming a constant changes nothing at
		/// runtime, while editing its value points every caller at a different name.
		/// </summary>
		public const string FX_6_shuaxin = "6_shuaxin_fx";  //刷新按钮
		public const string FX_8_yuanmao_01 = "8_yuanmao_01";  //源魔入口的圆圈小特效
		public const string FX_8_tonglingxuanzhuan_01 = "8_tonglingxuanzhuan_01";  //通灵转盘里的圆圈特效
		public const string FX_8_xinqingdian_02 = "8_xinqingdian_02";  //道具说明UI，身上穿的星星状的特效
		public const string FX_8_xinqingdian_03 = "8_xinqingdian_03";  //同上
		public const string FX_8_xinqingdian_04 = "8_xinqingdian_04";  //同上
		public const string FX_8_fenyin = "8_fenyin";  //封印魔火界面，出现在UI上的圆形矩阵
		public const string FX_8_fenyin02 = "8_fenyin02";  //同上，出现在模型脚下
		public const string FX_8_CW_ronglian_01 = "8_CW_ronglian_01";  //宠物熔炼的
		public const string FX_8_CW_ronglian_02 = "8_CW_ronglian_02";  //同上
		public const string FX_8_open = "8_open";  //徽章升级
		public const string FX_8_niudong_01 = "8_niudong_01";  //徽章分解
		public const string FX_8_HUD_CDshijian_01 = "8_HUD_CDshijian_01";  //UI上设计按钮
		public const string FX_1_xiaojingling_01 = "1_xiaojingling_01";  //框
		public const string FX_8_jiaodiyanwu = "8_jiaodiyanwu";  //出现在脚底下的一个类似黄色的烟雾状的东西
		public const string FX_8_BZ_jiaodifazhen_01 = "8_BZ_jiaodifazhen_01";  //本职瞄准
		public const string FX_8_jiaodiguanghuan = "8_jiaodiguanghuan";  //人物脚底的光环
		public const string FX_8_BZ_xuanzhong_01 = "8_BZ_xuanzhong_01";  //选中红色光圈
		public const string FX_8_CW_ronglian_03 = "8_CW_ronglian_03";  //宠物熔炼加的法阵（熔炉）
		public const string FX_8_CW_fazhen_02 = "8_CW_fazhen_02";  //宠物转生法阵
		public const string FX_8_CW_fushiposui_01 = "8_CW_fushiposui_01";  //宠物符石拆卸的特效
		public const string FX_8_CW_fushiposui_02 = "8_CW_fushiposui_02";
		public const string FX_8_CW_fushi_01 = "8_CW_fushi_01";
		public const string FX_8_CW_fushi_02 = "8_CW_fushi_02";
		public const string FX_8_tuteng_tisheng_02_01 = "8_tuteng_tisheng_02_01";  //图腾提升 立柱特效
		public const string FX_8_tuteng_tisheng_02_02 = "8_tuteng_tisheng_02_02";
		public const string FX_8_tuteng_tisheng_02_03 = "8_tuteng_tisheng_02_03";
		public const string FX_8_tuteng_tisheng_02_04 = "8_tuteng_tisheng_02_04";
		public const string FX_8_tuteng_tisheng_02_05 = "8_tuteng_tisheng_02_05";
		public const string FX_8_tuteng_tisheng_02_06 = "8_tuteng_tisheng_02_05";
		public const string FX_8_tuteng_tisheng_01_01 = "8_tuteng_tisheng_01_01";  //图腾提升 残影特效
		public const string FX_8_tuteng_tisheng_01_02 = "8_tuteng_tisheng_01_02";
		public const string FX_8_tuteng_tisheng_01_03 = "8_tuteng_tisheng_01_03";
		public const string FX_8_tuteng_tisheng_01_04 = "8_tuteng_tisheng_01_04";
		public const string FX_8_tuteng_tisheng_01_05 = "8_tuteng_tisheng_01_05";
		public const string FX_8_tuteng_tisheng_01_06 = "8_tuteng_tisheng_01_05";
		public const string FX_8_jifenrenwu = "8_jifenrenwu";  //任务按钮上五角星分数
		public const string FX_8_AdvancedPVP_fx = "8_AdvancedPVP_fx";  //pvp右侧七日奖励特效
		public const string FX_8_AdvancedPVP_02 = "8_AdvancedPVP_02";  //pvp右侧已领取特效
		public const string FX_8_AdvancedPVP_up = "8_AdvancedPVP_up";  //pvp右侧积分提升特效
		public const string FX_8_UI_zhanshi01 = "8_UI_zhanshi01";  //战斗力提升01
		public const string FX_8_UI_zhanshi02 = "8_UI_zhanshi02";  //战斗力提升02
		/// <summary>
		/// The constant's name says tuteng_arrow, but its value is 8_UI_Arrow, and the value is
		/// what callers receive.
		/// </summary>
		public const string FX_8_tuteng_arrow = "8_UI_Arrow";  //图腾引导箭头
		public const string FX_8_jiedian_02 = "8_jiedian_02";  //宠物升星阶段 左边模型上面的闪光
		public const string FX_8_mubiao_01 = "8_mubiao_01";  //宠物升星阶段 右边模型上面的箭头
		public const string FX_8_JM_kaiqibaodian_02 = "8_JM_kaiqibaodian_02";  //封印开花
		public const string FX_8_JM_kaiqibaodian_01 = "8_JM_kaiqibaodian_01";  //封印开星
		public const string FX_8_JM_kaiqi_02 = "8_JM_kaiqi_02";  //封印开横号
		public const string FX_8_UI_Map_btns02 = "8_UI_Map_btns02";  //世界地图场景名称
		public const string FX_8_ZaDan_begin = "8_ZaDan_begin";  //砸蛋开始
		public const string FX_8_ZaDan_attack = "8_ZaDan_attack";  //砸蛋砸
		public const string FX_8_ZaDan_hit01 = "8_ZaDan_hit01";  //砸蛋结果1
		public const string FX_8_ZaDan_hit02 = "8_ZaDan_hit02";  //砸蛋结果2
		public const string FX_8_beijing_01 = "8_beijing_01";  //运营活动奖品类型背景1
		public const string FX_8_beijing_02 = "8_beijing_02";//运营活动奖品类型背景2
		public const string FX_8_Common_Rotation = "8_Common_Rotation";  //转圈的公共特效
		public const string FX_8_baoxiang = "8_baoxiang";  //一闪一闪的特效
		public const string FX_8_UI_SkillUpgrade02 = "8_UI_SkillUpgrade02";  //技能升级02
		public const string FX_8_UI_SkillUpgrade = "8_UI_SkillUpgrade";  //技能升级01
		public const string FX_fx_xuanren01 = "fx_xuanren01";  //圆圈特效
		public const string FX_fx_xuanren02 = "fx_xuanren02";  //人身上的光环
		public const string FX_8_FS_saoguang_01 = "8_FS_saoguang_01";  //扫光01
		public const string FX_8_FS_saoguangbao_01 = "8_FS_saoguangbao_01";  //光爆01
		public const string FX_8_Frame = "8_Frame";  //可购买边框闪光
		public const string FX_8_SJ_baodian_01 = "8_SJ_baodian_01";
		public const string FX_8_SJ_tuowei_01 = "8_SJ_tuowei_01";
		public const string FX_8_ZD_zhandoujiesuan_01 = "8_ZD_zhandoujiesuan_01";  //战斗结算（PVE）
		public const string FX_8_UI_Result_UE01 = "8_UI_Result_UE01";  //战斗结算背后光线动态展示
		public const string FX_8_UI_Result_UE02 = "8_UI_Result_UE02";  //战斗结算环绕旋转展示
		public const string FX_8_UI_Login_01 = "8_UI_Login_01";  //登录界面动态魔法背景
		public const string FX_8_ZB_shengji_01 = "8_ZB_shengji_01";  //勋章升级
		public const string FX_8_ZB_baodian_01 = "8_ZB_baodian_01";  //勋章暴点
	
		public const string FX_8_cuilianchenggong_01 = "8_cuilianchenggong_01";  //淬炼成功
		public const string FX_8_cuilianxian_01 = "8_cuilianxian_01";  //淬炼线
	
		public const string FX_8_ui_cuilian = "8_ui_cuilian";  //淬炼动态圆圈法阵底层特效-天蓝色
		public const string FX_8_UI_cuilian02 = "8_UI_cuilian02";  //淬炼动态法阵底层特效粉色
		public const string FX_8_UI_cuilianbeijing = "8_UI_cuilianbeijing";  //淬炼动态法阵上层特效白色
		public const string FX_8_SJ_xiangqian_01 = "8_SJ_xiangqian_01";  //镶嵌开启槽位特效
		public const string FX_8_BJ_daoren_01 = "8_BJ_daoren_01";  //背景动态特效导人
		public const string FX_8_BJ_shijian_01 = "8_BJ_shijian_01";  //背景动态特效时间线
		public const string FX_2_SkillSelect = "2_SkillSelect";  //场景中心特效头顶光环用于表示当前处于技能选择节点
		public const string FX_2_TuTeng_ChongWu = "2_TuTeng_ChongWu";  //宝可梦类图腾引导触发出现的特效
		public const string FX_2_TuTeng_RenWu = "2_TuTeng_RenWu";  //英雄类图腾引导触发出现的特效
		
		public const string FX_8_ZD_shanbi = "8_ZD_shanbi";  //闪避
		public const string FX_8_ZD_baoji = "8_ZD_baoji";  //暴击
		public const string FX_8_ZD_gedang = "8_ZD_gedang";  //格档
		public const string FX_8_ZD_fantan = "8_ZD_fantan";  //反弹
		public const string FX_8_ZD_xishou = "8_ZD_xishou";  //吸收
		public const string FX_8_ZD_mianyi = "8_ZD_mianyi";  //免疫
		public const string FX_8_ZD_tiebi = "8_ZD_tiebi";  //贴币
		public const string FX_8_ZD_juesha = "8_ZD_juesha";  //绝杀
		public const string FX_8_ZD_busi = "8_ZD_busi";  //不死
		public const string FX_8_ZD_zhufu = "8_ZD_zhufu";  //诅咒
		public const string FX_8_ZD_chuantou = "8_ZD_chuantou";  //穿透
		public const string FX_2zhandoujiaodi02 = "2_zhandoujiaodi02";  //战斗脚底星光
		public const string FX_8_Stop = "8_STOP";  //禁止符号特效
		public const float FX_8_Stop_length = 1.0f;  //禁止符号特效长度
	
		public const string FX_UI_Map_SceneName = "8_ui_main_hud";  //地图UI转场加载界面
		public const string FX_UI_Map_Change = "2_ChuanSongJueSe_01_fx";  //角色传送特效
		/// <summary>
		/// Transfer effect timing: the fade starts 1.0 after the effect begins and lasts 0.5,
		/// ending at 1.5, inside the 2.0 total length. Raising the delay above 1.5 would push the
		/// fade's end past that length.
		/// </summary>
		public const float FX_UI_Map_Change_Length = 2.0f;  //角色传送特效长度
		public const float FX_UI_Map_Change_Fade_Delay = 1.0f;  //角色传送特效淡出延迟
		public const float FX_UI_Map_Change_Fade_Time = 0.5f;  //角色传送特效淡出时间
	
		//布阵引导
		public const string FX_UI_New_Guide_Formation_1 = "8_ui_buzheng";
		public const string FX_UI_New_Guide_Formation_2 = "8_ui_buzheng02";
		public const string FX_UI_New_Guide_Formation_3 = "8_ui_buzheng03";
		public const string FX_UI_New_Guide_Formation_4 = "8_ui_buzheng04";

		//战斗技能特效
		public const string FX_UI_SKILL_NAME_L = "8_uiskill03";
		public const string FX_UI_SKILL_NAME_R = "8_uiskill04";
		public const string FX_UI_SKILL_NAME_SL = "8_uiskill05";
		public const string FX_UI_SKILL_NAME_SR = "8_uiskill06";
		public const string FX_UI_FIGHT_WARNING = "8_boss_sg";
		//飞行伤害
		public const string FX_UI_FIGHT_FLY_ENERGY = "8_DieFire";
		/// <summary>
		/// Holds the same string as FX_8_xinqingdian_04, so both constants name one asset.
		/// </summary>
		public const string FX_UI_FIGHT_FLY_ENERGY_CRIT = "8_xinqingdian_04";

		//宠物资源
		public const string FX_8_PETRESULT_FX = "8_PetResult_fx";//宠物宝库抽卡
		public const string FX_8_PETRESULT02_FX = "8_PetResult02_fx";//宠物宝库抽卡
		public const string FX_8_jinbiui_fx = "8_jinbiui_fx";//金币ui特效
		public const string FX_8_JinbiX10 = "8_JinbiX10";//金币ui特效
		public const string FX_8_wenhao_2 = "8_wenhao_2"; //中奖试玩
		public const string FX_8_renwushuaxin = "8_renwushuaxin"; //中奖试玩
		public const string Fx_8_AdTipsAutoFly = "8_UI_AdTipsAutoFly";//广告飞行
		public const string Fx_8_jinzhu = "8_jinzhu";//广告领取转盘
		public const string Fx_8_fenxiang = "8_fenxiang";//点击分享
		public const string Fx_8_fenxiang02 = "8_fenxiang02";//领取分享奖励
		public const string FX_8_starup = "8_starup";//徽章升级界面按钮特效
		public const string FX_8_RealPVP_star = "8_RealPVP_star";//活动日历总特效
		public const string FX_8_UI_PetResult = "8_UI_PetResult";  //宠物抽卡新特效
		public const string FX_UI_LeftSoulExchange = "UI_PetSoul_path_lv_fx";//绿色
		public const string FX_UI_RightSoulExchange = "UI_PetSoul_path_lan_fx";//蓝色
		public const string FX_UI_LeftSoulExchangeEnd = "UI_PetSoul_hit_lv_fx";//绿色
		public const string FX_UI_RightSoulExchangeEnd = "UI_PetSoul_hit_lan_fx";//蓝色
		//废城
		public const string FX_CityRuins_RecoverHp = "6_huixue_01_fx";//回血
		public const string FX_CityRuins_ProtectionState = "6_hudun_01_fx";//自动复活
		//受封集市
		public const string FX_FallenWelfare_GetExp = "6_pengquanbuff_fx";//守护精灵获取经验
		//战斗中
		public const string FX_Fight_DeadFly = "6_jifei_1_fx";
		/// <summary>
		/// A numeric id kept beside FX_Fight_DeadFly's string name. The two are separate values,
		/// and changing one does not change the other.
		/// </summary>
		public const int FX_Fight_DeadFlyEffectId = 10007;
		//封印界面
		public const string FX_SignetUI_Equip = "8_FZ_anzhuang_01_fx";//锁上
		public const string FX_SignetUI_Upgrade_1 = "8_FZ_shengji_01_fx";//主特效
		public const string FX_SignetUI_Upgrade_2 = "8_FZ_shengji_02_fx";//底下
		public const string FX_SignetUI_Devour = "8_FZ_tunshi_01_fx";//吞噬有结果
		//红包
		public const string FX_UI_RedPacket_01 = "UI_RedPacket_01";

		//战斗等待开始战斗的倒计时特效
		public const string FX_CombatWaitFx = "8_zhunbei_01";
		public const string FX_CombatReadyFx = "8_zhunbei_02";
		public const string FX_CombatStartFx = "8_zhunbei_03";

		//界面金币适应特效，修改3D UI文件之后不进行检查。
		public const string FX_8_UI_GOLD = "8_UI_GOLD";

		//狂暴大开
		public const string FX_8_KUANGBAO = "8_kuangbao";

		///////配置
		public const string FX_CombatWaitFxNew = "8_daojishi_01";
		public const string FX_CombatWaitFxNew02 = "8_daojishi_02";
		public const string FX_CombatWaitFxNew03 = "8_daojishi_03";
		public const string FX_CombatFxNew = "8_UI_zhunbei";
		public const string FX_CombatFxNew02 = "8_UI_Gogogo";
		public const string FX_CombatFxNew03 = "8_UI_Gogogo01";
		public const string FX_GUARDIAN_11_SUMMON = "4_ShouHuZheZhangYu_skill_a04_star_fx";//自动出守护精灵狂暴效果

		public const string UI_Fx_8_UI_Result_saoguang_01 = "8_UI_Result_saoguang_01";//扫光

		public const string Transformation_End = "4_zuoqi_chusheng01_fx";

		public const string UI_Fx_8_GemQuickCompose_01 = "8_UI_GemQuickCompose_01";//一键合成封印

		public const string UI_Fx_8_GemCarve_01 = "8_UI_GemCarve_01";//一键合成封印

		public const string UI_Fx_8_UI_PetResult_01 = "8_UI_PetResult_01";//宠物展示界面下的入场特效

		public const string UI_Fx_8_UI_WeaponPreview = "8_UI_WeaponPreview";//神级武器预览场景经验光柱

		/////配置

		////rig
		public const string Bone_Root = "Root";
		public const string Bone_Head = "Head";
		public const string Bone_LeftWeapon = "LeftWeapon";
		public const string Bone_RightWeapon = "RightWeapon";

		//动作名字
		public const string Animation_Idle = "idle";
		/// <summary>
		/// Animation_Run is run_normal while Animation_FightRun is run, so the two run states name
		/// different clips.
		/// </summary>
		public const string Animation_Run = "run_normal";
		public const string Animation_FightIdle = "fight_idle";
		public const string Animation_FightAttack = "attack";
		public const string Animation_FightDead = "dead";
		public const string Animation_FightHurt = "hurt_normal";
		public const string Animation_FightRun = "run";
		/// <summary>
		/// Shares "idle" with Animation_Idle, so both constants name one clip.
		/// </summary>
		public const string Animation_FightDrag = "idle";
		public const string Animation_FightSitIdle = "sit_idle";
		public const string Animation_FightIceIdle = "ice_idle";
		public const string Animation_FightBegin = "begin";

		//上传头像
		public const int UPLOAD_HEAD_IMAGE = 1;
		//下载头像
		public const int DOWNLOAD_HEAD_IMAGE = 2;

		//物理层
		public static readonly int LAYER_UI_FX = LayerMask.NameToLayer("UI_FX");
		/// <summary>
		/// Each layer index is looked up once during GameConfig's static initialization.
		/// LayerMask.NameToLayer returns -1 for a name missing from the layer settings. A mask for
		/// physics or camera culling is 1 &lt;&lt; index, so index 5 gives 32.
		/// </summary>
		public static readonly int LAYER_UI = LayerMask.NameToLayer("UI");
		public static readonly int LAYER_UI_3D_BELOW = LayerMask.NameToLayer("UI_3D_BELOW");
		public static readonly int LAYER_UI_3D = LayerMask.NameToLayer("UI_3D");

		/// <summary>
		/// TransparentFX and UI are Unity built-in layers (indices 1 and 5), so those two resolve
		/// in any project. The other names depend on the project's layer settings.
		/// </summary>
		public static readonly int LAYER_FX = LayerMask.NameToLayer("TransparentFX");
		public static readonly int LAYER_Actor = LayerMask.NameToLayer("Actor");
		public static readonly int LAYER_Player = LayerMask.NameToLayer("Player");
		public static readonly int LAYER_Decor = LayerMask.NameToLayer("Decor");
		public static readonly int LAYER_SmallObject = LayerMask.NameToLayer("SmallObject");
		public static readonly int LAYER_BigObject = LayerMask.NameToLayer("BigObject");
		public static readonly int LAYER_Object = LayerMask.NameToLayer("Object");
		public static readonly int LAYER_Shadow = LayerMask.NameToLayer("Shadow");
		public static readonly int LAYER_Map = LayerMask.NameToLayer("Map");
		public static readonly int LAYER_Navigation = LayerMask.NameToLayer("Navigation");
		public static readonly int LAYER_Skybox = LayerMask.NameToLayer("Skybox");
		//tag
		public static string TAG_Camera = "Camera";
		/// <summary>
		/// The tag strings are mutable statics, unlike the const names above, so a reassignment is
		/// seen by every later reader.
		/// </summary>
		public static string TAG_Npc = "Npc";
		public static string TAG_PatrolNpc = "PatrolNpc";
		public static string TAG_Monster = "Monster";
		public static string TAG_OtherPlayer = "OtherPlayer";
		public static string TAG_Player = "Player";
		public static string TAG_Spark = "Spark";


		public const int CombatId_PvpLadder = 11;
		public const int CombatId_AdvancedPvpQualifyingCombat = 12;
		public const int CombatId_AdvancedPvpFinalCombat = 12;
		public const int CombatId_VirtualBattle = 13;

		/// <summary>
		/// Four combat ids, 14 to 17. The array object is shared and writable, so a caller that
		/// changes an element changes it for every reader.
		/// </summary>
		public static int[] CombatId_CityRuins = new int[]{14,15,16,17};

		/// <summary>
		/// Being a byte, this length can be at most 255. Its value of 59 fixes the size of
		/// EncryptNum below, which is allocated once from it.
		/// </summary>
		public const byte EncryptLength = 59;
		//encrypt file num
		public static byte[] EncryptNum = new byte[EncryptLength];

		//平台类型  master
		public static LoginPlatformType platformType;
		//默认摆摊品质记录
		public static List<QTradeCommonType> TradeCommonList = new List<QTradeCommonType>{
			QTradeCommonType.PET, 
			QTradeCommonType.SPIRIT,
			QTradeCommonType.BEAST_SOUL,
			QTradeCommonType.SIGNET,
		};
	}
}
