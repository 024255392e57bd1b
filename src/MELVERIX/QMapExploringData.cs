/*
 * Runs the automatic map exploration loop for the current map as a lazily created singleton.
 * Client requests for starting, cancelling, combat and offline rewards go out through
 * QMessageService, and the matching response handlers update the shared ExplorationState and
 * switch the game mode. While the mode is exploring and no battle is running, FixedUpdate walks
 * the player along guide points from the map config and sends a combat request each time a
 * randomized countdown runs out. Leaving a battle resumes the saved waypoint, and entering the map
 * scene either restarts exploration or shows the offline reward screen.
 */
using System;
using System.Linq;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QMapExploringData : QBaseData
    {
        /// <summary>
        /// Exploration snapshot that is kept while the player is away in combat, so exploration can
        /// resume when the battle ends.
        /// </summary>
        public struct ExplorationState 
        { 
            public int mapID;
            public float startTime;
            public float combatCycle;
            /// <summary>
            /// Waypoint index saved when a combat starts. LeaveBattle_Handler copies it back into
            /// curWayPoint.
            /// </summary>
            public int curDestID;
            public bool needRestore;

            /// <summary>
            /// Marks the state as unset with -1 values. startTime is left unchanged.
            /// </summary>
            public void Init() {
                mapID = -1;
                combatCycle = -1;
                curDestID = -1;
                needRestore = false;
            }
        }

        private const int MISC_COMBAT_INTERVAL_ID = 380003;

        private const ushort MSG_START_MAP_EXPLORATION = 2912;
        private const ushort MSG_CANCEL_MAP_EXPLORATION = 2914;
        private const ushort MSG_CHALLENGE_COMBAT = 5922;
        private const ushort MSG_GET_OFFLINE_EXPLORATION_REWARD = 2915;
        private const ushort MSG_CLAIM_OFFLINE_EXPLORATION_REWARD = 2918;

        private static QMapExploringData instance;
        private QGameModeManager gameModeMgr;
        private QYGlobalData globalData;
        private bool isInBattle = false;

        /// <summary>
        /// Respawn positions that the player loops through. curWayPoint indexes this array, and -1
        /// means the closest point will be picked on the next step.
        /// </summary>
        private Vector3[] mapGuidePoints;
        private int curWayPoint = -1;

        private float m_onlineCombatCycle;

        public bool arrangedStartExp = false;

        /// <summary>
        /// Seconds left before the next combat request. FixedUpdate counts it down by
        /// fixedDeltaTime.
        /// </summary>
        private float m_combatCD = 0;

        /// <summary>
        /// The start request still waiting for its response. The response handler compares its map
        /// id with the current map.
        /// </summary>
        private StartMapExplorationRequest m_lastStartRsq;

        public bool IsOfflineRewardClaimed = false;

        private ExplorationState m_currentState;
        private GetOfflineExplorationRewardResponse mapExpOffLineState;

        public static QMapExploringData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QMapExploringData();
                }
                return instance;
            }
        }

        protected override void DoInit()
        {
            gameModeMgr = QGameModeManager.Instance;
            globalData = QYGlobalData.Instance;

            mapGuidePoints = new Vector3[0];
            curWayPoint = -1;

            m_lastStartRsq = null;
            m_combatCD = 0;

            IsOfflineRewardClaimed = false;

            {
                MiscCfg miscRecord = CfgManager.GetConfigById<MiscCfg>(MISC_COMBAT_INTERVAL_ID);
                if (miscRecord != null)
                {
                    // TryParse writes 0 to m_onlineCombatCycle when Para1 is not a number.
                    float.TryParse(miscRecord.Para1, out m_onlineCombatCycle);
                }
                else
                {
                    QDebug.Log(DEBUG_LEVEL.ERROR, "On line Combat Cycle not found!!!");
                }
            }

            m_currentState.Init();
            mapExpOffLineState = null;
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Unregisters the handlers before dropping the singleton, so the next Instance access
        /// builds a fresh object.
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

        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg(MSG_START_MAP_EXPLORATION, HandleStartMapExplorationResponse);
            QMessageService.Instance.RegisterMsg(MSG_CANCEL_MAP_EXPLORATION, HandleCancelMapExplorationResponse);
            QMessageService.Instance.RegisterMsg(MSG_CHALLENGE_COMBAT, HandleMapExplorationCombatResponse);
            QMessageService.Instance.RegisterMsg(MSG_GET_OFFLINE_EXPLORATION_REWARD, HandleMapExplorationOfflineRewardResponse);
            QMessageService.Instance.RegisterMsg(MSG_CLAIM_OFFLINE_EXPLORATION_REWARD, HandleClaimExplorationOfflineRewardResponse);

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LEAVE_BATTLE, LeaveBattle_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.MAP_SCENE_ENTER_FOVDONE, MapSceneEnterFovDone_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg(MSG_START_MAP_EXPLORATION, HandleStartMapExplorationResponse);
            QMessageService.Instance.UnregisterMsg(MSG_CANCEL_MAP_EXPLORATION, HandleCancelMapExplorationResponse);
            QMessageService.Instance.UnregisterMsg(MSG_CHALLENGE_COMBAT, HandleMapExplorationCombatResponse);
            QMessageService.Instance.UnregisterMsg(MSG_GET_OFFLINE_EXPLORATION_REWARD, HandleMapExplorationOfflineRewardResponse);
            QMessageService.Instance.UnregisterMsg(MSG_CLAIM_OFFLINE_EXPLORATION_REWARD, HandleClaimExplorationOfflineRewardResponse);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LEAVE_BATTLE, LeaveBattle_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.MAP_SCENE_ENTER_FOVDONE, MapSceneEnterFovDone_Handler);
        }

        private bool canExplore
        {
            get
            {
                return globalData.CanExploreMap(globalData.CurrentMapId);
            }
        }

        /// <summary>
        /// ExplorationState is a struct, so callers receive a copy and cannot change the stored
        /// state.
        /// </summary>
        public ExplorationState ExplorationData
        {
            get
            {
                return m_currentState;
            }
        }

        private void ShowOffLineReward()
        {
            // When no combats or drops were earned, the reward is marked claimed and no screen
            // opens.
            if (!IsOfflineRewardClaimed
                && mapExpOffLineState != null)
            {
                if (mapExpOffLineState.combat_counts <= 0
                    || mapExpOffLineState.drop == null
                    || mapExpOffLineState.drop.Count <= 0)
                {//没有奖励
                    IsOfflineRewardClaimed = true;
                    return;
                }

                QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI(QUIDefine.UI_MapExploreResult);

                QMapExplorationRstUIController script = uiInstance.objRoot.GetComponent<QMapExplorationRstUIController>();
                if (script != null)
                {
                    script.ShowContents(mapExpOffLineState);
                }
            }
        }

        #region Client Act
        public void RequestStartMapExploration()
        {
            StartMapExplorationRequest req = new StartMapExplorationRequest();
            req.map_config_id = QYGlobalData.Instance.CurrentMapId;
            // The request is kept so HandleStartMapExplorationResponse can check that the map did
            // not change while the response was pending.
            m_lastStartRsq = req;

            QMessageService.Instance.SendLogicMsg(MSG_START_MAP_EXPLORATION, req);
        }

        public void RequestCancelMapExploration()
        {
            CancelMapExplorationRequest req = new CancelMapExplorationRequest();
            QMessageService.Instance.SendLogicMsg(MSG_CANCEL_MAP_EXPLORATION, req);
        }

        private void RequestMapExplorationCombat()
        {
            ChallengeCombatRequest req = new ChallengeCombatRequest();
            req.combat_type = CombatType.COMBAT_MAP_EXPLORATION;

            // Fills the request's guard pet list before it is sent.
            QYPetData.Instance.SetProtectPetIdListForCombat(req.pet_guard_list);

            QMessageService.Instance.SendLogicMsg(MSG_CHALLENGE_COMBAT, req);
        }

        public void RequestMapExplorationOfflineReward()
        {
            GetOfflineExplorationRewardRequest req = new GetOfflineExplorationRewardRequest();
            QMessageService.Instance.SendLogicMsg(MSG_GET_OFFLINE_EXPLORATION_REWARD, req);
        }

        /// <summary>
        /// 请求领取缺失的
        /// </summary>
        /// <param name="type"></param>
        public void RequestClaimExplorationReward(int type)
        {
            ClaimOfflineExplorationRewardRequest req = new ClaimOfflineExplorationRewardRequest();
            // The caller's type is sent unchanged as claim_multiple.
            req.claim_multiple = type;
            QMessageService.Instance.SendLogicMsg(MSG_CLAIM_OFFLINE_EXPLORATION_REWARD, req);
        }
        #endregion

        #region Server Act
        void HandleStartMapExplorationResponse(QProtoMessage msg)
        {
            QUIManager.Instance.RemoveUIByName(QUIDefine.UI_Stronger);
            // Exploration is accepted only if the map is explorable and is still the map that was
            // requested. Otherwise a cancel request is sent to the server.
            if (canExplore
                && m_lastStartRsq != null
                && (QYGlobalData.Instance.CurrentMapId == m_lastStartRsq.map_config_id))
            {
                CalculateMapExplorationGuide();

                this.m_currentState.mapID = m_lastStartRsq.map_config_id;
                this.m_currentState.startTime = Time.unscaledTime;
                this.m_currentState.combatCycle = m_onlineCombatCycle;
                m_lastStartRsq = null;
                // The countdown is computed after combatCycle is set, because GetBattleCountDown
                // reads it.
                m_combatCD = GetBattleCountDown();
                
                QGameModeManager.Instance.ChangeGameMode(QGameMode.EXPLORE_MODE);

                QEventCenter.Instance.SendEvent(QEventType.EVENT_START_EXPLORATION);//< send custom event 
            }
            else
            {
                RequestCancelMapExploration();
                return;
            }
        }


        void HandleCancelMapExplorationResponse(QProtoMessage msg)
        {
            StopExploreActions();

            QEventCenter.Instance.SendEvent(QEventType.EVENT_EXIT_EXPLORATION);
        }

        void HandleMapExplorationCombatResponse(QProtoMessage msg)
        {
            ChallengeCombatResponse rsq = ((ChallengeCombatResponse)msg.Msg);
            if (rsq.combat_type == CombatType.COMBAT_MAP_EXPLORATION)
            {
                if (rsq.fail_type == CombatChallengeFailType.CHALLENGE_OK)
                {
                    // isInBattle makes FixedUpdate stop walking and stop requesting combats until
                    // LeaveBattle_Handler clears it.
                    this.isInBattle = true;
                    this.m_currentState.curDestID = curWayPoint;
                    this.m_currentState.needRestore = true;
                    QMapData.Instance.EnterCombat(rsq.combat_type, rsq.combat, rsq.combat_stage_count, rsq.combat_cfg_id);
                }
                else
                { 
					// On a failed challenge the cycle is reset to the online value taken from
					// config.
					this.m_currentState.combatCycle = m_onlineCombatCycle;
                }
            }
        }

        void HandleMapExplorationOfflineRewardResponse(QProtoMessage msg)
        {
            mapExpOffLineState = (GetOfflineExplorationRewardResponse) msg.Msg;
            // Leaving explore mode makes FixedUpdate return early, so a zero cycle starts no
            // combat loop.
            StopExploreActions();//让角色停下来

            this.m_currentState.combatCycle = 0;// set zero to stop fight action
        }

        void HandleClaimExplorationOfflineRewardResponse(QProtoMessage msg)
        {
            mapExpOffLineState = null;

            IsOfflineRewardClaimed = true;

            QEventCenter.Instance.SendEvent(QEventType.EVENT_CLAIM_OFFLINE_EXPLORATION_REWARD);
        }
        #endregion


        #region Local Events
        
        void LeaveBattle_Handler(object param)
        {
            // Runs only when the player leaves from the battle place after a combat that this
            // class started, which is what needRestore marks.
            if (gameModeMgr.IsInExploringMode && (int)param == (int)QMapData.eLeaveBattlePlace.LeaveBattlePlace_Battle && m_currentState.needRestore)
            {
                m_currentState.needRestore = false;
                // If the map changed during the battle, exploration stops and a cancel request is
                // sent. Otherwise the route resumes at the saved waypoint with a new countdown.
                if (QYGlobalData.Instance.CurrentMapId != m_currentState.mapID)
                {
                    StopExploreActions();
                    RequestCancelMapExploration();
                }
                else
                {
                    curWayPoint = m_currentState.curDestID;
                    m_combatCD = GetBattleCountDown();
                }
            }
            // Cleared in every case, so walking resumes even when no restore happened.
            isInBattle = false;
        }

        /// <summary>
        /// 挂机出去回来：先显示挂机奖励界面；再开下一场挂机
        /// </summary>
        /// <param name="param"></param>
        void MapSceneEnterFovDone_Handler(object param)
        {
            // arrangedStartExp is set outside this class. It is cleared after the restart request
            // so the restart happens once.
            if (arrangedStartExp)
            {//出站回来：开下一场挂机
                RequestStartMapExploration();
                arrangedStartExp = false;
            }
            else
            {
                ShowOffLineReward();
            }
        }

        #endregion

        public void FixedUpdate()
        {
        	if (!gameModeMgr.IsInExploringMode)
			{
				return;
			}

            // Between the combat request and its response isInBattle is still false, so walking
            // continues. The countdown reset below keeps requests from repeating on every step.
            if (isInBattle)
            {
                return;
            }

            GoAroundTheMap();


            // With a cycle of 10, the countdown restarts somewhere between 10 and 12 seconds, and
            // a request goes out once it reaches zero or below.
            if (m_combatCD > 0)
            {
                m_combatCD -= Time.fixedDeltaTime;
            }
            else
            {
                RequestMapExplorationCombat();
                m_combatCD = GetBattleCountDown();
            }
        }

        Vector3[] CalculateMapExplorationGuide()
        {
            QMapController controller = QYGlobalData.Instance.CurrentMap;
            MapCfg mapCfg = CfgManager.GetConfigById<MapCfg>(QYGlobalData.Instance.CurrentMapId);

            if (controller != null && mapCfg != null)
            {
                // ExplorationGuide is a semicolon-separated list of respawn ids. int.Parse throws
                // on an entry that is not a number.
                string[] guideStr = mapCfg.ExplorationGuide.Split(';');
                
                this.mapGuidePoints = new Vector3[guideStr.Length];
                for (int i = 0; i < guideStr.Length; i++)
                {
                    Transform respawnPoint = controller.GetRespawnById(int.Parse(guideStr[i]));
                    // A point that is not found keeps the default zero vector at its index, so the
                    // array length still matches the id count.
                    if (respawnPoint)
                    {
                        mapGuidePoints[i] = controller.GetRespawnById(int.Parse(guideStr[i])).position;
                    }
                    else
                    {
                        Debug.LogError("Point not found : " + guideStr[i]);
                    }
                }

                return mapGuidePoints;
            }
            else
            {
                // In this case mapGuidePoints keeps its earlier value, and that field is what
                // GoAroundTheMap reads.
                Debug.LogError("MapController/mapCFG not found ? " + QYGlobalData.Instance.CurrentMapId);
            }

            return new Vector3[0];
        }

        private void GoAroundTheMap()
        {
            QMapController mapController = globalData.CurrentMap;
            if (mapController != null && mapController.player != null)//进入地图很久后player才创建
            {
                QActorController player = mapController.player;

                // At least two points are needed to make a loop. With fewer, the player is not
                // moved.
                if (mapGuidePoints.Length < 2 || player == null)
                {
                    return;
                }

                bool shouldGo = false;

                Vector3 playerPos = player.transform.position;

                // With -1 the route starts from the point closest to the player, not from index 0.
                if (curWayPoint == -1)
                {
                    curWayPoint = player.findPath.FindClosestPoint(mapGuidePoints);
                    shouldGo = true;
                }
                else if (IsPointArrived(playerPos, mapGuidePoints[curWayPoint]))
                {
                    // Wraps around to the start. With 4 points, arriving at index 3 moves on to 0.
                    curWayPoint = (curWayPoint + 1) % mapGuidePoints.Length;
                    shouldGo = true;
                }

                // MoveTo is sent again whenever the player has stopped, even if the target did not
                // change.
                if (shouldGo || !player.IsMoving)
                {
                    player.MoveTo(mapGuidePoints[curWayPoint]);
                }
            }
        }

        private void StopExploreActions()
        {
            // Resetting the index makes the next exploration start from the closest point again.
            curWayPoint = -1;

            if (gameModeMgr.IsInExploringMode)
            {
                QGameModeManager.Instance.ChangeGameMode(QGameMode.FREE_MODE);

                QMapController controller = QYGlobalData.Instance.CurrentMap;
                if (controller != null && controller.player != null)
                {
                    controller.player.StopMove();
                }
            }
        }

        bool IsPointArrived(Vector3 pos, Vector3 dest, float tolerance = 1.0f)
        {
            // Squared distance is compared with the tolerance directly, so the default of 1 means
            // within 1 unit, and a tolerance of 4 would mean within 2 units.
            return (pos - dest).sqrMagnitude < tolerance;
        }

        private float GetBattleCountDown()
        { 
            // Spreads combat timing between 1 and 1.2 times the cycle. A cycle of -1 from Init
            // gives a negative value, and a cycle of 0 gives 0.
            return m_currentState.combatCycle * UnityEngine.Random.Range(1f,1.2f);
        }
    }


}
