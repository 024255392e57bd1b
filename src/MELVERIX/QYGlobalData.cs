/*
 * Keeps client-wide session state in a lazily created singleton: map ids and scene checks, the
 * last combat, mount flags, head state, reminder flags, wedding orders and a server clock. DoInit
 * loads saved preferences from QYSerializeData. RegisterMsgHandler binds server messages and one
 * QEventCenter event to private handlers. Destroy unbinds them, runs Cleanup and drops the
 * instance, so the next Instance read builds a new object. Request methods send protobuf messages
 * whose response handlers store the result and raise events or reminder updates. The server clock
 * is a pair of server seconds and the local realtimeSinceStartup at sync time, and every time and
 * day helper derives from that pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using ProtoBuf;

namespace MELVERIX
{
    [ExportToLua]
    public class QYGlobalData : QBaseData
    {
        /// <summary>
        /// Epoch base for GetCurrDateTime, which adds the synced server seconds plus TimeZone to
        /// it.
        /// </summary>
        public static DateTime INIT_DATETIME = new DateTime(1970, 1, 1, 0, 0, 0);

        /// <summary>
        /// Offset added as seconds in GetCurrDateTime. It is static, so it outlives Destroy, and it
        /// is overwritten by every server-time response.
        /// </summary>
        public static int TimeZone = 0;

        #region old

        /// <summary>
        /// 弹幕开关
        /// </summary>
        public bool IsBarrageOn;

        /// <summary>
        /// 弹幕颜色选择
        /// </summary>
        public int BarrageColorId;

        /// <summary>
        /// 仅用于观看战斗回放, 战斗回放的战斗模式固定始终为 2֡（完成所有战斗后保持BattleExitState的状态）
        /// </summary>
        [ExportToLua]
        public bool KeepBattleCamera;

        /// <summary>
        /// 玩家当前总战力, 数据来自拆分战力
        /// </summary>
        [ExportToLua]
        public int TotalCombateffectiveness;

        /// <summary>
        /// 前端临时总战力
        /// </summary>
        public int OldTotalCombatEffectiveness;

        /// <summary>
        /// 总战力是否更新状态标识
        /// </summary>
        public bool needUpdatePetCombatEffect;

        /// <summary>
        /// 上一张地图ID
        /// </summary>
        public int preMapId;

        /// <summary>
        /// 当前地图ID
        /// </summary>
        private int currentMapId;

        /// <summary>
        /// 当前工会战场景ID
        /// </summary>
        public int GuildFightSceneId;
        public int GuildSceneId;

        /// <summary>
        /// 当前地图配置
        /// </summary>
        private MapCfg currentMapConfig;

        /// <summary>
        /// 剧情战斗胜利后是否进入自动行走
        /// </summary>
        public bool ActivityCombatWin;

        #region 个性档案相关

        /// <summary>
        /// 是否在个性档案室处于语音通话状态
        /// </summary>
        [ExportToLua]
        public bool IsInPersonalZoneVoice;

        /// <summary>
        /// 是否在私聊窗口室处于语音通话状态
        /// </summary>
        public bool IsInPrivateChatVoice;

        /// <summary>
        /// 玩家的活动的传送点位置
        /// </summary>
        [ExportToLua]
        public Vector3 ActivityRandomPositioin;

        #endregion

        #region 婚礼历程回顾相关

        /// <summary>
        /// 婚礼历程视频播放完是否打开登记结婚界面
        /// </summary>
        [ExportToLua]
        public bool OpenMarryUiAfterWeddingVideo;

        /// <summary>
        /// 是否回顾婚礼历程
        /// </summary>
        [ExportToLua]
        public bool IsReviewWeddingVideo;
        #endregion

        #region 融合相关
        /// <summary>
        /// Cutscene 传入的参数标记获取当前的塔信息
        /// </summary>
        [ExportToLua]
        public int Et_SelectedTower;
        /// <summary>
        /// Cutscene 传入的参数标记当前的解锁到宝物塔
        /// </summary>
        [ExportToLua]
        public int Et_OpenedMaxTower;
        /// <summary>
        /// Cutscene 传入的参数标记当前的宝物塔的最大层数
        /// </summary>
        [ExportToLua]
        public int Et_MaxTowerMaxFloor;
        /// <summary>
        /// Cutscene 传入的参数标记当前的宝物塔通关的到达的层数
        /// </summary>
        [ExportToLua]
        public int Et_MoveToFloor;
        #endregion
        #region 藏宝图连续使用
        /// <summary>
        /// 藏宝图使用的个数
        /// </summary>
        [ExportToLua]
        public int TreasureMapAutoUsedCount;
        #endregion
        #region 获得称号动画播放
        public  bool isGetNewTitle;
        public int getNewTitleId;
        #endregion

        #region 走路到指定的NPC停下来与他对话 
        public bool IsHosting;

        /// <summary>
        /// 0 正当速度；1 加速一倍；2 加速两倍
        /// </summary>
        public int CombatSpeedUpIndex;

        /// <summary>
        /// 与NPC对话的状态，在对话的时候禁止玩家发生移动或者其他的任何操作。除了关闭对话窗口
        /// </summary>
        private bool _is_talking_to_npc = false;

        #endregion

        /// <summary>
        /// 玩家头顶状态
        /// 播放休息状态 2、休息状态 播放引导状态 3、引导状态 普通状态0
        /// </summary>
        [ExportToLua]
        public int playerHeadState = 0;

        /// <summary>
        /// 在野外遭遇战之前玩家是否可以采集物品
        /// </summary>
        [ExportToLua]
        public bool encounteredBattle = false;

        /// <summary>
        /// 位移状态，如果玩家有坐骑、翅膀、变身等
        /// </summary>
        public int MountState = 0;

        /// <summary>
        /// 当前进行爬塔的塔层
        /// </summary>
        public int CachedEternalTowerCfgId = 0;
        /// <summary>
        /// 是否正在加载资源，比如场景、角色的军团。
        /// </summary>
        [ExportToLua]
        public volatile bool IsInLoading = false;

        public SyncCompareNotesResultPush CachedCompareNotesResult;
        #endregion

        #region 快捷方式定位

        /// <summary>
        /// 获取快捷方式定位信息和定位参数
        /// </summary>
        public int ShortcutType, ShortcutValue;

        #endregion

        #region 获取服务器时间

        /// <summary>
        /// 服务器同步时间秒数
        /// </summary>
        private int serverTimeSeconds;
        
        /// <summary>
        /// 本地记录同步时间秒数
        /// </summary>
        private float localSyncSeconds;

        #endregion

        /// <summary>
        /// 合服相关信息
        /// </summary>
        public MergeGiftInfoDto MergeServerInfo;
        
        public string cacheUIName;
        
        public bool isAlreadyPrompt;

        #region 结婚系统

        /// <summary>
        /// Replaced wholesale by GetWeddingInfo_Handler and read by every wedding check below.
        /// While it is null, all of those checks return false.
        /// </summary>
        [ExportToLua]
        public MarryOrderDto ComingMarryOrder = null;

        /// <summary>
        /// 与我相关的婚宴信息（结婚中单身狂喜婚期）
        /// </summary>
        public MarryOrderDto My_Marry_Order = null;
        #endregion

        /// <summary>
        /// Written only through the write-only NewItemOpen property. While true,
        /// IsShowBackUserRemindEffect returns true without looking at scores.
        /// </summary>
        private bool IsHasNewItemOpen;

        #region 是否显示被万能推荐卡片活动
        [ExportToLua]
        public bool isReminderPetUpStar = true;
        #endregion

        #region 可强化装备是否取消优先,记录下载装备强化装备id
        [ExportToLua]
        public List<int> canIntensifyList = new List<int>();
        #endregion

        #region 城址废墟场景
        /// <summary>
        /// 当前监狱层数
        /// </summary>
        [ExportToLua]
        public int CityRuinsLayer = 1;
        #endregion

        #region 品质兑换提示
        /// <summary>
        /// 提示：是否显示兑换勇气的红点
        /// </summary>
        private bool mExchangEffectRemind = true;
        #endregion

        #region 当前解锁的地图
        /// <summary>
        /// Filled by AddUnlockMap, which skips ids of 100 or more and duplicates. IsMapUnlocked
        /// scans it linearly.
        /// </summary>
        public List<int> UnlockedMaps = new List<int>();
        #endregion

        //玩家当前的战斗信息
        #region 战斗信息
        /// <summary>
        /// 记录下载战斗的类型和组队和报名出发前往下了重连界面
        /// </summary>
        public QCombatInfo CombatInfo = new QCombatInfo();
        #endregion

        #region 限时钻石
        /// <summary>
        /// 提示 显示时间间隔
        /// </summary>
        private int mTheIntervalTimeDiamond = 6;
        /// <summary>
        /// 提示 限时钻石显示时间间隔
        /// </summary>
        private int mTheIntervalTimelimitDiamond = 2;
        /// <summary>
        /// 当前要显示的钻石类型
        /// </summary>
        private QAttributeType mCurrentShowDiamondType = QAttributeType.CFG_ID_BLUE_DIAMOND;
        #endregion

        #region 祝福活动
        /// <summary>
        /// 提示：是否显示祝福活动红点
        /// </summary>
        private bool mPrayffectRemind = true;
        #endregion

        #region 有关团购界面
        /// <summary>
        /// 团购运营活动版本更新
        /// </summary>
        public bool IsShowGroupPurchase = true;

        /// <summary>
        /// 团购页签红点记录的时间
        /// </summary>
        [ExportToLua]
        public string GroupPurchaseOpenTime = string.Empty;

        #endregion

        #region DoInit

        /// <summary>
        /// Runs the resets through their properties, so the CurrentMapId setter also copies the
        /// prior id into preMapId. It also caches the mode manager that needBlockMessages
        /// dereferences, so that property needs DoInit to have run first.
        /// </summary>
        protected override void DoInit()
        {
            CurrentMapId = 0;

            WillOpenPanelId = 0;

            gameModeMgr = QGameModeManager.Instance;

            // The default of 1 means the barrage is on when nothing has been saved. Any stored
            // value other than 1 reads as off.
            IsBarrageOn = QYSerializeData.GetInt("barrage_on", 1) == 1;

            BarrageColorId = QYSerializeData.GetInt("barrage_color_id", 0);

            KeepBattleCamera = QYSerializeData.GetInt("KeepBattleCamera", 0) == 1;

            // Taken as stored, with no clamp to the documented 0 to 2 range.
            CombatSpeedUpIndex = QYSerializeData.GetInt("BattleSpeedUp", 0);
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Destroy calls this after unregistering handlers. Field state is not reset here; it is
        /// dropped along with the instance.
        /// </summary>
        public override void Cleanup()
        {

        }
        #endregion

        #region Destroy

        /// <summary>
        /// Unregisters first so no handler can fire on an instance being torn down, then nulls the
        /// static so Instance constructs a fresh object next time. It does nothing when no instance
        /// exists.
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        #endregion

        #region RegisterMsgHandler

        /// <summary>
        /// Every pairing here must be mirrored with the same handler in UnregisterMsgHandler, or
        /// Destroy leaves a handler bound to a discarded instance.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((UInt16)ProtoBuf.MsgIdEnum.PUSH_ERROR, PushError_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_GET_SERVER_TIME, GetServerTimeResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_GET_MERGE_SERVER_INFO, GetMergeServerInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)ProtoBuf.MsgIdEnum.PUSH_FIRE_FLOWER, CreateSpark_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_GET_WEDDING_INFO, GetWeddingInfo_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)ProtoBuf.MsgIdEnum.PUSH_TIMED_NOTICE, PushTimedNotice_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)ProtoBuf.MsgIdEnum.PUSH_AUCTION_TRADE_ITEM_FAIL, AutionTradeItemFail_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_BUY_BACK_ITEM, GetBuyBackItemRespone_Hander);
            QMessageService.Instance.RegisterMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_CLAIM_BACK_SCORE_REWARD, GetClaimBackScoreRewardRespone_Hander);
            // The only subscription that goes through QEventCenter rather than the message
            // service.
            QEventCenter.Instance.RegisterEvent(QEventType.ON_ENTER_MAPLOADED_MARRY_CUTSCENE, EnterMarryCutScene_Handler);
        }

        #endregion

        #region UnregisterMsgHandler

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)ProtoBuf.MsgIdEnum.PUSH_ERROR, PushError_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_GET_SERVER_TIME, GetServerTimeResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_GET_MERGE_SERVER_INFO, GetMergeServerInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)ProtoBuf.MsgIdEnum.PUSH_FIRE_FLOWER, CreateSpark_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_GET_WEDDING_INFO, GetWeddingInfo_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)ProtoBuf.MsgIdEnum.PUSH_TIMED_NOTICE, PushTimedNotice_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)ProtoBuf.MsgIdEnum.PUSH_AUCTION_TRADE_ITEM_FAIL, AutionTradeItemFail_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_BUY_BACK_ITEM, GetBuyBackItemRespone_Hander);
            QMessageService.Instance.UnregisterMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_CLAIM_BACK_SCORE_REWARD, GetClaimBackScoreRewardRespone_Hander);
            QEventCenter.Instance.UnregisterEvent(QEventType.ON_ENTER_MAPLOADED_MARRY_CUTSCENE, EnterMarryCutScene_Handler);
        }

        #endregion

#region old

        #region Members

        #region Static

        private static QYGlobalData instance = null;

        #endregion

        #region Instance
        [ExportToLua]
        public static QYGlobalData Instance
        {
            get
            {
                // Created on first read. After Destroy the field is null again, so this line
                // builds a replacement.
                return instance ?? (instance = new QYGlobalData());
            }
        }
        #endregion

        private QGameModeManager gameModeMgr;

        #region needBlockMessages

        /// <summary>
        /// 在一部分场合，如过场动画、加载场景的时候不处理服务器下发的MapObjListAOIChange推送和NoticeChatMessage的聊天推送
        /// (服务器对新的聊天推送做了协议判断，低于某个版本的客户端过滤掉这类消息，但是为兼容老的客户端这里暂时保留这个判断）
        /// </summary>
        public bool needBlockMessages
        {
            get
            {
                // True while loading or while the cached mode manager reports cutscene mode. It
                // throws if DoInit has not set gameModeMgr.
                return IsInLoading || gameModeMgr.IsInCutsceneMode;
            }
        }

        #endregion

        #region Position

        public Vector3 Position
        {
            get
            {
                // Reads through CurrentMap without a null check, so it needs a loaded map.
                return CurrentMap.player.GetActorPosition();
            }
        }

        #endregion

        #region CurrentMapId

        [ExportToLua]
        public int CurrentMapId
        {
            get
            {
                return currentMapId;
            }
            set
            {
                // Records the outgoing id before overwriting it. Setting 10 and then 20 leaves
                // preMapId 10; setting 20 again makes preMapId 20 as well.
                preMapId = currentMapId;

                currentMapId = value;
            }
        }

        /// <summary>
        /// 判断当前地图是否可以召唤宠/变身/骑乘
        /// </summary>
        public bool IsAllowTranfer
        {
            get
            {
                // A missing map config yields false. Otherwise any nonzero IsTransformation allows
                // the action.
                MapCfg config = CfgManager.GetConfigById<MapCfg>(CurrentMapId, false);
                if (config != null)
                {
                    return config.IsTransformation != 0;
                }
                return false;
            }
        }
        #endregion

        #region CurrentMapConfig

        [ExportToLua]
        public MapCfg CurrentMapConfig
        {
            get
            {
                // Reloads when nothing is cached or when the cached Id differs from currentMapId.
                // With map 12 cached and the id changed to 15, the next read reloads. A failed
                // lookup stays null and is retried on every read.
                if (currentMapConfig == null || currentMapConfig.Id != currentMapId)
                {
                    currentMapConfig = CfgManager.GetConfigById<MapCfg>(currentMapId, false);
                }
                return currentMapConfig;
            }
        }

        #endregion

        #region IsInCityRuinsScene

        /// <summary>
        /// 是否在城址废墟场景
        /// </summary>
        public bool IsInCityRuinsScene
        {
            get
            {
                // Integer division maps ids 500 to 599 to 5. For example 537 gives true and 499
                // gives 4, which is false. This is the same rule as IsCityRuinsScene.
                return CurrentMapId / 100 == 5;
            }
        }

        #endregion

        #region IsInGuildFightScene

        /// <summary>
        /// 是否在工会战场景
        /// </summary>
        public bool IsInGuildFightScene
        {
            get
            {
                // Each of the three properties here applies its scene predicate to the current map
                // id.
                return IsGuildFightScene(CurrentMapId);
            }
        }

        public bool IsInWeddingScene
        {
            get
            {
                return IsWeddingScene(CurrentMapId);
            }
        }

        public bool IsInGuildScene
        {
            get
            {
                return IsGuildScene(CurrentMapId);
            }
        }

        #endregion

        #region IsCityRuinsScene

        /// <summary>
        /// 是否是城址废墟场景
        /// </summary>
        public bool IsCityRuinsScene(int sceneId)
        {
            // For example 512 / 100 is 5, so it matches, while 5000 / 100 is 50, so it does not.
            return sceneId / 100 == 5;
        }

        #endregion

        #region IsGuildFightScene

        /// <summary>
        /// 是否是工会战场景
        /// </summary>
        public bool IsGuildFightScene(int sceneId)
        {
            // Matches any id ending in 601 modulo 1000: 601, 1601 and 7601 all pass, and 602
            // fails. Negative ids give a negative remainder and never match.
            return sceneId % 1000 == 601;
        }

        #endregion

        #region IsWildScene

        /// <summary>
        /// 野外场景
        /// </summary>
        public bool IsWildScene(int eScene, int sceneId)
        {
            // Both conditions must hold: eScene exactly 2048 and a scene id below 100, which
            // includes negative ids.
            return (eScene == 2048 && sceneId < 100);
        }

        #endregion

        #region IsGuildScene

        /// <summary>
        /// 是否工会场景
        /// </summary>
        public bool IsGuildScene(int sceneId)
        {
            // Accepts 400 itself or any id from 400000 to 400999, since sceneId / 1000 must be
            // 400. For example 400123 passes and 4001 gives 4, which fails.
            if (sceneId == 400 || sceneId / 1000 == 400)
            {
                return true;
            }
            return false;
        }

        #endregion

        public bool IsWeddingScene(int sceneId)
        {
            // Only the exact id matches. IsInWeddingScene and the guest and couple checks depend
            // on it.
            return sceneId == 701;
        }

        [ExportToLua]
        public bool IsShowExchangRemind
        {
            get
            {
                return mExchangEffectRemind;
            }

            set
            {
                mExchangEffectRemind = value;
                // Every assignment pushes an update to the remind manager, even when the value is
                // unchanged.
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.EXCHANGE_ACTIVITY, hasNew = mExchangEffectRemind });
            }
        }

        /// <summary>
        /// Null until a map controller is assigned. ChangePlayerHeadState and CreateSpark_Handler
        /// test for null, but Position does not.
        /// </summary>
        public QMapController CurrentMap
        {
            get;
            set;
        }

        public QGuildFightController GuildFightController
        {
            get;
            set;
        }

        public string WillLoadSceneName
        {
            get;
            set;
        }

        public int WillOpenPanelId
        {
            get;
            set;
        }

        public CachedMapState CachedMapState
        {
            get;
            set;
        }

        public bool IsMapUnlocked(int mapID)
        {
            return UnlockedMaps.Contains(mapID);
        }

        public void AddUnlockMap(int mapId)
        {
            // Ids of 100 or more are ignored without notice, and a repeated id is added only once.
            // For example 42 is stored and 150 is not.
            if (mapId < 100 && !UnlockedMaps.Contains(mapId))
            {
                UnlockedMaps.Add(mapId);
            }
        }

        /// <summary>
        /// True only when the map has a config, its ExplorationCombatList is non-empty, the id is
        /// in UnlockedMaps and the mode manager allows exploring. A missing config gives false
        /// without checking the rest.
        /// </summary>
        public bool CanExploreMap(int mapID)
        {
            bool rt = false;
            MapCfg cfg = CfgManager.GetConfigById<MapCfg>(mapID, false);
            if (cfg != null && !string.IsNullOrEmpty(cfg.ExplorationCombatList))
            {
                rt = (IsMapUnlocked(mapID) && QGameModeManager.Instance.CanOpenExplore);
            }
            return rt;
        }

        /// <summary>
        /// 保存最近的战斗信息
        /// </summary>
        /// <param name="type">战斗类型</param>
        /// <param name="dto">战斗数据</param>
        /// <param name="wave">当前第几波战斗</param>
        public void SaveCombatInfo(CombatType type, CombatDto dto, int wave, CombatDescCfg combatCfg, int join_combat_type = 0)
        {
            // Overwrites the fields of the one shared CombatInfo object rather than replacing it,
            // so anything holding that reference sees the new combat.
            this.CombatInfo.combatType = type;
            // Narrowed to short. In the default unchecked context, a wave above 32767 wraps to a
            // negative value.
            this.CombatInfo.waveCount = (short)wave;
            this.CombatInfo.combatDto = dto;
            // Goes through the combatCfg setter, which also recomputes isAlwaysShowCountdown.
            this.CombatInfo.combatCfg = combatCfg;
            // The int is cast to the enum without validation. The default 0 gives the enum's zero
            // value.
            this.CombatInfo.joinCombatType = (JoinCombatType)join_combat_type;
            // Cleared on each save, so an opponent name must be assigned after this call for
            // IsOpponentPlayer to report a player.
            this.CombatInfo.OpponentName = null;
        }

        /// <summary>
        /// 战斗中的对手是玩家
        /// </summary>
        public bool IsOpponentPlayer()
        {
            // A null or empty name counts as a non-player opponent.
            return !string.IsNullOrEmpty(this.CombatInfo.OpponentName);
        }

        #region 固定员工相关
        /// <summary>
        /// 是打开固定员工
        /// </summary>
        public bool IsOpenGuardianUI
        {
            get;
            set;
        }
        #endregion

        #region 关卡相关

        /// <summary>
        /// 打开关卡地图界面的时候默认章节ID
        /// </summary>
        public int SelectedChapterId
        {
            get;
            set;
        }

        /// <summary>
        /// 打开关卡地图界面的时候根据默认或者跳转点击的Boss关进入对话选择后的保存的关卡ID
        /// </summary>
        public int SelectedLevelId
        {
            get;
            set;
        }

        #endregion

        #region 与NPC对话

        /// <summary>
        /// 与NPC对话的状态
        /// </summary>
        [ExportToLua]
        public bool IsTalkingToNpc
        {
            get { return _is_talking_to_npc; }
            set
            {
                _is_talking_to_npc = value;

                // Only clearing the flag has a side effect: it hides the auto-pathfinding UI.
                // Setting it to true changes state only.
                if (!_is_talking_to_npc)
                {
                    QCommon.ShowAutoPathFindingUi(false);
                }
            }
        }

        #endregion

        #region 伙伴战斗

        /// <summary>
        /// 改变玩家头顶状态
        /// </summary>
        public void ChangePlayerHeadState(int newState)
        {
            // A request to go from state 3 to 1 is dropped entirely, with no local change and no
            // server request. If 0 is requested while exploring, 2 is stored instead and the local
            // actor is left alone. Otherwise the new state is stored and applied to the actor when
            // a map exists. For example, with state 3 a request for 1 returns at once, and a
            // request for 0 while exploring stores and sends 2.
            int state = playerHeadState;
            if (state == 3 && newState == 1)
            {
                return;
            }
            //离开地图的时候状态改为none，回到地图时切回去
            if (newState == 0 && QGameModeManager.Instance.IsInExploringMode)
            {
                playerHeadState = 2;
            }
            else
            {
                playerHeadState = newState;
                if (null != CurrentMap)
                    CurrentMap.player.ChangeActorState((PlayerState)playerHeadState);
            }
            // Reached on every path except the early return, so the server receives the value
            // actually stored, such as 2 rather than the requested 0.
            QMapData.Instance.RequestChangePlayerState((PlayerState)playerHeadState);
        }

        #endregion

        #region 位移状态
        /// <summary>
        /// 设置运动状态，包括飞行、巡游、飞天、升空、滑行、驾驭
        /// </summary>
        public void SetMountState(int newState)
        {
            // The six flags form three exclusive pairs: slip and fly, control and up-sky,
            // transform and cruise. Each flag present in newState clears its partner's bit, placed
            // by QCommon.Get2Power, and then ORs itself in. Bits not in newState are never removed
            // here, and flags outside these six are ignored. When both members of a pair are
            // passed, the later check runs last.
            if ((newState & (int)MountStateConsts.MOUNT_SLIP) > 0)
            {
                MountState = (MountState & ~(1 << QCommon.Get2Power((int)MountStateConsts.MOUNT_FLY))) | (int)MountStateConsts.MOUNT_SLIP;
            }
            if ((newState & (int)MountStateConsts.MOUNT_FLY) > 0)
            {
                MountState = (MountState & ~(1 << QCommon.Get2Power((int)MountStateConsts.MOUNT_SLIP))) | (int)MountStateConsts.MOUNT_FLY;
            }
            if ((newState & (int)MountStateConsts.MOUNT_CONTROL) > 0)
            {
                MountState = (MountState & ~(1 << QCommon.Get2Power((int)MountStateConsts.MOUNT_UP_SKY))) | (int)MountStateConsts.MOUNT_CONTROL;
            }
            if ((newState & (int)MountStateConsts.MOUNT_UP_SKY) > 0)
            {
                MountState = (MountState & ~(1 << QCommon.Get2Power((int)MountStateConsts.MOUNT_CONTROL))) | (int)MountStateConsts.MOUNT_UP_SKY;
            }
            if ((newState & (int)MountStateConsts.MOUNT_TRANSFORM) > 0)
            {
                MountState = (MountState & ~(1 << QCommon.Get2Power((int)MountStateConsts.MOUNT_CRUISE))) | (int)MountStateConsts.MOUNT_TRANSFORM;
            }
            if ((newState & (int)MountStateConsts.MOUNT_CRUISE) > 0)
            {
                MountState = (MountState & ~(1 << QCommon.Get2Power((int)MountStateConsts.MOUNT_TRANSFORM))) | (int)MountStateConsts.MOUNT_CRUISE;
            }
        }

        /// <summary>
        /// 查询位移状态是否包含某个状态
        /// </summary>
        public bool ContainsMountState(int state)
        {
            // True when any bit of the given mask is set. A mask of 0 always gives false.
            return (MountState & state) != 0;
        }

        public bool IsInTransformationState()
        {
            // Needs a map config that allows transformation and a positive transfer config id.
            // Reading CurrentMapConfig may reload it if the map changed.
            if (CurrentMapConfig != null && CurrentMapConfig.IsTransformation != 0 && QYPlayerInfoData.Instance.TransformationInfo.transfer_cfg_id > 0)
                return true;
            return false;
        }
        #endregion


        /// <summary>
        /// 计算更新全部战力，包含人物、道具、技能、天赋、伙伴、遗物
        /// </summary>
        [ExportToLua]
        public void UpdateTotalCombatEffect(bool update_pet = true)
        {
            // The order matters: the protect list is refreshed, pet values optionally recomputed
            // and the player value recalculated before the sum is taken, so the total uses fresh
            // parts.
            var petSys = QYPetData.Instance;
            var playerInfoSys = QYPlayerInfoData.Instance;
            petSys.UpdatePetProtectList();
            if (update_pet)
            {
                petSys.UpdateAllPetCombatEffect();
            }
            playerInfoSys.CalulateCombatEffect();
            // The float-valued sum is truncated by the int cast; for example 1234.9 becomes 1234.
            TotalCombateffectiveness = (int)( playerInfoSys.PlayerCombatEffectiveness + petSys.PetFrontTotalCombatEffect);
            // Zero marks an unset baseline, so only the first computation seeds it. For example, a
            // first total of 5000 sets both fields to 5000, and later totals leave it alone here.
            if (OldTotalCombatEffectiveness == 0)
            {
                OldTotalCombatEffectiveness = TotalCombateffectiveness;
            }
            QEventCenter.Instance.SendEvent(QEventType.UI_EVENT_SUM_POWER_CHANGE, null);
            QCommon.PopupCombatEffectiveness();
        }
        /// <summary>
        /// 发起挑战永恒之塔
        /// </summary>
        [ExportToLua]
        public void RequestChallengeEternalTower(int cfg_id)
        {
            // The floor id is cached before sending, so it is available when the combat result
            // comes back. The request's pet_guard_list is handed to QYPetData before the message
            // goes out.
            this.CachedEternalTowerCfgId = cfg_id;
            ChallengeCombatRequest req = new ChallengeCombatRequest();
            req.combat_type = CombatType.COMBAT_AION_BATTLE;
            req.challenge_cfg_id = cfg_id;
            QYPetData.Instance.SetProtectPetIdListForCombat(req.pet_guard_list);
            QMessageService.Instance.SendLogicMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_CHALLENGE_COMBAT, req);
        }
        #region 消息处理

        private void PushError_Handler(QProtoMessage msg)
        {
            ErrorPush error = (ErrorPush)msg.Msg;
            // Runs before the error-code switch, so the failed message's cached send entry is
            // dropped for every error code, including codes with no case below.
            QMessageService.Instance.RemoveMsgFromCachedSendMsgDic((int)error.msg_id);
            switch ((ErrorCodeEnum)error.error_id)
            {
                case ErrorCodeEnum.SERVER_ERROR:
                    // A server error always ends the session by forcing a return to the login
                    // scene with the server's text.
                    QGameManager.Instance.ForceToLoginScene(error.err_info);
                    break;
                case ErrorCodeEnum.CLIENT_ERROR://客户端错误码用于需要针对错误码内容进行同步修改的情况，直接弹出二次确认窗口
                    // The popup has a single Ignore button with a null callback, and it is shown
                    // only on the Windows login platform. The resync below runs on every platform.
                    if (GameConfig.platformType == LoginPlatformType.LOGIN_WINDOWS)
                    {
                        List<string> btnNameList = new List<string>() { QLanguage.GetLangCustom("Common_Ignore") };
                        List<QCommonPopupUIController.Callback> callbacks = new List<QCommonPopupUIController.Callback>() { null };
                        QCommon.CreateCommonPopup(error.err_info, btnNameList, callbacks, 0);
                    }
                    // Re-fetches the data the failed request touched: item requests, plus the two
                    // raw ids 2633 and 4002, reload the bag; gem requests reload gems; task
                    // completion reloads tasks; and a failed combat end raises an event. Any other
                    // id gets no resync.
                    switch (error.msg_id)
                    {
                        case (uint)MsgIdEnum.MSG_USE_ITEM:
                        case (uint)MsgIdEnum.MSG_USE_REPWORD_ITEM:
                        case (uint)MsgIdEnum.MSG_USE_ITEM_NEW:
                        case (uint)MsgIdEnum.MSG_SELECT_REMAIN_ITEM:
                        case (uint)MsgIdEnum.MSG_USE_REPWORD_ITEM_NEW:
                        case (uint)MsgIdEnum.MSG_USE_SELECT_ITEM:
                        case (uint)MsgIdEnum.MSG_USE_SELECT_ITEM_NEW:
                        case (uint)MsgIdEnum.MSG_USE_EXCHANGE_ITEM:
                        case (uint)MsgIdEnum.MSG_USE_EXCHANGE_ITEM_NEW:
                        case (uint)MsgIdEnum.MSG_ON_CLICK_FIND_ITEM:
                        case (uint)MsgIdEnum.MSG_ON_CLICK_FIND_ITEM_NEW:
                        case (uint)MsgIdEnum.MSG_DROP_ITEM:
                        case (uint)MsgIdEnum.MSG_SELL_ITEM:
                        case (uint)MsgIdEnum.MSG_USE_ITEM_MINE:
                        case (uint)MsgIdEnum.MSG_GET_GIVE_PET_REWARD:
                        case 2633:
                        case 4002:
                            QYBagData.Instance.RequestGetBag();
                            break;
                        case (uint)MsgIdEnum.MSG_EQUIP_GEM:
                        case (uint)MsgIdEnum.MSG_UNEQUIP_GEM:
                            QYGemData.Instance.RequestGetGemList();
                            break;
                        case (uint)MsgIdEnum.MSG_COMPLETE_TASK:
                            {
                                QTaskDataNew.Instance.RequestGetTaskInfo();
                            }
                            break;
                        case (uint)MsgIdEnum.MSG_ON_CLIENT_COMBAT_END:
                            {
                                QEventCenter.Instance.SendEvent(QEventType.ON_CLIENT_COMBAT_END_ERROR, null);
                            }
                            break;
                    }
                    break;
            }
        }

        public void ResetShortcut()
        {
            // -1 in both fields marks that no shortcut is pending.
            ShortcutType = -1;
            ShortcutValue = -1;
        }


        #region 服务器同步时间

        /// <summary>
        /// Takes a server time from the caller instead of a response and re-anchors the local clock
        /// to it. It then runs the activity-open check on every call.
        /// </summary>
        public void ResetServerTime(int serverTime)
        {
            serverTimeSeconds = serverTime;
            // realtimeSinceStartup is not affected by timeScale, so the derived server time keeps
            // advancing while the game is paused or slowed.
            localSyncSeconds = Time.realtimeSinceStartup;

            CheckActivityEveryTimeHeartBeat();
        }

        public void RequestGetServerTime()
        {
            GetServerTimeRequest msg = new GetServerTimeRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_SERVER_TIME, msg);
        }

        /// <summary>
        /// The clock fields and the static TimeZone are written before the timer setters run, so
        /// those setters read the new server time.
        /// </summary>
        private void GetServerTimeResponse_Handler(QProtoMessage msg)
        {
            GetServerTimeResponse response = (GetServerTimeResponse)msg.Msg;
            serverTimeSeconds = response.now_time;
            TimeZone = response.time_zone;
            localSyncSeconds = Time.realtimeSinceStartup;
            
            //怪物刷新
            QRefreshMonsterData.Instance.SetEvent();
            //虚空战场
            QVirtualBattleData.Instance.SetVirtualBattleEvent();
            //双倍充值
            QRechargeBonusData.Instance.SetRechargeActivityTimeEvent();
            // Compares the blessing prompt weekday with the server weekday and persists the tips
            // flag when they differ. For example, a prompt day of 5 on a server weekday of 3
            // writes 1.
            int day = GetBlessingPromptDay();
            int serverDay = QCommon.GetDayOfWeek(GetCurrDateTime());
            if (serverDay != day)
            {
                QYSerializeData.SetInt("LimitDiamondChangTips", 1);
            }
        }

        #endregion

        /// <summary>
        /// 获取合服信息
        /// </summary>
        public void RequestMergeServer()
        {
            GetMergeServerInfoRequest msg = new GetMergeServerInfoRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_MERGE_SERVER_INFO, msg);
        }

        /// <summary>
        /// 获取合服信息结果
        /// </summary>
        private void GetMergeServerInfoResponse_Handler(QProtoMessage msg)
        {
            GetMergeServerInfoResponse response = (GetMergeServerInfoResponse)msg.Msg;
            // Replaced by each response, and it may become null if the response carries none.
            MergeServerInfo = response.merge_info;
        }

        public DateTime GetCurrDateTime()
        {
            // For example, server seconds of 3600 with a TimeZone of 28800 give 32400 seconds past
            // the epoch base, which is 09:00 on the epoch day.
            return INIT_DATETIME.AddSeconds(GetCurrTime() + TimeZone);
        }

        [ExportToLua]
        public int GetCurrTime()
        {
            // Elapsed local time since the last sync is truncated to whole seconds. For example, a
            // sync at server 1000 and local 50.0, read at local 62.7, gives 1012. Before any sync
            // both fields are 0, so this returns whole seconds since startup.
            return serverTimeSeconds + (int)(Time.realtimeSinceStartup - localSyncSeconds);
        }

        /// <summary>
        /// 获取当天秒数
        /// </summary>
        [ExportToLua]
        public int GetCurrSeconds()
        {
            var now = GetCurrDateTime();
            // Seconds since local midnight. For example, 09:30:15 gives 9*3600 + 30*60 + 15 =
            // 34215.
            return now.Hour * 3600 + now.Minute * 60 + now.Second;
        }

        /// <summary>
        /// 获取服务器天
        /// </summary>
        /// <returns>周日返回0，周一返回1</returns>
        [ExportToLua]
        public int GetCurrDay()
        {
            return QCommon.GetDayOfWeek(GetCurrDateTime());
        }

        /// <summary>
        /// 每次心跳检查是否有出现开启活动
        /// </summary>
        private void CheckActivityEveryTimeHeartBeat()
        {
            // The activity ids to check are held in a list, which here has one entry. Each entry
            // is passed to QActivitySummaryData.
            List<int> list = new List<int> { 210079 };
            for (int i = 0; i < list.Count; i++)
            {
                QActivitySummaryData.Instance.CheckActivityIsOpenByActivityTime(list[i]);
            }
        }
        #endregion

        #region 限时钻石
        public QAttributeType CurrentShowDiamondType
        {
            get { return mCurrentShowDiamondType; }
        }
        /// <summary>
        /// 限时钻石变化通知
        /// </summary>
        public void DiamondChang()
        {
            // Resets to blue, cancels any pending swap timer so that two cycles cannot run at
            // once, broadcasts the change and schedules the first swap after
            // mTheIntervalTimeDiamond.
            mCurrentShowDiamondType = QAttributeType.CFG_ID_BLUE_DIAMOND;
            QEventCenter.Instance.RemoveTimerEvent(QEventType.TIMER_ON_CHANGE_SHOW_DIAMOND_TYPE);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_REFRESH_DIAMOND_SHOW, mCurrentShowDiamondType);
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.TIMER_ON_CHANGE_SHOW_DIAMOND_TYPE, SetRefreshShowDiamondCutDown, mCurrentShowDiamondType, mTheIntervalTimeDiamond, 1);
        }

        public int GetBlessingPromptDay()
        {
            MiscCfg blessingMiscCfg = CfgManager.GetConfigById<MiscCfg>(220023, false);
            // A missing config gives 0, which callers receive as the prompt day.
            if (blessingMiscCfg == null) return 0; //服务器没开放祝福功能
            // Para1 must parse as an integer or int.Parse throws. One is subtracted and 0 wraps to
            // 7; for example "6" gives 5 and "1" gives 7.
            int day = int.Parse(blessingMiscCfg.Para1) - 1;  //策划需求 开启后第二天（即周六）开始提示
            if(day == 0) day = 7;
            return day;
        }
        #endregion

        #region 祝福活动提示
        /// <summary>
        /// 显示红点状态（改变）
        /// </summary>
        [ExportToLua]
        public bool IsShowPrayRemind
        {
            get
            {
                return mPrayffectRemind;
            }

            set
            {
                // Every assignment pushes an update to the remind manager, even when the value is
                // unchanged.
                mPrayffectRemind = value;
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.BLESSING_ACTIVITY, hasNew = mPrayffectRemind });
            }
        }
        #endregion


        #region 限时钻石
        public void SetRefreshShowDiamondCutDown(object param = null)
        {
            // Outside IN_GAME it returns without rescheduling, so the swap cycle stops until
            // DiamondChang starts it again.
            if (QGameManager.Instance.GameState != QGameState.IN_GAME) return;
            // With no limited-time diamonds left, it keeps polling at the blue interval, tells the
            // UI with a null payload, and resets to blue. The timer payload is taken before that
            // reset, and this method never reads its param.
            if (QYPlayerInfoData.Instance.LimitTimeDiamond <= 0)//限时钻石消失
            {
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.TIMER_ON_CHANGE_SHOW_DIAMOND_TYPE, SetRefreshShowDiamondCutDown, mCurrentShowDiamondType, mTheIntervalTimeDiamond, 1);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_REFRESH_DIAMOND_SHOW, null);
                mCurrentShowDiamondType = QAttributeType.CFG_ID_BLUE_DIAMOND;
                return;
            }
            // Toggles the shown type: the limited diamond is shown for
            // mTheIntervalTimelimitDiamond (2), then blue for mTheIntervalTimeDiamond (6), and so
            // on, each step scheduling the next.
            mCurrentShowDiamondType = (mCurrentShowDiamondType == QAttributeType.CFG_ID_BLUE_DIAMOND) ? QAttributeType.CFG_ID_LIMIT_TIME_DIAMOND : QAttributeType.CFG_ID_BLUE_DIAMOND;
            float time = mCurrentShowDiamondType == QAttributeType.CFG_ID_BLUE_DIAMOND ? mTheIntervalTimeDiamond : mTheIntervalTimelimitDiamond;
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.TIMER_ON_CHANGE_SHOW_DIAMOND_TYPE, SetRefreshShowDiamondCutDown, mCurrentShowDiamondType, time, 1);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_REFRESH_DIAMOND_SHOW, mCurrentShowDiamondType);
        }
        #endregion

#region 消息回调

        /// <summary>
        /// 点燃烟花回调
        /// </summary>
        private void CreateSpark_Handler(QProtoMessage msg)
        {
            FireFlowerPush fireFlowerPush = (FireFlowerPush)msg.Msg;
            // When the push names the local player, the bag UI is closed. This match is by player
            // name, not id.
            if (QYPlayerInfoData.Instance.PlayerInfo.public_info.name == fireFlowerPush.player_name)
            {
                QUIManager.Instance.RemoveUIByName("UI_Bag");
            }
            // A spark is spawned only when a map is loaded and the push targets the current map.
            // Pushes for other maps are ignored.
            if (null != this.CurrentMap && this.CurrentMapId == fireFlowerPush.map_id)
            {
                this.CurrentMap.CreateSpark(fireFlowerPush.cfg_id, new Vector3(fireFlowerPush.x, fireFlowerPush.y, fireFlowerPush.z));
            }
        }

        /// <summary>
        /// 定时提醒推送
        /// </summary>
        private void PushTimedNotice_Handler(QProtoMessage msg)
        {
            TimedNoticePush push = (TimedNoticePush)msg.Msg;
            NoticeDto info = push.notice;
            // Only notice id 51 is acted on, and a null notice is ignored.
            if(info != null && info.notice_id == 51)
            {
                RequestGetWeddingInfo();
                QYPlayerInfoData.Instance.RequestGetMyMarryInfo();
                // The notice check is delayed by 1 after the two info requests, giving them a
                // chance to be answered. If they have not been, the timer's checks use whatever
                // ComingMarryOrder already held.
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.MARRY_NOTICE_TO_PLAYER, TimerMarryNotice_Handler, null, 1f, 1);
            }

        }

        /// <summary>
        /// 请求婚礼信息
        /// </summary>
        public void RequestGetWeddingInfo()
        {
            GetWeddingInfoRequest req = new GetWeddingInfoRequest();
            req.type = 1;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_WEDDING_INFO, req);
        }

        /// <summary>
        /// 婚礼信息
        /// </summary>
        private void GetWeddingInfo_Handler(QProtoMessage msg)
        {
            GetWeddingInfoResponse resp = (GetWeddingInfoResponse)(msg.Msg);
            // May become null, which makes every wedding check return false.
            ComingMarryOrder = resp.marry_order;
            QEventCenter.Instance.SendEvent(QEventType.GET_WEDDING_INFO_END, null);
        }

        /// <summary>
        /// 是否是婚礼新人
        /// </summary>
        [ExportToLua]
        public bool CheckIsMarryPlayer(int playerId)
        {
            // Requires the exact wedding scene and a loaded order, then matches either spouse's
            // player id.
            if(IsInWeddingScene)
            {
                if(ComingMarryOrder != null)
                {
                    if(ComingMarryOrder.main_player_info.player_id == playerId || ComingMarryOrder.other_player_info.player_id == playerId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 自己是否是婚礼新人
        /// </summary>
        private bool IsMyWedding()
        {
            // Unlike CheckIsMarryPlayer, there is no scene check; it uses IsSelf on both spouses.
            if (ComingMarryOrder != null)
            {
                if (QYPlayerInfoData.Instance.IsSelf(ComingMarryOrder.main_player_info.player_id) ||
                   QYPlayerInfoData.Instance.IsSelf(ComingMarryOrder.other_player_info.player_id))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 当前婚礼是否是自己邀请
        /// </summary>
        private bool IsMyInvitationWedding()
        {
            // Matches the current order against the player's invitations by marry_id only.
            if (ComingMarryOrder == null)
            {
                return false;
            }
            for (int i = 0; i < QYPlayerInfoData.Instance.MyInvitationList.Count; i++)
            {
                MarryOrderDto order = QYPlayerInfoData.Instance.MyInvitationList[i];
                if (order.marry_id == ComingMarryOrder.marry_id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 是否是婚礼嘉宾
        /// </summary>
        public bool CheckIsGuestPlayer(int playerId)
        {
            if (IsInWeddingScene)
            {
                // A null guest list counts as no guests. Otherwise each guest id is compared in
                // turn.
                if (ComingMarryOrder != null && ComingMarryOrder.guest != null)
                {
                    for(int i = 0; i < ComingMarryOrder.guest.Count; i++)
                    {
                        if(playerId == ComingMarryOrder.guest[i].player_id)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 配置的婚礼时装
        /// </summary>
        public bool CheckIsMarryCloth(int cloth_cfg_id)
        {
            // The config is fetched and split on every call. Para1 must hold only integers
            // separated by ';', since an empty or non-numeric entry makes int.Parse throw. For
            // example "101;102" with 102 gives true.
            string str = CfgManager.GetConfigById<MiscCfg>((int)(MISC_SPEC.MSC_Wedding_uniform)).Para1;
            string[] clothIds = str.Split(';');
            for (int i = 0; i < clothIds.Length; i++)
            {
                if (cloth_cfg_id == int.Parse(clothIds[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 配置的婚礼幻武
        /// </summary>
        public bool CheckIsMarryWeapon(int cloth_cfg_id)
        {
            // Same scan and parsing rules as CheckIsMarryCloth, applied to the wedding weapon
            // list.
            string str = CfgManager.GetConfigById<MiscCfg>((int)(MISC_SPEC.MSC_Wedding_Weapon)).Para1;
            string[] clothIds = str.Split(';');
            for (int i = 0; i < clothIds.Length; i++)
            {
                if (cloth_cfg_id == int.Parse(clothIds[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 配置的婚礼称号
        /// </summary>
        public bool CheckIsMarryTitle(int title_id)
        {
            // Compares the title id with the two enum values themselves; no config is read.
            if (title_id == (int)(MISC_SPEC.MSC_Wedding_Title) || title_id == (int)(MISC_SPEC.MSC_Wedding_Title2))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 倒计时通知 和双方的公会成员
        /// </summary>
        private void TimerMarryNotice_Handler(object param)
        {
            // The notice UI opens only for the couple or for a player whose invitation list holds
            // this wedding.
            if(IsMyWedding() || IsMyInvitationWedding())
            {
                QUIManager.Instance.CreateUI("UI_MarryNotice");
            }
        }

        private void EnterMarryCutScene_Handler(object param)
        {
            CutsceneManager.Instance.PlayCutscene((int)CutsceneManager.CutsceneType.kCst_Normal_Event, "Act_HunLi_01.lua", false);
        }

        /// <summary>
        /// 拍卖行失败返还
        /// </summary>
        private void AutionTradeItemFail_Handler(QProtoMessage msg)
        {
            AuctionTradeItemFailPush push = (AuctionTradeItemFailPush)msg.Msg;
            // Forwards the pushed item to the chat service.
            QChatService.Instance.SendAuditionTradeFail((push.item));
        }

        /// <summary>
        /// 回购道具
        /// </summary>
        [ExportToLua]
        public void RequestBuyBackItem(int cfgid)
        {
            BuyBackItemRequest req = new BuyBackItemRequest();
            req.cfg_id = cfgid;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_BUY_BACK_ITEM, req);
        }
        /// <summary>
        /// 回购反馈
        /// </summary>
        private void GetBuyBackItemRespone_Hander(QProtoMessage msg)
        {
            BuyBackItemResponse response = (BuyBackItemResponse)msg.Msg;
            // The response's back_info replaces the player's copy, and the event carries the cfg
            // id that was bought back.
            QYPlayerInfoData.Instance.PlayerInfo.back_info = response.back_info;
            QEventCenter.Instance.SendEvent(QEventType.ON_RECEIVE_BUY_BACK_RESPONSE, response.cfg_id);
        }

        /// <summary>
        /// 请求领取积分回馈
        /// </summary>
        [ExportToLua]
        public void RequestClaimBackScoreReward(int cfgid)
        {
            ClaimBackScoreRewardRequest req = new ClaimBackScoreRewardRequest();
            req.cfg_id = cfgid;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CLAIM_BACK_SCORE_REWARD, req);
        }
        /// <summary>
        /// 游戏服返回积分回馈
        /// </summary>
        public void GetClaimBackScoreRewardRespone_Hander(QProtoMessage msg)
        {
            ClaimBackScoreRewardResponse response = (ClaimBackScoreRewardResponse)msg.Msg;
            QYPlayerInfoData.Instance.PlayerInfo.back_info = response.back_info;
            QEventCenter.Instance.SendEvent(QEventType.ON_RECEIVE_CLAIM_BACK_SCORE_REWARD_RESPONSE, null);
            // Runs after back_info is replaced, so the reminder is computed from the new score and
            // claim list.
            SetBackUserRemindEffectState();
        }
#endregion
        #region 回馈界面开启新的指定项目
        [ExportToLua]
        public bool NewItemOpen
        {
            set
            {
                // Store first, then recompute, so the reminder update sees the new flag.
                IsHasNewItemOpen = value;
                SetBackUserRemindEffectState();
            }
        }
        /// <summary>
        /// 等级变化时需要检查时段表是否有新开启的项目
        /// </summary>
        public void PlayerLevelUpCheckBackUserRemind()
        {
            // Does nothing without back_info. For each shop config, it splits MaxTime on ';' and
            // raises NewItemOpen when any entry equals max_return_day and the player level equals
            // OpenLevel exactly. For example, "7;14" with max_return_day 14 at OpenLevel 30 and
            // level 30 sets the flag and stops. It never clears the flag.
            BackUserDto info = QYPlayerInfoData.Instance.PlayerInfo.back_info;
            if(info == null)
            {
                return;
            }
            IList<CfgBase> cfgs = CfgManager.GetConfig<BackUserShopCfg>();
            for (int i = 0; i < cfgs.Count; i++)
            {
                BackUserShopCfg item = cfgs[i] as BackUserShopCfg;
                if (item != null)
                {
                    string[] str = item.MaxTime.Split(';');
                    for (int j = 0; j < str.Length; j++)
                    {
                        int day = int.Parse(str[j]);
                        if (day == info.max_return_day && QYPlayerInfoData.Instance.Level == item.OpenLevel)
                        {
                            NewItemOpen = true;
                            return;
                        }
                    }
                }
            }
        }
        public void SetBackUserRemindEffectState()
        {
            // Recomputes the back-user reminder from current data each call; it does not rely on
            // any cached result.
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.BACK_USER, hasNew = IsShowBackUserRemindEffect() });
        }

        /// <summary>
        /// 判断远征界面的提示图标是否显示
        /// </summary>
        private bool IsShowBackUserRemindEffect()
        {
            // The new-item flag wins outright. Otherwise a reward counts as pending when the score
            // reaches its CreditCost and its Id is not in has_claim. For example, a score of 300
            // with rewards costing 100 (claimed) and 250 (unclaimed) gives true.
            if (IsHasNewItemOpen)
            {
                return true;
            }
            BackUserDto info = QYPlayerInfoData.Instance.PlayerInfo.back_info;
            if (info != null)
            {    
                IList<CfgBase> cfgs = CfgManager.GetConfig<BackUserRewardCfg>();
                for(int i = 0; i < cfgs.Count; i++)
                {
                    BackUserRewardCfg cfg = cfgs[i] as BackUserRewardCfg;
                    // An entry that is not a BackUserRewardCfg ends the scan with false, even if
                    // later entries would qualify.
                    if (cfg == null)
                    {
                        return false;
                    }
                    // A null has_claim list makes every reward fail this test.
                    if(info.score >= cfg.CreditCost && info.has_claim != null && !info.has_claim.Contains(cfg.Id))
                    {
                        return true;
                    }
                }
            }
          
            return false;
        }
        #endregion
#endregion
#endregion
    }
}
