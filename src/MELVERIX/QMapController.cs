/*
 * Runs a map scene: setup caches data singletons, builds root transforms for each actor kind,
 * indexes respawn points by number, then spawns the local player, patrol NPCs, configured NPCs and
 * whatever the cached enter-scene response lists. Later, event-center events and one
 * message-service push create, remove or restyle actors held in per-kind lists, with other players
 * kept in a SortedList keyed by player id. Update turns touches into clicks, walks and drags and
 * advances spark effects, FixedUpdate shows or hides actors by squared distance to the player, and
 * LateUpdate runs title effects. PreInit must precede PostInit, because actor creation needs the
 * roots, respawn map and UI anchors.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;


namespace MELVERIX
{
    /// <summary>
    /// 地图控制器
    /// </summary>
    [ExportToLua]
    public class QMapController : QBaseController
    {
        /// <summary>
        /// 点击后判断是否是拖动地图的时间
        /// </summary>
        private const float FINGER_TOUCH_TIME = 0.3f;

        /// <summary>
        /// Parent of every other-player actor; PreInit creates it as "otherplayer" under the
        /// scene's Root, and CreateOtherPlayer reparents each new actor here.
        /// </summary>
        public Transform transOtherPlayerRoot { get; set; }
        /// <summary>
        /// Comma-separated PatrolNpcCfg ids set on the component; CreateAllPatrolNpc splits on ','
        /// and runs int.Parse on each piece, so a blank or non-numeric entry throws
        /// FormatException.
        /// </summary>
        [SerializeField]
        public string StrPatrolNpc;      //巡逻NPC

        /// <summary>
        /// NPCs created through CreateNpc (map config, collection, hunt and nian-monster actors)
        /// and nothing else; for these actors ID holds the respawn point id and ConfigId the NpcCfg
        /// id, and lookups match on that pair.
        /// </summary>
        private List<QActorController> listNpc = new List<QActorController>();
        /// <summary>
        /// Patrol NPCs from CreateAllPatrolNpc; they are refreshed on every UpdateAllActorActive
        /// call, not only when the player moves.
        /// </summary>
        private List<QActorController> listPatrolNpc = new List<QActorController>();
        /// <summary>
        /// Light (wild) monsters from CreateWildMonster; ChangeLightMonsterState finds them by
        /// ConfigId.
        /// </summary>
        private List<QActorController> listMonster = new List<QActorController>();
        /// <summary>
        /// Rare monsters; CreateRareMonsters overwrites each actor's ID with the server cfg_id so
        /// that disappear and state pushes, which carry that id, can find them.
        /// </summary>
        private List<QRareMonsterController> listRareMonster = new List<QRareMonsterController>();
        /// <summary>
        /// Other players keyed by actor.ID (the player id). SortedList.Add throws on a duplicate
        /// key, so every creation path checks FindOtherPlayer first. The list is positionally
        /// indexable through Values, which the random-start visibility pass and the index-based
        /// loops depend on.
        /// </summary>
        [System.NonSerialized]
        public SortedList<int, QActorController> listOtherPlayer = new SortedList<int, QActorController>();
        /// <summary>
        /// Other players on the local player's team, rebuilt by AddTeamFollowTarget. Distance-based
        /// hiding never hides the model of an actor in this list.
        /// </summary>
        private List<QActorController> listTeamPlayer = new List<QActorController>();
        /// <summary>
        /// Fallen welfare boxes. ID holds the FallenWelfareCfg id and RespawnId the slot index
        /// inside the config's position range; removal and collection match on both values.
        /// </summary>
        private List<QActorController> listFallenWalfareBox = new List<QActorController>();

        /// <summary>
        /// Gate for touch handling in Update and FixedUpdate; PostInit clears it for a
        /// quality-dependent delay, and ENABLE_TOUCH_IN_MAP_SCENE sets it from a bool payload.
        /// </summary>
        private bool canTouchScene = true;

        /// <summary>
        /// Squared distance beyond which actors lose head info and model, kept squared so checks
        /// avoid a square root. Example: if the actor-layer normal distance is 40, 40 * 0.75 = 30
        /// and 30 * 30 = 900. The field is static, so each PreInit overwrites it for every
        /// instance.
        /// </summary>
        private static float DistanceNormalActorSq;
        /// <summary>
        /// Squared distance inside which shadows show; with a shadow-layer distance of 40 it is (40
        /// * 0.6)^2 = 24^2 = 576. Only actors already inside the actor radius reach this test.
        /// </summary>
        private static float DistanceNormalShadowSq;

        /// <summary>
        /// Respawn transforms keyed by int.Parse of each child name under Root/respawns; if two
        /// children parse to the same number, the later child wins.
        /// </summary>
        private Dictionary<int, Transform> transRespawn;
        protected Transform transNpcRoot;
        private Transform transPatrol;    //巡逻npc的父节点
        protected Transform transMonsterRoot;
        private Transform transPlayerRoot;
        private Transform transSparkRoot;
        private Transform effectRoot;

        private QSceneCamera _sceneCamera;
        /// <summary>
        /// Lazily taken from Camera.main on first read; while the component is absent the field
        /// stays null and the lookup repeats on each read.
        /// </summary>
        public QSceneCamera sceneCamera
        {
            get
            {
                return _sceneCamera
                    ?? (_sceneCamera = Camera.main.GetComponent<QSceneCamera>());
            }
            set
            {
                _sceneCamera = value;
            }
        }

        /// <summary>
        /// Local player controller, assigned in CreatePlayer during PostInit; PreDestroy, the
        /// title-effect pass and many handlers dereference it without a null check.
        /// </summary>
        [ExportToLua]
        public QActorController player { get; set; }
        /// <summary>
        /// Reads cachedPlayerTrans, which CreatePlayer assigns; reading it before PostInit has
        /// created the player throws.
        /// </summary>
        [ExportToLua]
        public Vector3 PlayerPosition
        {
            get
            {
                return cachedPlayerTrans.position;
            }
        }
        /// <summary>
        /// Instance references cached in PreInit so the per-frame code avoids repeated singleton
        /// lookups.
        /// </summary>
        protected QMapData mapData;
        private QMapExploringData exploreData;
        private QGameModeManager gameModeMgr;
        private QYGlobalData globalData;
        private QGfxManager gfxMgr;
        private QYPlayerInfoData playerData;

        /// <summary>
        /// Player transform cached in CreatePlayer; the reference point for every distance test and
        /// for the positions sent with move requests.
        /// </summary>
        private Transform cachedPlayerTrans;
        /// <summary>
        /// True after HiddenAllActor. FixedUpdate then skips distance updates so that hidden models
        /// stay hidden; ShowAllActor and DoEnable clear it.
        /// </summary>
        [System.NonSerialized]
        protected bool isHiddenAllActor;
        /// <summary>
        /// Set at the end of PreDestroy. Update and FixedUpdate return at once when it is set, and
        /// DoDestroy runs PreDestroy only while it is still false, so teardown happens once.
        /// </summary>
        private bool HasPreDestroyed;
        /// <summary>
        /// Seconds since the current touch or click-move began; OnTouching compares it with
        /// FINGER_TOUCH_TIME and the move-report interval.
        /// </summary>
        protected float fingerTouchTime;
        /// <summary>
        /// True while a touch that began on empty ground or through StartMove is live; OnTouching
        /// advances time only while it is set, and OnTouchEnd clears it.
        /// </summary>
        protected bool startFingerMove;
        /// <summary>
        /// Actor picked by the last touch on the actor layer. It carries the highlight effect until
        /// another touch replaces it, and PlayerMoveEnd_Handler reads it to open the box-collection
        /// UI.
        /// </summary>
        [NonSerialized, ExportToLua]
        public QActorController _actorClicked;

        /// <summary>
        /// Per actor id, the interval title effects picked in the current cycle; CheckTitleFx
        /// releases and re-rolls them after a cycle ends.
        /// </summary>
        private Dictionary<int, List<TitleAddtionalEffecStruct>> titleIntervalFxDic = new Dictionary<int, List<TitleAddtionalEffecStruct>>();
        /// <summary>
        /// Per actor id, looping title effects created hidden and shown once their delay has
        /// passed; an entry is stored even when empty so creation is not retried.
        /// </summary>
        private Dictionary<int, List<TitleAddtionalEffecStruct>> titleLoopFxDic = new Dictionary<int, List<TitleAddtionalEffecStruct>>();

        /// <summary>
        /// Timing record for one title effect. time accumulates frame deltas, and the effect
        /// activates once time reaches delay. duration is set only for interval effects, from the
        /// particle length, and marks when the cycle ends.
        /// </summary>
        private class TitleAddtionalEffecStruct
        {
            public float delay;
            public float duration;
            public float time;
            public int effectId;
            public QFxManager.FxInfo fxInfo;
            public bool isPlaying;
            public TitleAddtionalEffecStruct()
            {
            }

            /// <summary>
            /// Used for loop effects, whose FxInfo already exists when the record is made; interval
            /// records use the empty constructor and create their effect later.
            /// </summary>
            public TitleAddtionalEffecStruct(float _delay, QFxManager.FxInfo _fxInfo)
            {
                delay = _delay;
                fxInfo = _fxInfo;
            }
        }

        /// <summary>
        /// One timed effect of a spark. stTime counts down to the start, then duration counts down
        /// while the effect plays.
        /// </summary>
        class SparkFxInfo
        {
            public bool isPlaying;
            public float stTime;
            public float duration;
            public int effectDisplayID;
            public QFxManager.FxInfo fxInfo;
        }

        /// <summary>
        /// A temporary spark actor plus its effect schedule; _duration counts down to the point
        /// where UpdateSpark destroys the actor.
        /// </summary>
        class Spark
        {
            public float _duration;
            public QActorController _actor;
            public List<SparkFxInfo> _fxList;
        }

        /// <summary>
        /// Scene setup before actors exist, in this order: reset time scale and global model
        /// counters, cache singletons, derive distance thresholds, register this map globally and
        /// set the mount state, build root transforms, index respawns, configure the camera and
        /// load the UI. PostInit depends on all of it, because actor creation parents to these
        /// roots, places actors through transRespawn and passes the UI anchors from LoadUI.
        /// </summary>
        protected override void PreInit()
        {
            // Resets any time scale left from a previous scene before the scene's timers start.
            QGameManager.Instance.ResetGameTimeScale();

            // The visible other-player, pet and wing counters are static, so they are zeroed
            // before this map creates any models.
            ClearModelGlobalCounts();

            //缓存
            mapData = QMapData.Instance;
            exploreData = QMapExploringData.Instance;
            gameModeMgr = QGameModeManager.Instance;
            globalData = QYGlobalData.Instance;
            gfxMgr = QGfxManager.Instance;
            playerData = QYPlayerInfoData.Instance;

            // Computes each threshold as a scaled distance and then squares it; see the field
            // comments for worked numbers.
            DistanceNormalActorSq = gfxMgr.distanceNormal[GameConfig.LAYER_Actor] * 0.75f;
            DistanceNormalActorSq *= DistanceNormalActorSq;
            DistanceNormalShadowSq = gfxMgr.distanceNormal[GameConfig.LAYER_Shadow] * 0.6f;
            DistanceNormalShadowSq *= DistanceNormalShadowSq;

            // Registers this controller as the current map, which ChangePlayerState later reaches
            // through globalData.CurrentMap.
            QSceneManager.Instance.SetCurrentSceneRoot(transform);
            globalData.CurrentMap = this;
            // Maps whose config has IsMount equal to 1 get MOUNT_STATE_ON; any other value sets
            // the mount state to 32.
            globalData.SetMountState(globalData.CurrentMapConfig.IsMount == 1 ? GameConfig.MOUNT_STATE_ON : 32);
            //创建节点
            Transform transRoot = transform.Find("Root");
            // The existing "Player" child becomes the host of the local player's controller in
            // CreatePlayer.
            transPlayerRoot = transform.Find("Player");
            // Each new GameObject starts at scene root and is reparented under Root a few lines
            // below.
            transNpcRoot = new GameObject().transform;
            transNpcRoot.name = "npc";
            transMonsterRoot = new GameObject().transform;
            transMonsterRoot.name = "monster";
            transOtherPlayerRoot = new GameObject().transform;
            transOtherPlayerRoot.name = "otherplayer";
            // Patrol NPCs get their own parent, separate from the static NPC root.
            transPatrol = new GameObject().transform;//创建巡逻NPC父节点
            transPatrol.name = "PatroNPC";
            transPatrol.parent = transRoot;

            transNpcRoot.parent = transRoot;
            transMonsterRoot.parent = transRoot;
            transOtherPlayerRoot.parent = transRoot;
            // Parent for temporary spark actors; CreateSpark places new sparks here.
            transSparkRoot = new GameObject().transform;
            transSparkRoot.name = "spark";
            transSparkRoot.parent = transRoot;

            // Reuses an authored "Effect" child when the scene has one; otherwise creates one.
            // StartMove parents its target-marker effect here.
            effectRoot = transRoot.Find("Effect");
            if (effectRoot == null)
            {
                effectRoot = new GameObject().transform;
                effectRoot.gameObject.name = "Effect";
                effectRoot.parent = transRoot;
            }

            // Root must contain a "respawns" child, and every child name must parse as an int;
            // otherwise this loop throws before the map finishes loading.
            Transform respawns = transRoot.Find("respawns");
            transRespawn = new Dictionary<int, Transform>(respawns.childCount);
            for (int i = 0; i < respawns.childCount; i++)
            {
                Transform resp = respawns.GetChild(i);
                transRespawn[int.Parse(resp.name)] = resp;
            }

            // Applies the quality-dependent culling distances to the main camera;
            // ChangeQuality_Handler reapplies them when the quality setting changes.
            QGfxManager.Instance.SetCameraCulling(Camera.main, QGfxManager.CameraType.SceneCamera);
            Camera.main.depth = -1;

            // LoadUI runs last in this method and must stay before PostInit, because it sets
            // transHeadInfoRoot and transComponent, which every InitActor call receives.
            QYBagData.Instance.UpdateBagFullState();

            //加载UI
            LoadUI();
        }

        /// <summary>
        /// Populates the scene: the player comes first because other-player placement and team
        /// following reference it. Patrol and configured NPCs come next, then the cached
        /// enter-scene response spawns players and monsters. After that come battle-return head
        /// states, delayed touch enabling, camera hookup, scene-enter events, the first forced
        /// visibility pass and mount or transformation setup.
        /// </summary>
        protected override void PostInit()
        {
            CreatePlayer();
            CreateAllPatrolNpc();
            CreateAllNpc();

            // Consumes the response cached before the scene loaded; hasInitScene makes any later
            // ENTER_SCENE_RESPONSED for this controller a no-op.
            EnterScene_Handler(mapData.CachedEnterSceneData);
            mapData.RestoreUIStatus();

            // A battle flag still set on arrival means the player has returned from combat.
            if (globalData.encounteredBattle)
            {
                // When the current scene is not a Map scene, the flag is cleared and OnLeaveBattle
                // decides whether to restore the saved states.
                if (QSceneManager.Instance.GetCurrentSceneType() != (int)EScene.Map)
                {
                    globalData.encounteredBattle = false;
                    OnLeaveBattle();
                }

                // Applies only when the scene type matches the combat type just fought: city ruins
                // after a city-ruins combat, or guild fight after a guild battle.
                if (globalData.IsInCityRuinsScene && QResultData.Instance.m_CombatType == CombatType.COMBAT_CITY_RUINS
                    || globalData.IsInGuildFightScene && QResultData.Instance.m_CombatType == CombatType.COMBAT_GUILD_BATTLE)
                {
                    if (QResultData.Instance.IsWin)
                    {
                        globalData.ChangePlayerHeadState((int)QActorHeadInfo.ActorState.None);
                    }
                    else
                    {
                        // The failure head state lasts 10 seconds in city ruins and 3 in guild
                        // fights, after which a timer callback resets it to None.
                        int time = globalData.IsInCityRuinsScene ? 10 : 3;
                        globalData.ChangePlayerHeadState((int)QActorHeadInfo.ActorState.CityRuins_failure);
                        QEventCenter.Instance.SendTimerActionEvent(QEventType.CityRuin_Head_State, delegate(object o) {

                            globalData.ChangePlayerHeadState((int)QActorHeadInfo.ActorState.None);
                        }, 
                        null, time);
                    }
                }
            }

            // The guild map announces its entry separately so that guild features can react.
            if (globalData.CurrentMapId == GameConfig.GuildMapId)
            {
                QEventCenter.Instance.SendEvent(QEventType.ON_ENTER_GUILD_SCENE);
            }

            // Starts watching achievement and title events now that the map can display them.
            QCachedEventManager.Instance.AddCheckType(QCachedEventType.REACH_ACHIEVEMENT);
            QCachedEventManager.Instance.AddCheckType(QCachedEventType.REACH_TITLE);


            // Picks the touch lock-out delay from the quality level: High uses delay 3, Middle
            // delay 2, Low delay 1. An unlisted level keeps the High value set as the default.
            float delay = GameConfig.EnterSceneDelay3;
            switch (QGfxManager.Instance.QualityLevel)
            {
                case QGfxManager.GfxLevel.High:
                    delay = GameConfig.EnterSceneDelay3;
                    break;
                case QGfxManager.GfxLevel.Middle:
                    delay = GameConfig.EnterSceneDelay2;
                    break;
                case QGfxManager.GfxLevel.Low:
                    delay = GameConfig.EnterSceneDelay1;
                    break;
            }


            // Touch stays blocked until the timer fires, so taps during the entry transition
            // cannot start moves.
            canTouchScene = false;
            QEventCenter.Instance.SendTimerActionEvent(QEventType.Default, delegate(object o)
            {
                canTouchScene = true;
            }, null, delay);

            //InitCamera
            InitCamera();


            // InitCamera has already raised ON_ENTER_SCENE_FINISHED, which also drives
            // MapSceneEnterFovDone_Handler here when registered; this event follows it.
            QEventCenter.Instance.SendEvent(QEventType.MAP_SCENE_ENTER_FOVDONE);

            // Requests drop experience and the fallen welfare box list; the boxes arrive later
            // through ON_CREATE_FALLEN_ICEBOX.
            QActivitySummaryData.Instance.GetDropExp();

            //get fallen welfare box list
            QFallenWelfareData.Instance.GetFallenWelfareBox();

            //planeboss进入消息
            QEventCenter.Instance.SendEvent(QEventType.EVENT_MAP_SCENE_ENTER_DONE);

            // Forces one full visibility pass so that every actor starts with the correct head,
            // model and shadow state without waiting for the player to move.
            QAdTipsAutoData.Instance.ChangScenePlayNotice();
            // A forced pass also updates every other player instead of the throttled subset.
            UpdateAllActorActive(true);

            //if is christmas
            if (QChristmasData.Instance.isUnlock && QChristmasData.Instance.isOpen)
            {
                QChristmasData.Instance.InitChristNpc();
            }

            QActivitySummaryData.Instance.UpdateActivityState();

            // A transformed player on a map that allows transformation must not ride. If the OFF
            // flag is present, the state becomes GOODOFF and a dismount request goes to the
            // server.
            if (playerData.TransformationInfo.transfer_cfg_id > 0 && globalData.CurrentMapConfig.IsTransformation == 1)
            {
                //如果有变身，且地图允许变身
                if (globalData.ContainsMountState(GameConfig.MOUNT_STATE_OFF))
                {
                    // GOODOFF is the flag that PlayerChangeMount_Handler and DoMountOperation
                    // treat as "dismount".
                    globalData.SetMountState(GameConfig.MOUNT_STATE_GOODOFF);
                    mapData.RequestRideMount(false);
                }
            }
            else
            {
                // Otherwise attempts an automatic mount, which rides only when both ON and OFF
                // flags are present.
                DoMountOperation(false);
            }
        }

        /// <summary>
        /// Re-entry after the map was disabled: fog back on, hiding cleared, every actor refreshed,
        /// the player stopped in Idle, audio listener restored, touch allowed again and team
        /// following rebuilt.
        /// </summary>
        protected override void DoEnable()
        {
            QGfxManager.Instance.EnableFog(true);

            // Clearing the flag lets FixedUpdate resume distance-based visibility.
            isHiddenAllActor = false;

            // A freshly enabled map may still be waiting for PostInit, so the player can be null
            // here.
            if (player != null)
            {
                UpdateAllActorActive(true);

                player.StopMove();
                player.EnterState(FSMState.Idle);
            }

            if (player != null)
            {
                // Moves the listener onto the player's parent transform.
                QSoundManager.Instance.MoveListenerTo(player.transform.parent);
            }

            // Shows the mount indicator in the UI through its event.
            QEventCenter.Instance.SendEvent(QEventType.ENABLE_MOUNT_INDICATOR, true);

            //允许点击
            EnableTouch_Handler(true);

            // Rebuilds team follow relations, which may have changed while the map was disabled.
            UpdateTeamInfo_Handler(null);
        }

        /// <summary>
        /// Turns fog off and hides every actor model; HiddenAllActor sets isHiddenAllActor, which
        /// stops FixedUpdate from re-showing models until DoEnable clears it.
        /// </summary>
        protected override void DoDisable()
        {
            QGfxManager.Instance.EnableFog(false);

            // HiddenAllActor sets the flag itself; the assignment before it has no effect on the
            // outcome.
            isHiddenAllActor = false;
            HiddenAllActor();
        }

        /// <summary>
        /// Releases the player and every tracked actor before destruction: clears sound effects,
        /// returns the listener to the global object, removes the player's highlight and restores
        /// its layer, then runs PreDestroy on each actor. Null entries are skipped only among other
        /// players. The flag set at the end stops the per-frame methods.
        /// </summary>
        public override void PreDestroy()
        {
            //destroy sfx of map
            QSoundManager.Instance.ClearAllSfx();

            QSoundManager.Instance.MoveListenerToGlobal();
            // Undoes the highlight added in CreatePlayer and the Player layer set there, so the
            // model can go back to a pool in a neutral state.
            QGfxManager.Instance.RemoveHLEffect(player.transBase);
            player.transBase.ChangeLayer(GameConfig.LAYER_Actor);
            player.PreDestroy();

            // Null checks are needed here because other-player entries can be destroyed objects
            // that are still keyed in the list.
            foreach (QActorController otherPlayer in listOtherPlayer.Values)
            {
                if (otherPlayer != null)
                {
                    otherPlayer.PreDestroy();
                }
            }
            for (int i = 0; i < listNpc.Count; i++)
            {
                listNpc[i].PreDestroy();
            }
            for (int i = 0; i < listPatrolNpc.Count; i++)
            {
                listPatrolNpc[i].PreDestroy();
            }
            for (int i = 0; i < listMonster.Count; i++)
            {
                listMonster[i].PreDestroy();
            }
            for (int i = 0; i < listRareMonster.Count; i++)
            {
                listRareMonster[i].PreDestroy();
            }
            for (int i = 0; i < listFallenWalfareBox.Count; i++)
            {
                listFallenWalfareBox[i].PreDestroy();
            }

            // From here on, Update and FixedUpdate exit immediately.
            HasPreDestroyed = true;
        }

        /// <summary>
        /// Runs PreDestroy if it has not run yet, then removes the fallen-welfare experience timer
        /// and unregisters this map from the global data.
        /// </summary>
        protected override void DoDestroy()
        {
            if (!HasPreDestroyed)
                PreDestroy();

            QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_FALLENWELFARE_GET_EXP);
            globalData.CurrentMap = null;
        }
        /// <summary>
        /// Hooks the main camera's pinch gesture into the scene camera's zoom; a PinchRecognizer
        /// must exist on the main camera whenever a scene camera is found. It then signals that map
        /// loading has finished.
        /// </summary>
        private void InitCamera()
        {
            if ((sceneCamera) != null)
            {
                var recognizer = Camera.main.GetComponent<PinchRecognizer>();
                recognizer.OnGesture += sceneCamera.OnPinch;
            }

            // MAP_LOADING_FINISH is sent before ON_ENTER_SCENE_FINISHED; listeners to the second
            // can rely on the first having fired.
            QEventCenter.Instance.SendEvent(QEventType.MAP_LOADING_FINISH);

            QEventCenter.Instance.SendEvent(QEventType.ON_ENTER_SCENE_FINISHED);
        }
        /// <summary>
        /// Real time of the last throttled other-player visibility pass; UpdateAllActorActive runs
        /// the next pass only after FINGER_TOUCH_TIME more seconds.
        /// </summary>
        private float lastUpdateTime = 0;

        /// <summary>
        /// Subscribes every handler to its event type, plus one message-service push. Each handler
        /// casts its object payload to a fixed type, such as bool, int, a push message or a
        /// Dictionary&lt;string, object&gt;, so a sender that uses another type causes
        /// InvalidCastException. UnregisterEvent must remove the same pairs.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter eventCenter = QEventCenter.Instance;
            // Touch enable and disable arrives as a bool; cutscene handlers send it through this
            // same event.
            eventCenter.RegisterEvent(QEventType.ENABLE_TOUCH_IN_MAP_SCENE, EnableTouch_Handler);
            eventCenter.RegisterEvent(QEventType.ENTER_SCENE_RESPONSED, EnterScene_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_MOVE, OtherPlayerMove_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_MOVE_END, PlayerMoveEnd_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_AUTO_MOVE_END_DEST, PlayerAutoMoveEnd_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_ENTER_SCENE, OtherPlayerEnter_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_EXIT_SCENE, OtherPlayerExit_Handler);
            eventCenter.RegisterEvent(QEventType.TEAM_UPDATEINFO, UpdateTeamInfo_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_OTHER_TEAM_MEMBER_JOINED, OtherTeamMemberJoined_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_OTHER_TEAM_MEMBER_LEAVE, OtherTeamMemberLeave_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_OTHER_TEAM_LEADER_CHANGED, OtherTeamLeaderChanged_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_COLLECTION_NPC_REFRESH, CollectionNpcRefreshNpc_Handler);
            eventCenter.RegisterEvent(QEventType.CHANGED_STATE_FORM_SERVER, ChangePlayerState_Handler);
            eventCenter.RegisterEvent(QEventType.RefreshHeadUIControler, ShowHeadCompareNotesResult_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_CHANGE_LIGHT_MONSTER_STATE, ChangeLightMonsterState_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_WEAPON, PlayerChangeWeapon_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_CLOTHES, PlayerChangeClothes_Handler);
            eventCenter.RegisterEvent(QEventType.REFRESH_PLAYER_HEADINFO_POSITION, ChangePlayerHeadInfoPosition_Handler);
            eventCenter.RegisterEvent(QEventType.ON_ENTER_CUTSCENE_MODE, OnEnterCutscene_Handler);
            eventCenter.RegisterEvent(QEventType.ON_EXIT_CUTSCENE_MODE, OnExitCutscene_Handler);
            eventCenter.RegisterEvent(QEventType.SET_HIDE_PLAYER_LIST, SetShowOtherCharacter_Handler);
            eventCenter.RegisterEvent(QEventType.CORE_CHANGE_QUALITY, ChangeQuality_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIN_REENTER_GAME_SUCCESS, ReEnterGameSuccess_Handler);

            eventCenter.RegisterEvent(QEventType.NPCPK_MONSTER_APPEAR, NewCreateRareMonsterState_Handler);
            eventCenter.RegisterEvent(QEventType.NPCPK_MONSTER_DISAPPEAR, DeleteRareMonsterState_Handler);
            eventCenter.RegisterEvent(QEventType.NPCPK_MONSTER_STATE_CHANGE, UpdateRareMonsterState_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_AUXILIARY_PET, PlayerChangeAuxPet_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_WING, PlayerChangeWing_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_MOUNT, PlayerChangeMount_Handler);
            eventCenter.RegisterEvent(QEventType.PLAYER_GET_EXP_CREATE_FX, PlayerGetExpCreateFX_Handler);
            eventCenter.RegisterEvent(QEventType.ON_CREATE_FALLEN_ICEBOX, CreateFallenWareBox_Handler);
            eventCenter.RegisterEvent(QEventType.ON_REMOVE_FALLEN_ICEBOX, RemoveFallenWareBox_Handler);
            eventCenter.RegisterEvent(QEventType.ON_REMOVE_ALL_FALLEN_ICEBOX, RemoveAllFallenWareBox_Handler);
            eventCenter.RegisterEvent(QEventType.ON_ENTER_SCENE_FINISHED, MapSceneEnterFovDone_Handler);
            eventCenter.RegisterEvent(QEventType.ON_RENAME_SUCCESS, ChangePlayerHeadInfoName_Handler);
            eventCenter.RegisterEvent(QEventType.GUILD_RENAME_UPDATE, RenameGuild_Handler);

            eventCenter.RegisterEvent(QEventType.REFRESH_MARRY_GUEST_HEADINFO, UpdateMarryGuestHeadInfo_Handler);

            eventCenter.RegisterEvent(QEventType.SendBigExpression, ShowBigExpression_Handler);
            
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_MOUNT_OPERATION, MountOperation_Handler);

            eventCenter.RegisterEvent(QEventType.PLAYERDATA_TRANSFORMATION, TransformationPush_Handler);

            // Ride-mount pushes come straight from the message service as QProtoMessage rather
            // than through the event center.
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_RIDE_MOUNT, RideMountPush_Handler);
        }

        /// <summary>
        /// Mirrors RegisterEvent pair for pair; a handler missed here would keep receiving events
        /// after the map is gone.
        /// </summary>
        protected override void UnregisterEvent()
        {
            QEventCenter eventCenter = QEventCenter.Instance;
            eventCenter.UnregisterEvent(QEventType.ENABLE_TOUCH_IN_MAP_SCENE, EnableTouch_Handler);
            eventCenter.UnregisterEvent(QEventType.ENTER_SCENE_RESPONSED, EnterScene_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_MOVE, OtherPlayerMove_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_MOVE_END, PlayerMoveEnd_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_AUTO_MOVE_END_DEST, PlayerAutoMoveEnd_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_ENTER_SCENE, OtherPlayerEnter_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_EXIT_SCENE, OtherPlayerExit_Handler);
            eventCenter.UnregisterEvent(QEventType.TEAM_UPDATEINFO, UpdateTeamInfo_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_OTHER_TEAM_MEMBER_JOINED, OtherTeamMemberJoined_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_OTHER_TEAM_MEMBER_LEAVE, OtherTeamMemberLeave_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_OTHER_TEAM_LEADER_CHANGED, OtherTeamLeaderChanged_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_COLLECTION_NPC_REFRESH, CollectionNpcRefreshNpc_Handler);
            eventCenter.UnregisterEvent(QEventType.CHANGED_STATE_FORM_SERVER, ChangePlayerState_Handler);
            eventCenter.UnregisterEvent(QEventType.RefreshHeadUIControler, ShowHeadCompareNotesResult_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_CHANGE_LIGHT_MONSTER_STATE, ChangeLightMonsterState_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_WEAPON, PlayerChangeWeapon_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_CLOTHES, PlayerChangeClothes_Handler);
            eventCenter.UnregisterEvent(QEventType.REFRESH_PLAYER_HEADINFO_POSITION, ChangePlayerHeadInfoPosition_Handler);
            eventCenter.UnregisterEvent(QEventType.ON_ENTER_CUTSCENE_MODE, OnEnterCutscene_Handler);
            eventCenter.UnregisterEvent(QEventType.ON_EXIT_CUTSCENE_MODE, OnExitCutscene_Handler);
            eventCenter.UnregisterEvent(QEventType.SET_HIDE_PLAYER_LIST, SetShowOtherCharacter_Handler);
            eventCenter.UnregisterEvent(QEventType.CORE_CHANGE_QUALITY, ChangeQuality_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIN_REENTER_GAME_SUCCESS, ReEnterGameSuccess_Handler);

            eventCenter.UnregisterEvent(QEventType.NPCPK_MONSTER_APPEAR, NewCreateRareMonsterState_Handler);
            eventCenter.UnregisterEvent(QEventType.NPCPK_MONSTER_DISAPPEAR, DeleteRareMonsterState_Handler);
            eventCenter.UnregisterEvent(QEventType.NPCPK_MONSTER_STATE_CHANGE, UpdateRareMonsterState_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_AUXILIARY_PET, PlayerChangeAuxPet_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_WING, PlayerChangeWing_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_MOUNT, PlayerChangeMount_Handler);
            eventCenter.UnregisterEvent(QEventType.PLAYER_GET_EXP_CREATE_FX, PlayerGetExpCreateFX_Handler);
            eventCenter.UnregisterEvent(QEventType.ON_CREATE_FALLEN_ICEBOX, CreateFallenWareBox_Handler);
            eventCenter.UnregisterEvent(QEventType.ON_REMOVE_FALLEN_ICEBOX, RemoveFallenWareBox_Handler);
            eventCenter.UnregisterEvent(QEventType.ON_ENTER_SCENE_FINISHED, MapSceneEnterFovDone_Handler);
            eventCenter.UnregisterEvent(QEventType.ON_REMOVE_ALL_FALLEN_ICEBOX, RemoveAllFallenWareBox_Handler);
            eventCenter.UnregisterEvent(QEventType.ON_RENAME_SUCCESS, ChangePlayerHeadInfoName_Handler);
            eventCenter.UnregisterEvent(QEventType.GUILD_RENAME_UPDATE, RenameGuild_Handler);

            eventCenter.UnregisterEvent(QEventType.REFRESH_MARRY_GUEST_HEADINFO, UpdateMarryGuestHeadInfo_Handler);

            eventCenter.UnregisterEvent(QEventType.SendBigExpression, ShowBigExpression_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_MOUNT_OPERATION, MountOperation_Handler);

            eventCenter.UnregisterEvent(QEventType.PLAYERDATA_TRANSFORMATION, TransformationPush_Handler);

            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_RIDE_MOUNT, RideMountPush_Handler);
        }

        /// <summary>
        /// Plays the pooled experience-gain effect on the player transform and activates it
        /// explicitly, since the pooled object is not assumed to be active.
        /// </summary>
        private void PlayerGetExpCreateFX_Handler(object obj)
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool("6_pengquanbuff_fx", 1, player.transform, Vector3.zero, Quaternion.identity, true, 1);
            fxInfo.fxObject.SetActive(true);
        }
        ///<summary>
        ///加载UI
        ///</summary>
        protected virtual void LoadUI()
        {
            // Creates the map UI and attaches the map UI controller to it, then finds the
            // head-info root and the hidden component template. Both paths must exist under the
            // UI, and every actor's InitActor receives the two transforms.
            QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI("UI_Map");
            // AddComponent creates a new controller on the UI root; the public uiController field
            // exposes it to Lua.
            uiController = uiInstance.objRoot.AddComponent<QMapUIController>();
            if (uiController != null)
            {
                uiRoot = uiController.transform;
                // Head-info widgets of all actors are parented under this node.
                transHeadInfoRoot = uiRoot.Find("Root/HeadInfo");
                transComponent = uiRoot.Find("Root/Panel/Component");
                // The component node is only a template, so it stays hidden.
                transComponent.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Map UI controller created in LoadUI; used for the stop sign on drag and for
        /// big-expression display.
        /// </summary>
        [NonSerialized, ExportToLua]
        public QMapUIController uiController;
        protected Transform uiRoot;
        protected Transform transHeadInfoRoot;
        protected Transform transComponent;

        /// <summary>
        /// Returns the respawn transform for an id, or null when the map has none; SetPosition
        /// tolerates null, but the calls that read .position directly on the first respawn do not.
        /// </summary>
        [ExportToLua]
        public Transform GetRespawnById(int id)
        {
            Transform resp;
            // TryGetValue avoids a KeyNotFoundException for unknown ids.
            if (transRespawn.TryGetValue(id, out resp))
            {
                return resp;
            }
            return null;
        }

        /// <summary>
        /// For NPCs the actor ID is the respawn id, so this returns the ConfigId of the first NPC
        /// standing at that respawn, or 0 when none does; the collection-NPC refresh uses 0 to mean
        /// the spot is empty.
        /// </summary>
        public int GetNpcIdByRespawn(int respawnId)
        {
            for (int i = 0; i < listNpc.Count; i++)
            {
                QActorController actor = listNpc[i];
                // Matching on ID alone means the first NPC in list order wins when several share a
                // respawn.
                if (respawnId == actor.ID)
                {
                    return actor.ConfigId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Spawns the NPCs configured for the current map, skipping those mapData marks as not
        /// initialized. It then requests the collection-NPC list, which arrives later through
        /// EVENT_COLLECTION_NPC_REFRESH. When activity 210072 is unlocked and open, it also spawns
        /// every nian monster configured for this map and requests their state.
        /// </summary>
        private void CreateAllNpc()
        {
            // A map with no entry in DicMapNpc gets no configured NPCs, no collection request and
            // no nian monsters, because the method returns early.
            int mapId = globalData.CurrentMapId;
            //create map npc
            if (!NpcLocationCfg.DicMapNpc.ContainsKey(mapId))
            {
                return;
            }
            List<MapPeopleStruct> mapNpcList = NpcLocationCfg.DicMapNpc[mapId];
            for (int i = 0; i < mapNpcList.Count; i++)
            {
                // NPCs listed as not initialized are skipped here and can be created later by
                // other code through the public CreateNpc.
                if (mapData.checkIsUnInitNpc(mapNpcList[i].NpcOrMonsterId))
                    continue;
                CreateNpc(mapNpcList[i].NpcOrMonsterId, mapNpcList[i].LocationId, QActorType.NPC);
            }

            //create collectionNpc
            QCollectionNpcData.Instance.RequestGetCollectionNpcList(mapId);

            //create titanAI monster
            ActivitySummaryParam info = QActivitySummaryData.Instance.FindParam2ByFunctionId(210072);
            // Both isUnlock and isRealOpen must hold; a null param means the activity is absent.
            if ((info != null) && info.isUnlock && info.isRealOpen)
            {
                foreach (CfgBase cfgBase in CfgManager.GetConfig<MonsterNianCfg>())
                {
                    MonsterNianCfg monsterNianCfg = (MonsterNianCfg)cfgBase;
                    if (mapId != monsterNianCfg.Map)
                        continue;
                    CreateNpc(monsterNianCfg.Id, (int)monsterNianCfg.Location, QActorType.MONSTER_NIAN);
                }

                // The state request is sent only after the monsters exist, so its response has
                // actors to update.
                QMapData.Instance.RequestGetMonsterNianState();
            }
        }

        /// <summary>
        /// Creates one NPC-like actor at a respawn unless the same (respawn, npc id) pair already
        /// exists or its configs are missing. The display name gets the NPC title as a first line
        /// when present, so title T and name N become "T\nN". The actor joins listNpc, is placed at
        /// the respawn and gets its head state, and ON_CREATE_NPC announces it.
        /// </summary>
        public void CreateNpc(int npcId, int pos, QActorType actorType = QActorType.NPC)
        {
            // The duplicate check keeps repeated refreshes or timers from stacking two identical
            // NPCs at one spot.
            if (IsNpcExist(pos, npcId))
            {
                return;
            }
            // Missing NpcCfg or AnimationCfg makes this a silent no-op.
            NpcCfg npcCfg = CfgManager.GetConfigById<NpcCfg>(npcId);
            if (npcCfg == null)
            {
                return;
            }
            AnimationCfg animCfg = CfgManager.GetConfigById<AnimationCfg>((int)npcCfg.Model);
            if (animCfg == null)
            {
                return;
            }
            string name = QLanguage.GetLang(LangConfig.NPC_NAME, npcCfg.Id);
            string geTitle = QLanguage.GetLang(LangConfig.NPC_TITLE, npcCfg.Id);
            // An empty title leaves the name unchanged.
            if (!string.IsNullOrEmpty(geTitle))
                name = geTitle + "\n" + name;

            // pos becomes the actor's ID, which is why NPC lookups treat ID as the respawn id.
            QActorController actor = QActorController.Create(pos, actorType, npcCfg, animCfg, name);
            listNpc.Add(actor);
            actor.transform.parent = transNpcRoot;
            actor.gameObject.tag = GameConfig.TAG_Npc;
            // Placement goes through SetPosition, which does nothing when the respawn id is
            // unknown.
            SetPosition(actor, pos);

            // The head state depends on both the respawn and the config, such as quest markers.
            QActorHeadInfo.ActorState state = QActorHeadInfo.GetNpcState(pos, npcCfg);
            actor.InitActor(transHeadInfoRoot, transComponent, state, true);

            // Listeners receive the fully initialized actor.
            QEventCenter.Instance.SendEvent(QEventType.ON_CREATE_NPC, actor);
        }
        /// <summary>
        /// True when an NPC already occupies pointId with config npcId; a different NPC at the same
        /// spot does not count.
        /// </summary>
        private bool IsNpcExist(int pointId, int npcId)
        {
            for (int i = 0; i < listNpc.Count; i++)
            {
                QActorController npc = listNpc[i];
                if (pointId == npc.ID && npcId == npc.ConfigId)
                {
                    return true;
                }
            }
            return false;
        }

        //创建巡逻NPC
        private void CreateAllPatrolNpc()
        {
            // Builds one patrol NPC per id in StrPatrolNpc: patrol config, its NpcCfg, then the
            // animation config, then a QPatrolNpcController named from the NpcCfg. Each is first
            // placed at the map's first respawn, then moved to its Born respawn through
            // SetPosition, which keeps the first placement when Born is unknown. SetPatrolNpcId
            // receives the whole respawn table for its route.
            if (string.IsNullOrEmpty(StrPatrolNpc))
            {
                return;
            }
            // Split(',') keeps empty entries, so "1,,2" produces an empty string that int.Parse
            // rejects.
            string[] strNpcArrazy = StrPatrolNpc.Split(',');
            for (int i = 0; i < strNpcArrazy.Length; i++)
            {
                int npcId = int.Parse(strNpcArrazy[i]);

                PatrolNpcCfg npcCfg = CfgManager.GetConfigById<PatrolNpcCfg>(npcId);
                if (npcCfg == null)
                {
                    return;
                }
                int Npcid = npcCfg.Npcid;
                NpcCfg patrolCfg = CfgManager.GetConfigById<NpcCfg>(Npcid);
                if (patrolCfg == null)
                {
                    return;
                }
                AnimationCfg animCfg = CfgManager.GetConfigById<AnimationCfg>((int)patrolCfg.Model);
                if (animCfg == null)
                {
                    return;
                }

                string name = QLanguage.GetLang(LangConfig.NPC_NAME, patrolCfg.Id);
                // The patrol config id, not the NPC id, becomes the actor ID; GetNpcTransform
                // later maps it back through PatrolNpcCfg.Npcid.
                QPatrolNpcController actor = QPatrolNpcController.Create(npcId, QActorType.PATROLNPC, npcCfg, animCfg, name);

                Transform transNPC = actor.transform;
                transNPC.parent = transPatrol;
                // listRespawnId must contain at least one element or this index throws.
                Transform respawn = GetRespawnById(globalData.CurrentMapConfig.listRespawnId[0]);
                if (respawn != null)
                {
                    transNPC.position = respawn.position;
                }
                actor.gameObject.tag = GameConfig.TAG_PatrolNpc;
                actor.InitActor(transHeadInfoRoot, transComponent, QActorHeadInfo.ActorState.None, true);
                // The full respawn table goes to the patrol controller.
                actor.SetPatrolNpcId(transRespawn);
                // Born overrides the fallback position above when that respawn exists.
                SetPosition(actor, npcCfg.Born);
                listPatrolNpc.Add(actor);
            }
        }

        /// <summary>
        /// Creates a light monster for each DTO at its respawn position; a null list does nothing.
        /// </summary>
        private void CreateLightMonsters(List<LightMonsterDto> monsters)
        {
            if (monsters != null)
            {
                for (int i = 0; i < monsters.Count; i++)
                {
                    LightMonsterDto mon = monsters[i];
                    CreateWildMonster(mon.cfg_id, mon.position);
                }
            }
        }
        /// <summary>
        /// Creates one light monster from WildMonsterCfg at a respawn. The config id becomes the
        /// actor ID, it joins listMonster under the monster root, and its head starts in the TASK
        /// state. Missing configs make it a no-op.
        /// </summary>
        private void CreateWildMonster(int configId, int respawnPos)
        {
            WildMonsterCfg wildMonsterCfg = CfgManager.GetConfigById<WildMonsterCfg>(configId);
            if (wildMonsterCfg == null)
            {
                return;
            }
            AnimationCfg animCfg = CfgManager.GetConfigById<AnimationCfg>((int)wildMonsterCfg.Model);
            if (animCfg == null)
            {
                return;
            }
            string name = QLanguage.GetLang(LangConfig.WILDMONSTER_NAME, wildMonsterCfg.Id);
            // ID equals the config id here; ChangeLightMonsterState matches on ConfigId.
            QActorController actor = QActorController.Create(wildMonsterCfg.Id, QActorType.LIGHT_MONSTER, wildMonsterCfg, animCfg, name);
            listMonster.Add(actor);
            actor.gameObject.tag = GameConfig.TAG_Monster;
            actor.transform.parent = transMonsterRoot;
            // Placement precedes InitActor, so the head info is built at the final position.
            SetPosition(actor, respawnPos);
            actor.InitActor(transHeadInfoRoot, transComponent, QActorHeadInfo.ActorState.TASK, true);
        }

        /// <summary>
        /// Replaces fallen welfare boxes from a payload with "box_list" and "remove_all". With
        /// remove_all every box is destroyed; otherwise only boxes whose ID equals the first DTO's
        /// typeid go. Each DTO is then turned into a box when its slot lies inside its config's
        /// range.
        /// </summary>
        private void CreateFallenWareBox_Handler(object param)
        {
            // The payload must be a Dictionary<string, object> holding both keys, or the casts
            // throw.
            Dictionary<string, object> dict = (Dictionary<string, object>)param;

            List<FallenWelfareBoxDto> boxDtoList = (List<FallenWelfareBoxDto>)dict["box_list"];
            // With remove_all false, box_list must hold at least one DTO, because the type to
            // replace comes from element 0.
            bool removeAll = (bool)dict["remove_all"];

            // Removing before creating lets the new list fully replace the previous boxes of that
            // type.
            if (removeAll)
            {
                for (int i = 0; i < listFallenWalfareBox.Count; i++)
                {
                    Destroy(listFallenWalfareBox[i].gameObject);
                }
                listFallenWalfareBox.Clear();
            }
            else
            {
                // All boxes of this type are replaced as a group, keyed by the first DTO's type.
                int typeId = boxDtoList[0].typeid;
                // The index advances only when nothing is removed, so the element that shifts into
                // slot i after Remove is still checked.
                for (int i = 0; i < listFallenWalfareBox.Count; )
                {
                    QActorController actor = listFallenWalfareBox[i];
                    if (actor.ID == typeId)
                    {
                        listFallenWalfareBox.Remove(actor);
                        Destroy(actor.gameObject);
                    }
                    else
                        i++;
                }
            }

            // Each DTO is resolved against its own type config; the config must exist, or the next
            // line throws.
            for (int i = 0; i < boxDtoList.Count; i++)
            {
                FallenWelfareBoxDto boxDto = boxDtoList[i];
                FallenWelfareCfg fallenWelfareCfg = CfgManager.GetConfigById<FallenWelfareCfg>(boxDto.typeid);

                // PositionRange must read "start;end" with integer parts.
                string[] rangeStr = fallenWelfareCfg.PositionRange.Split(';');
                int rangeStart = int.Parse(rangeStr[0]);
                int rangeEnd = int.Parse(rangeStr[1]);

                // The range is inclusive. Example: "10;14" gives 14 - 10 + 1 = 5 slots, slot 2
                // maps to respawn 12, and slot 5 is dropped by the check below.
                int maxBoxNum = rangeEnd - rangeStart + 1;

                // Slots at or beyond the range size are ignored instead of reaching a respawn
                // outside the range.
                if (boxDto.position < maxBoxNum)
                {
                    CreateFallenWareBox(fallenWelfareCfg, boxDto.position, boxDto.position + rangeStart);
                }
            }
        }

        /// <summary>
        /// Creates one fallen welfare box from its NPC and animation configs at a respawn and
        /// returns it, or null when a config is missing. The actor's ID is the welfare config id
        /// and RespawnId the slot index, the pair that removal and collection match on. InitActor
        /// gets false for its last argument.
        /// </summary>
        [ExportToLua]
        public QActorController CreateFallenWareBox(FallenWelfareCfg fallenWelfareCfg, int fallenWelfareBoxPosition, int respawnPos)
        {
            NpcCfg npcCfg = CfgManager.GetConfigById<NpcCfg>(fallenWelfareCfg.NpcId);
            if (npcCfg == null)
            {
                return null;
            }
            AnimationCfg animCfg = CfgManager.GetConfigById<AnimationCfg>((int)npcCfg.Model);
            if (animCfg == null)
            {
                return null;
            }
            string name = QLanguage.GetLang(LangConfig.NPC_NAME, npcCfg.Id);
            // ID becomes the welfare config id, not the respawn, unlike ordinary NPCs.
            QActorController actor = QActorController.Create(fallenWelfareCfg.Id, QActorType.FALLEN_WALFARE_BOX, npcCfg, animCfg, name);
            listFallenWalfareBox.Add(actor);
            actor.gameObject.tag = GameConfig.TAG_Npc;
            actor.transform.parent = transNpcRoot;
            SetPosition(actor, respawnPos);
            actor.InitActor(transHeadInfoRoot, transComponent, QActorHeadInfo.ActorState.None, false);
            // RespawnId is overwritten with the slot index after placement, so later lookups
            // compare slots rather than respawn ids.
            actor.RespawnId = fallenWelfareBoxPosition;
            return actor;
        }

        /// <summary>
        /// Destroys every box model and empties the list; null entries are skipped during
        /// destruction.
        /// </summary>
        private void RemoveAllFallenWareBox_Handler(object param)
        {
            for (int i = 0; i < listFallenWalfareBox.Count; i++)
            {
                if (listFallenWalfareBox[i] != null)
                    Destroy(listFallenWalfareBox[i].gameObject);
            }
            listFallenWalfareBox.Clear();
        }

        /// <summary>
        /// Removes the single box matching the payload's typeid and slot. With play_anim it plays
        /// the config's open effect, starts the "open" clip and destroys the model once the clip
        /// ends; otherwise it destroys the model at once. The box leaves the list immediately
        /// either way, so visibility passes and repeated removals ignore it during the animation.
        /// </summary>
        private void RemoveFallenWareBox_Handler(object param)
        {
            Dictionary<string, object> dict = (Dictionary<string, object>)param;
            FallenWelfareBoxDto boxDto = (FallenWelfareBoxDto)dict["dto"];
            bool playAnim = (bool)dict["play_anim"];

            // Only the first match is handled, because the loop breaks after it.
            for (int i = 0; i < listFallenWalfareBox.Count; i++)
            {
                QActorController actor = listFallenWalfareBox[i];
                // Boxes match on type and slot together; the same type can fill several slots.
                if (actor != null && actor.ID == boxDto.typeid && actor.RespawnId == boxDto.position)
                {
                    //界面移除
                    listFallenWalfareBox.RemoveAt(i);
                    //播放动画
                    if (playAnim)
                    {
                        // The open effect comes from the box's own config; a missing config skips
                        // the effect but still plays the animation.
                        int cfgId = actor.ID;
                        FallenWelfareCfg cfg = CfgManager.GetConfigById<FallenWelfareCfg>(cfgId);
                        if (cfg != null)
                        {
                            QFxManager.Instance.CreateFxWithPool(cfg.OpenFx, 1, actor.transform, Vector3.zero, Quaternion.identity, false, 0);
                        }
                        // PlayAnimation returns the clip length, which becomes the timer delay, so
                        // destruction waits for the opening to finish.
                        QEventCenter.Instance.SendTimerActionEvent(QEventType.Default, delegate(object newValue)
                        {
                            QActorController nowActor = (QActorController)newValue;
                            Destroy(nowActor.gameObject);
                        }, actor, QCommon.PlayAnimation(actor.actorBase, "open", false));
                    }
                    else
                        Destroy(actor.gameObject);
                    break;
                }
            }
        }

        /// <summary>
        /// Callback from the collect UI. It forwards the box to the guild-fight or wedding handler
        /// by event when in those scenes, and otherwise opens it through the fallen welfare data.
        /// </summary>
        private void OnCollectFallenWareBox(object param)
        {
            FallenWelfareBoxDto boxDto = (FallenWelfareBoxDto)param;

            // Guild fight is checked before wedding, so it takes precedence when both flags are
            // set.
            if (globalData.IsInGuildFightScene)
            {
                QEventCenter.Instance.SendEvent(QEventType.GUILD_FIGHT_OPEN_FALLEN_ICEBOX, boxDto);
            }
            else if (globalData.IsInWeddingScene)
            {
                QEventCenter.Instance.SendEvent(QEventType.WEDDING_OPEN_FALLEN_ICEBOX, boxDto);
            }
            else
            {
                QFallenWelfareData.Instance.OpenFallenWalfareBox(boxDto);
            }
        }

        //请求创建火花动画
        [ExportToLua]
        public void CreateSpark(int cfg_id, Vector3 position)
        {

            // Parses the material's Para3 as "monsterId,duration*anim*fx;fx...", where each fx is
            // "effectDisplayId,startDelay,duration". Example: "5,8*attack*7,0.5,2" gives npc 5, an
            // 8-second lifetime, clip "attack" and effect 7 starting at 0.5 s for 2 s. The
            // material config must exist and the string must contain all three '*' parts, or
            // parsing throws.
            MaterialCfg materialCfg = CfgManager.GetConfigById<MaterialCfg>(cfg_id);
            string[] parenm = materialCfg.Para3.Split('*');
            int monsterId = int.Parse(parenm[0].Split(',')[0]);
            int duration = int.Parse(parenm[0].Split(',')[1]);
            string animName = parenm[1];
            string[] fxString = parenm[2].Split(';');


            CreateSpark(monsterId, duration, new PositionDto() { x = position.x, y = position.y, z = position.z }
            , animName, fxString);
        }

        /// <summary>
        /// Spawns a temporary spark actor at a world position with no name, makes it visible, plays
        /// the given clip and switches to a looping "idle" when the clip ends. It then builds the
        /// effect schedule and registers a Spark that UpdateSpark advances each frame and destroys
        /// after duration seconds.
        /// </summary>
        private void CreateSpark(int id, float duration, PositionDto dto, string anim, string[] allFx)
        {
            
            NpcCfg npcCfg = CfgManager.GetConfigById<NpcCfg>(id);
            if (npcCfg == null)
            {
                return;
            }
            AnimationCfg animCfg = CfgManager.GetConfigById<AnimationCfg>((int)npcCfg.Model);
            if (animCfg == null)
            {
                return;
            }
            // Sparks are not added to any actor list, so visibility passes and PreDestroy never
            // touch them; only UpdateSpark controls their lifetime.
            QActorController actor = QActorController.Create(id, QActorType.SPARK, npcCfg, animCfg, string.Empty);
            actor.gameObject.tag = GameConfig.TAG_Spark;
            actor.transform.parent = transSparkRoot;

            // Placed directly at the coordinates instead of at a respawn.
            actor.transform.position = new Vector3(dto.x, dto.y, dto.z);
            // Forces head, model and shadow on, so the spark shows regardless of its distance to
            // the player.
            UpdateActorActive(actor);

            // The returned clip length delays the switch to idle.
            float clipLen = QCommon.PlayAnimation(actor.actorBase, anim, false);
            // The actor travels as the timer payload, so the callback does not depend on a
            // captured variable.
            QEventCenter.Instance.SendTimerActionEvent(QEventType.Default, delegate(object newValue)
            {
                QCommon.PlayAnimation(((QActorController)newValue).actorBase, "idle", true);
            }, actor, clipLen);

            // Effects are not created here; each record holds timings until UpdateSpark starts it.
            List<SparkFxInfo> fxList = new List<SparkFxInfo>();
            for (int i = 0; i < allFx.Length; i++)
            {
                // Each entry must be "id,start,duration" with numeric parts.
                string[] strArray = allFx[i].Split(',');
                SparkFxInfo fxInfo = new SparkFxInfo()
                {
                    effectDisplayID = int.Parse(strArray[0]),
                    stTime = float.Parse(strArray[1]),
                    duration = float.Parse(strArray[2])
                };
                fxList.Add(fxInfo);
            }
            // The Spark's _duration is independent of its effects, so an effect that has not
            // finished is not released by this timer.
            Spark spark = new Spark()
            {
                _duration = duration,
                _actor = actor,
                _fxList = fxList
            };
            listSpark.Add(spark);
        }

        /// <summary>
        /// Active sparks advanced by UpdateSpark in Update.
        /// </summary>
        private List<Spark> listSpark = new List<Spark>();

        /// <summary>
        /// Rebuilds the player's auxiliary pet from the current player info: releases the old one,
        /// creates the configured one and shows it only while the player is not transformed.
        /// </summary>
        private void CreatePlayerAuxPet()
        {
            if (player != null)
            {
                player.ReleaseAuxPet(true);
                player.CreateAuxPet(playerData.PlayerInfo.public_info.auxiliary_pet_cfg);
                // A transformed player keeps the pet created but hidden.
                if (playerData.TransformationInfo.transfer_cfg_id == 0)
                    player.ShowAuxPet(true);
            }
        }
        /// <summary>
        /// Same release, create and show-if-not-transformed sequence as the pet, for the wing.
        /// </summary>
        private void CreatePlayerWing()
        {
            if (player != null)
            {
                player.ReleaseWing(true);
                player.CreateWing(playerData.PlayerInfo.public_info.wing_cfg);
                if (playerData.TransformationInfo.transfer_cfg_id == 0)
                    player.ShowWing(true);
            }
        }



        ///<summary>
        ///创建其他玩家列表
        ///</summary>
        protected void CreateOtherPlayerList(List<OtherPlayerDto> otherPlayers)
        {
            // Creates the listed other players that are not yet present, rebuilds own-team
            // following, then attaches members of other teams to their leaders when both are in
            // the scene. Team members are finally forced visible. A null list does nothing.
            if (otherPlayers != null)
            {
                for (int i = 0; i < otherPlayers.Count; i++)
                {
                    // Skipping existing ids avoids the ArgumentException that SortedList.Add
                    // raises on a duplicate key.
                    if (FindOtherPlayer(otherPlayers[i].public_info.id) == null)
                        CreateOtherPlayer(otherPlayers[i]);
                }
                // Own-team following is set up first; the loop below skips anyone already in
                // listTeamPlayer.
                AddTeamFollowTarget();
                // An actor whose LeaderId points at itself is a leader and gets no follow target.
                foreach (QActorController actor in listOtherPlayer.Values)
                {
                    // LeaderId greater than 0 and different from the actor's own id marks a member
                    // of some other team.
                    if ((actor != null) && (actor.LeaderId > 0) && (actor.LeaderId != actor.ID) && (!listTeamPlayer.Contains(actor)))
                    {
                        QActorController target = null;
                        if (listOtherPlayer.TryGetValue(actor.LeaderId, out target))
                        {
                            // The pre-increment gives formation slots 1, 2, 3 and so on. Example:
                            // a leader with MemberCount 0 and two members hands out slots 1 and 2,
                            // ending at count 2.
                            AddActorFollowTarget(actor, target, ++target.MemberCount);
                        }
                    }
                }
                // Team members are shown regardless of distance, matching UpdateActorActive's rule
                // that it never hides their models.
                for (int i = 0; i < listTeamPlayer.Count; i++)
                {
                    QActorController actor = listTeamPlayer[i];
                    if (actor != null)
                    {
                        actor.SetHeadInfoActive(true);
                        actor.ShowActorBase();
                        actor.ShowShadow();
                    }
                }
            }
        }

        /// <summary>
        /// Builds one other-player actor from a DTO and returns it, or null when the DTO or its
        /// profession or animation config is missing. Married players wear their profession's marry
        /// gear, others the DTO's equipment ids, where 0 or below means none. Pets and wings are
        /// skipped for married or transformed players, and pets also in city ruins. The DTO sets
        /// level, leader, guild, hp, titles, spouse, transfer, initial state, optional flower
        /// effect and mount.
        /// </summary>
        protected virtual QActorController CreateOtherPlayer(OtherPlayerDto playerDto)
        {
            if (playerDto == null)
            {
                return null;
            }
            ProfessionCfg ProfessionCfg = CfgManager.GetConfigById<ProfessionCfg>(playerDto.public_info.profession);
            if (ProfessionCfg == null)
            {
                return null;
            }
            AnimationCfg animCfg = CfgManager.GetConfigById<AnimationCfg>((int)ProfessionCfg.Model);
            if (animCfg == null)
            {
                return null;
            }
            // The player id becomes the actor ID and later the list key.
            QActorController actor = QActorController.Create(playerDto.public_info.id, QActorType.OTHER_PLAYER, ProfessionCfg, animCfg, playerDto.public_info.name);

            // The marry check runs on the id before any gear is assigned.
            if (!globalData.CheckIsMarryPlayer(playerDto.public_info.id))
            {
                actor.clothesConfig = playerDto.clothes_cfg_id > 0 ? CfgManager.GetConfigById<EquipmentCfg>(playerDto.clothes_cfg_id) : null;
                actor.weaponConfig = playerDto.weapon_cfg_id > 0 ? CfgManager.GetConfigById<EquipmentCfg>(playerDto.weapon_cfg_id) : null;
            }
            else
            {
                actor.clothesConfig = ProfessionCfg.MarryClothes > 0 ? CfgManager.GetConfigById<EquipmentCfg>(ProfessionCfg.MarryClothes) : null;
                actor.weaponConfig = ProfessionCfg.MarryWeapon > 0 ? CfgManager.GetConfigById<EquipmentCfg>(ProfessionCfg.MarryWeapon) : null;
            }

            // Added before InitActor, so lookups made during initialization already find the
            // actor.
            listOtherPlayer.Add(actor.ID, actor);
            actor.gameObject.tag = GameConfig.TAG_OtherPlayer;
            Transform trans = actor.transform;
            trans.parent = transOtherPlayerRoot;
            // A temporary position at the map's first respawn; SetOtherPlayerInBase below sets the
            // real one.
            Transform respawn = GetRespawnById(globalData.CurrentMapConfig.listRespawnId[0]);
            if (respawn != null)
            {
                trans.position = respawn.position;
            }
            actor.Level = playerDto.public_info.level;
            // leader_id feeds the follow setup done by the callers after creation.
            actor.LeaderId = playerDto.leader_id;

            // Null guild names are normalized to empty on the DTO itself, so later readers of the
            // same DTO also see an empty string.
            if (string.IsNullOrEmpty(playerDto.public_info.guild_name))
                playerDto.public_info.guild_name = string.Empty;
            actor.GuildId = playerDto.public_info.guild_id;
            actor.GuildName = playerDto.public_info.guild_name;
            actor.GuildPosition = playerDto.public_info.guild_position;
            actor.GuildTitle = playerDto.public_info.guild_title;
            actor.GuildStatus = playerDto.public_info.guild_statue;

            actor.LeftHpRate = playerDto.left_hp_percent;

            actor.TitleList = playerDto.public_info.titleIds;

            //Marry
            actor.SpouseInfo = playerDto.public_info.spouse_info;

            //Transfer
            actor.ActorTransferCfgId = playerDto.public_info.transfer_info.transfer_cfg_id;
            actor.TransferBeforeProfessionId = playerDto.public_info.profession;

            // Pets appear only outside city ruins, for non-married players with no transformation
            // (transfer id of 0 or below).
            if (!globalData.IsInCityRuinsScene && !globalData.CheckIsMarryPlayer(playerDto.public_info.id) && actor.ActorTransferCfgId <= 0)
            {
                //创建宠物
                actor.CreateAuxPet(playerDto.public_info.auxiliary_pet_cfg);
            }
            // Wings follow the same rule as pets except that city ruins do not block them.
            if (!globalData.CheckIsMarryPlayer(playerDto.public_info.id) && actor.ActorTransferCfgId <= 0)
            {
                //创建羽翼
                actor.CreateWing(playerDto.public_info.wing_cfg);
            }

            // InitActor gets false for its last argument here, as for the local player.
            actor.InitActor(transHeadInfoRoot, transComponent, QActorHeadInfo.ActorState.None, false);
            actor.navAgent.enabled = true;
            // Placement happens after the nav agent is enabled, so SetPosition runs with an active
            // agent.
            SetOtherPlayerInBase(playerDto, actor);
            // Applies the server's current state for the player.
            actor.ChangeActorState(playerDto.state);

            //鲜花特效
            if (playerDto.left_flower_cfg_id > 0 && playerDto.left_flower_time > 0)
            {
                // The effect is created only when both the flower id and its remaining time are
                // positive, and its lifetime is the remaining time.
                string flowerFxName = QFlowerData.Instance.GetFlowerFxName(playerDto.left_flower_cfg_id);
                if (!string.IsNullOrEmpty(flowerFxName))
                {
                    QFxManager.Instance.CreateFx(flowerFxName, 1, actor.transform, Vector3.zero, Quaternion.identity, true, playerDto.left_flower_time);
                }
            }

            //坐骑
            actor.rideMountCfgId = playerDto.public_info.is_ride_mount ? playerDto.public_info.mount_cfg_id : 0;
            return actor;
        }
        /// <summary>
        /// Places another player: at the DTO coordinates, at the local player's position when the
        /// player is on the local team, or at the map's first respawn when the location is exactly
        /// zero. QCommon.GetRandomPos then offsets the point with a parameter of 2, so arriving
        /// players do not stack on one spot.
        /// </summary>
        protected virtual void SetOtherPlayerInBase(OtherPlayerDto playerDto, QActorController actorController)
        {
            Vector3 location = new Vector3(playerDto.public_info.x, playerDto.public_info.y, playerDto.public_info.z);
            // Team members start next to the local player, because they will follow it.
            if (QTeamData.Instance.IsTeamMember(playerDto.public_info.id))
            {
                location = player.transform.position;
            }
            // Vector3.Equals compares exactly, so only a literal (0,0,0) falls back to the
            // respawn.
            if (location.Equals(Vector3.zero))
            {
                location = GetRespawnById(globalData.CurrentMapConfig.listRespawnId[0]).position;
            }
            // The randomization is applied in every case, including the respawn fallback.
            location = QCommon.GetRandomPos(location, 2);
            actorController.SetPosition(location);
        }
        /// <summary>
        /// Creates the local player: picks a transformation, own-hero or marry-hero model, attaches
        /// a QActorController to the scene's "Player" node, copies identity, guild, VIP, title and
        /// spouse data, initializes the head info and enables navigation. It applies transformation
        /// speed and shadow, caches the transform, places the player, adds pet and wing for
        /// non-married players, then highlights the model and moves the audio listener.
        /// </summary>
        protected virtual void CreatePlayer()
        {
            ActorBase actorBase = null;

            //检查当前地图是否允许变身
            bool isAllowTransformation = false;
            // A missing map config counts as "transformation not allowed".
            MapCfg mapCfg = CfgManager.GetConfigById<MapCfg>(globalData.CurrentMapId);
            if (mapCfg != null)
            {
                isAllowTransformation = (mapCfg.IsTransformation != 0);
            }

            // Married players get the marry hero model when not transformed; a transformation
            // overrides either model.
            if (!globalData.CheckIsMarryPlayer(playerData.PlayerId))
            {
                // The transformation model is created with type argument 20 and the transfer
                // config id.
                if (playerData.TransformationInfo.transfer_cfg_id > 0 && isAllowTransformation)
                {
                    actorBase = QActorManager.Instance.CreateActor(20,
                        playerData.TransformationInfo.transfer_cfg_id);
                }
                else
                {
                    actorBase = QActorManager.Instance.CreateOwnHero();
                }
            }
            else
            {
                if (playerData.TransformationInfo.transfer_cfg_id > 0 && isAllowTransformation)
                {
                    actorBase = QActorManager.Instance.CreateActor(20, playerData.TransformationInfo.transfer_cfg_id);
                }
                else
                {
                    actorBase = QActorManager.Instance.CreateOwnMarryHero();
                }
            }

            // The model is activated explicitly before layering and parenting.
            actorBase.Instance.SetActive(true);
            Transform transBase = actorBase.Instance.transform;
            // Moves the whole model to the Player layer.
            transBase.ChangeLayer(GameConfig.LAYER_Player);
            // The controller is added to the existing "Player" node, not to a new object, so that
            // node becomes the player's root.
            QActorController controller = transPlayerRoot.gameObject.AddComponent<QActorController>();
            // Passes the created model as the actor base.
            controller.Init(playerData.PlayerId, QActorType.PLAYER, playerData.Config, playerData.AnimCfg, playerData.Name, actorBase);
            controller.Level = playerData.Level;
            PublicPlayerInfo pubInfo = playerData.PlayerInfo.public_info;
            // Null guild names become empty strings on the shared player info before the head info
            // reads them.
            if (string.IsNullOrEmpty(pubInfo.guild_name))
                pubInfo.guild_name = string.Empty;
            controller.GuildId = pubInfo.guild_id;
            controller.GuildName = pubInfo.guild_name;
            controller.GuildPosition = pubInfo.guild_position;
            controller.GuildTitle = pubInfo.guild_title;
            controller.GuildStatus = pubInfo.guild_statue;
            controller.VipLevel = playerData.VipLevel;
            controller.TitleList = pubInfo.titleIds;

            //Marry
            controller.SpouseInfo = pubInfo.spouse_info;
            // Head info is enabled immediately, since the player is never hidden by distance.
            controller.InitActor(transHeadInfoRoot, transComponent, QActorHeadInfo.ActorState.None, false);
            controller.SetHeadInfoActive(true);

            // Navigation must be on before SetPlayerPosInBase and any MoveTo call.
            controller.navAgent.enabled = true;
            // player is assigned only here, after initialization; code that runs earlier sees it
            // as null.
            player = controller;
            player.ActorTransferCfgId = playerData.TransformationInfo.transfer_cfg_id;

            // Transformation speed applies only when the map allows it and a config exists;
            // otherwise the default speed stays.
            if (isAllowTransformation && (playerData.TransformationInfo.transfer_cfg_id > 0))
            {
                TransformationCfg transCfg = CfgManager.GetConfigById<TransformationCfg>(player.ActorTransferCfgId);
                if (transCfg != null)
                {
                    player.Speed = transCfg.Speed;
                }
                player.ShowShadow();
            }

            // Cached before placement, because every distance test and move report reads this
            // transform.
            cachedPlayerTrans = player.transform;
            SetPlayerPosInBase();
            // Married players get no pet or wing; city ruins suppress only the pet.
            if (!globalData.CheckIsMarryPlayer(playerData.PlayerId))
            {
                if (!globalData.IsInCityRuinsScene)
                {
                    //initPet
                    CreatePlayerAuxPet();
                }
                //initWing
                CreatePlayerWing();
            }
            // Highlight added here is removed in PreDestroy and around model swaps in
            // PlayerChangeClothes_Handler.
            QGfxManager.Instance.AddHLEffect(transBase);
            //initlize sounListener
            QSoundManager.Instance.MoveListenerTo(controller.transform);
        }

        protected virtual void SetPlayerPosInBase()
        {
            // Defaults to the map's first respawn, which must exist, since .position is read
            // directly.
            Vector3 location = GetRespawnById(globalData.CurrentMapConfig.listRespawnId[0]).position;
            MapLocationDto dto = QTeamData.Instance.LeaderLocation;
            if (dto != null)
            {
                Vector3 pos = new Vector3(dto.position.x, dto.position.y, dto.position.z);
                // The leader location is consumed once; clearing it stops the next map from
                // reusing it.
                QTeamData.Instance.LeaderLocation = null;
                // The leader position is used only when the pathfinder can reach it; otherwise it
                // is logged and the respawn is kept.
                if (player.findPath.CalculatePath(pos))
                {
                    location = pos;
                }
                else
                {
                    QDebug.Log(DEBUG_LEVEL.Fatal, "Leader Pos Error: " + pos.ToString(),
                        DEBUG_CATEGORY.DC_Gameplay);
                }
            }
            player.SetPosition(location);
        }
        /// <summary>
        /// Destroys and unlists the first NPC matching both the config id and the respawn id;
        /// returns whether one was found.
        /// </summary>
        public bool RemoveNpc(int respawnId, int npcId)
        {
            for (int i = 0; i < listNpc.Count; i++)
            {
                QActorController actor = listNpc[i];
                if (actor != null && npcId == actor.ConfigId && respawnId == actor.ID)
                {
                    Destroy(actor.gameObject);
                    listNpc.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Destroys the player's model and removes the id from the keyed list; unknown ids are
        /// ignored.
        /// </summary>
        private void RemoveOtherPlayer(int playerId)
        {
            QActorController controller = FindOtherPlayer(playerId);
            if (controller != null)
            {
                Destroy(controller.gameObject);
                listOtherPlayer.Remove(controller.ID);
            }
        }
        ///<summary>
        ///显示NPC头上的状态
        ///</summary>
        public void ShowNpcState(int respawnId, int npcId, bool show)
        {
            // Toggles the head info of the NPC at respawnId with config npcId; only the first
            // match changes, and no match does nothing.
            if (listNpc != null)
            {
                for (int i = 0; i < listNpc.Count; i++)
                {
                    QActorController actor = listNpc[i];
                    if (actor != null && respawnId == actor.ID && npcId == actor.ConfigId)
                    {
                        listNpc[i].SetHeadInfoActive(show);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Moves an actor to a respawn through SpawnToPosition; an unknown id leaves the actor
        /// where it is.
        /// </summary>
        protected void SetPosition(QActorController actor, int respawnPos)
        {
            Transform respawn = GetRespawnById(respawnPos);
            if (respawn != null)
            {
                actor.SpawnToPosition(respawn);
            }
        }

        /// <summary>
        /// Keyed lookup in the sorted list; returns null for unknown ids instead of throwing.
        /// </summary>
        [ExportToLua]
        public QActorController FindOtherPlayer(int playerId)
        {
            QActorController actor = null;
            listOtherPlayer.TryGetValue(playerId, out actor);
            return actor;
        }

        ///<summary>
        ///改变npc状态
        ///</summary>
        public void ChangeNpcState(int pointId, int npcId, QActorHeadInfo.ActorState state)
        {
            // Changes the head state of the first NPC matching both ids; no match does nothing.
            for (int i = 0; i < listNpc.Count; i++)
            {
                QActorController npc = listNpc[i];
                if (npc != null && npcId == npc.ConfigId && pointId == npc.ID)
                {
                    npc.HeadInfo.ChangeState(state);
                    return;
                }
            }
        }
        ///<summary>
        ///改变怪物状态
        ///</summary>
        private void ChangeLightMonsterState(int monster_id, MonsterState state)
        {
            // Applies a server monster state to the first light monster whose ConfigId equals
            // monster_id.
            if (listMonster != null)
            {
                for (int i = 0; i < listMonster.Count; i++)
                {
                    QActorController monster = listMonster[i];
                    if (monster != null && monster_id == monster.ConfigId)
                    {
                        monster.ChangeActorState(state);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Applies a server player state to the local player or to the matching other player;
        /// unknown ids are ignored.
        /// </summary>
        private void ChangePlayerState(int player_id, PlayerState state)
        {
            if (QYPlayerInfoData.Instance.IsSelf(player_id))
            {
                // globalData.CurrentMap is this controller, set in PreInit, so this reaches the
                // same player field.
                globalData.CurrentMap.player.ChangeActorState(state);
            }
            else
            {
                QActorController controller = null;
                listOtherPlayer.TryGetValue(player_id, out controller);
                if (null != controller)
                {
                   controller.ChangeActorState(state);
                } 
            }
        }
        /// <summary>
        /// Returns the cached head-info transform of the local or another player, or null when the
        /// actor or its head info is absent.
        /// </summary>
        public Transform GetPlayerHeadInfo(int player_id)
        {
            if (QYPlayerInfoData.Instance.IsSelf(player_id))
            {
                if (player.HeadInfo!=null)
                {
                    return player.HeadInfo.cachedTransform;
                }
             
            }
            else
            {
                QActorController controller = null;
                listOtherPlayer.TryGetValue(player_id, out controller);
                if (controller != null&&controller.HeadInfo!=null)
                {
                    return controller.HeadInfo.cachedTransform;
                }
            }
            return null;
        }

        /// <summary>
        /// Only winners get a visual: the head shows WIN and a timer resets it to None after 10
        /// seconds. Losing results change nothing.
        /// </summary>
        private void ShowPlayerCompareNotesResult(int player_id, bool is_win)
        {
            // The local player is checked first, then the other-player list.
            if (is_win)
            {
                //从小队接受show结果
                QActorController controller = player.ID == player_id ? player : null;
                if (controller == null)
                {
                    listOtherPlayer.TryGetValue(player_id, out controller);
                }
                if (controller != null && controller.HeadInfo != null)
                {
                    controller.HeadInfo.ChangeState(QActorHeadInfo.ActorState.WIN);
                    // The controller travels as the timer payload, so the reset targets the same
                    // actor.
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.Default,
                        ShowPlayerCompareNotesResult_Finished, controller, 10f);
                }
            }
        }
        /// <summary>
        /// Timer callback that returns a head to None if the actor and its head info still exist.
        /// </summary>
        private void ShowPlayerCompareNotesResult_Finished(object param)
        {
            QActorController actor = (QActorController)param;
            if (actor != null && actor.HeadInfo != null)
            {
                actor.HeadInfo.ChangeState(QActorHeadInfo.ActorState.None);
            }
        }
        /// <summary>
        /// Makes src follow target in formation slot index. Both get target's id as LeaderId, src
        /// stops its current move, and a QActorFollowTarget component is reused or added, enabled
        /// and initialized. A null side does nothing.
        /// </summary>
        private void AddActorFollowTarget(QActorController src, QActorController target, int index)
        {
            if (src != null && target != null)
            {
                // The target records itself as leader, so OtherPlayerMove_Handler still moves it
                // directly.
                target.LeaderId = target.ID;
                src.LeaderId = target.ID;
                // Stopping first keeps a previous nav move from fighting the follow component.
                src.StopMove();
                // Reusing the component keeps one follower per actor across repeated team updates.
                QActorFollowTarget followTarget = src.gameObject.GetComponent<QActorFollowTarget>();
                if (followTarget == null)
                {
                    followTarget = src.gameObject.AddComponent<QActorFollowTarget>();
                }

                followTarget.enabled = true;
                followTarget.Init(src, target, index);
            }
        }
        /// <summary>
        /// Disables an actor's follow component and stops its movement; actors without an enabled
        /// component are left alone.
        /// </summary>
        private void RemoveActorFollowTarget(QActorController actor)
        {
            if (actor != null)
            {
                QActorFollowTarget followTarget = actor.transform.GetComponent<QActorFollowTarget>();
                // Stopping only when the follower was enabled avoids interrupting a player-driven
                // move.
                if (followTarget != null && followTarget.enabled)
                {
                    actor.StopMove();
                    followTarget.enabled = false;
                }
            }
        }

        #region 事件相关
        /// <summary>
        /// Forwards a state push for any player id to ChangePlayerState.
        /// </summary>
        private void ChangePlayerState_Handler(object obj)
        {
            ChangePlayerStatePush msg = (ChangePlayerStatePush)obj;
            ChangePlayerState(msg.player_id, msg.state);
        }

        /// <summary>
        /// Applies a compare-notes result push: each winner shows WIN for 10 seconds, losers pass
        /// through with no effect. The cached result is then cleared, so EnterScene_Handler does
        /// not replay it.
        /// </summary>
        private void ShowHeadCompareNotesResult_Handler(object param)
        {
            SyncCompareNotesResultPush compareNotesResult = (SyncCompareNotesResultPush)param;
            for (int i = 0; i < compareNotesResult.win_player.Count; i++)
            {
                ShowPlayerCompareNotesResult(compareNotesResult.win_player[i], true);
            }
            for (int i = 0; i < compareNotesResult.lose_player.Count; i++)
            {
                ShowPlayerCompareNotesResult(compareNotesResult.lose_player[i], false);
            }

            // EnterScene_Handler replays this cached value when set; clearing it keeps the result
            // from showing twice.
            globalData.CachedCompareNotesResult = null;
        }

        /// <summary>
        /// The raw new_state number is cast to MonsterState before being applied.
        /// </summary>
        private void ChangeLightMonsterState_Handler(object obj)
        {
            ChangeLightMonsterStatePush msg = (ChangeLightMonsterStatePush)obj;
            ChangeLightMonsterState(msg.monster_cfg_id, (MonsterState)msg.new_state);
        }
        /// <summary>
        /// Rebuilds the player's weapon on the current model when both exist.
        /// </summary>
        private void PlayerChangeWeapon_Handler(object param)
        {
            if ((player != null) && (player.actorBase != null))
            {
                QActorManager.Instance.ChangeOwnWeapon(player.actorBase);
            }
        }
        /// <summary>
        /// When the player is not transformed, or is transformed on a map that forbids it, swaps in
        /// a fresh own-hero model while keeping the old model's local position, rotation and scale.
        /// It then restores layer and highlight, restarts the current state and resets the mount.
        /// Pet and wing are refreshed in every case, transformation included.
        /// </summary>
        private void PlayerChangeClothes_Handler(object param)
        {
            if ((player != null) && (player.actorBase != null))
            {
                //检查当前地图是否允许变身


                bool isAllowTransformation = false;
                MapCfg mapCfg = CfgManager.GetConfigById<MapCfg>(globalData.CurrentMapId);
                if (mapCfg != null)
                {
                    isAllowTransformation = (mapCfg.IsTransformation != 0);
                }

        
                //如果在变身状态，则不应该发生改变
                if (playerData.TransformationInfo.transfer_cfg_id <= 0 || playerData.TransformationInfo.transfer_cfg_id > 0 && !isAllowTransformation)
                {
                    // The highlight belongs to the old model, so it is removed before release and
                    // re-added to the new one.
                    QGfxManager.Instance.RemoveHLEffect(player.transBase);
                    // The local transform is captured before release, because the old model is
                    // gone afterwards.
                    Vector3 localPos = player.transBase.localPosition;
                    Quaternion localRot = player.transBase.localRotation;
                    Vector3 localScale = player.transBase.localScale;
                    player.transBase.ChangeLayer(GameConfig.LAYER_Actor);
                    // The old model returns to the actor manager with the Actor layer restored, as
                    // PreDestroy does.
                    QActorManager.Instance.ReleaseActor(player.actorBase);
                    ActorBase actorBase = QActorManager.Instance.CreateOwnHero();
                    Transform transBase = actorBase.Instance.transform;
                    transBase.ChangeLayer(GameConfig.LAYER_Player);
                    // The new model goes under the player root with the captured local transform.
                    transBase.parent = player.transform;
                    transBase.localPosition = localPos;
                    transBase.localRotation = localRot;
                    transBase.localScale = localScale;
                    player.actorBase = actorBase;

                    QGfxManager.Instance.AddHLEffect(player.transBase);
                    // Re-entering the current state restarts its animation on the new model.
                    player.EnterState(player.State);

                    // Reapplies the mount to the new model, since the swap replaced the model the
                    // mount was attached to.
                    QActorManager.Instance.ResetMount(player.actorBase);
                }
            }
            // These two calls run even when the player or its model is null; each one checks
            // player itself.
            PlayerChangeAuxPet_Handler(param);
            PlayerChangeWing_Handler(param);
        }
        /// <summary>
        /// Rebuilds the player's pet from current data except in city ruins.
        /// </summary>
        private void PlayerChangeAuxPet_Handler(object param)
        {
            if (!globalData.IsInCityRuinsScene)//城战场景不让别人看到宠物
            {
                CreatePlayerAuxPet();
            }
        }
        /// <summary>
        /// Rebuilds the player's wing from current data.
        /// </summary>
        private void PlayerChangeWing_Handler(object param)
        {
            CreatePlayerWing();
        }

        /// <summary>
        /// Applies new guild name, position and title to a head. For the local player the values
        /// are written into the shared player info before the head refreshes; for others they are
        /// set on every matching controller.
        /// </summary>
        private void ChangePlayerHeadInfoPosition_Handler(object param)
        {
            QActorHeadInfo.HeadInfoStuct newInfo = (QActorHeadInfo.HeadInfoStuct)param;
            if (QYPlayerInfoData.Instance.IsSelf(newInfo.playerId))
            {
                // The local player's head info is refreshed after the shared player info is
                // updated.
                PublicPlayerInfo pubInfo = QYPlayerInfoData.Instance.PlayerInfo.public_info;
                pubInfo.guild_name = newInfo.guildName;
                pubInfo.guild_position = newInfo.guildPosition;
                pubInfo.guild_title = newInfo.guildTitle;
                player.HeadInfo.UpdateHeadInfo();
            }
            else
            {
                // The scan continues past a match, though ids are unique keys.
                foreach (QActorController otherPlayer in listOtherPlayer.Values)
                {
                    if (otherPlayer != null && otherPlayer.ID == newInfo.playerId)
                    {
                        otherPlayer.GuildName = newInfo.guildName;
                        otherPlayer.GuildPosition = newInfo.guildPosition;
                        otherPlayer.GuildTitle = newInfo.guildTitle;
                        otherPlayer.HeadInfo.UpdateHeadInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Applies a rename to the local player or to each other player with that id, then
        /// refreshes the head info.
        /// </summary>
        private void ChangePlayerHeadInfoName_Handler(object param)
        {
            RenamePush newInfo = (RenamePush)param;
            if (QYPlayerInfoData.Instance.IsSelf(newInfo.player_id))
            {
                player.Name = newInfo.player_name;
                player.HeadInfo.UpdateHeadInfo();
            }
            else
            {
                // Values of a SortedList is indexable, so a plain for loop works here.
                for (int i = 0; i < listOtherPlayer.Values.Count; i++)
                {
                    var otherPlayer = listOtherPlayer.Values[i];
                    if (otherPlayer != null && otherPlayer.ID == newInfo.player_id)
                    {
                        otherPlayer.Name = newInfo.player_name;
                        otherPlayer.HeadInfo.UpdateHeadInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Handles a collection-NPC refresh: removes PK-type NPCs at every possible location, then
        /// creates the NPC now when nextAvailable is 0. When it is neither 0 nor -1, a timer
        /// creates it after nextAvailable; -1 means nothing is scheduled.
        /// </summary>
        private void CollectionNpcRefreshNpc_Handler(object param)
        {
            // A null payload is ignored.
            if (param == null) return;

            //Collection npc in the map
            QCollectionNpcData.CollectNpcData collectionNpcData = (QCollectionNpcData.CollectNpcData)param;
            //delete collect nps
            for (int i = 0; i < collectionNpcData.possibleLocation.Count; i++)
            {
                // Each candidate spot is cleared separately; only NPCs of function type NFT_PK_NPC
                // are removed, so other NPCs sharing the spot stay.
                int respawn = collectionNpcData.possibleLocation[i];
                int npcId = GetNpcIdByRespawn(respawn);
                if (npcId != 0)
                {
                    NpcCfg collectionNpcBase = CfgManager.GetConfigById<NpcCfg>(npcId);
                    // GetNpcIdByRespawn's 0 result skips spots with nothing on them.
                    if (collectionNpcBase != null && collectionNpcBase.Type == (int)ProtoBuf.NpcFunctionType.NFT_PK_NPC)
                    {
                        RemoveNpc(respawn, npcId);
                    }
                }
            }

            // 0 means available immediately.
            if (collectionNpcData.nextAvailable == 0)
            {
                CreateNpc(collectionNpcData);
            }
            else if (collectionNpcData.nextAvailable != -1)
            {
                // The whole data object is the timer payload for CreateNpc(object).
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.Default, CreateNpc, collectionNpcData, collectionNpcData.nextAvailable);
            }
        }

        /// <summary>
        /// Timer or immediate target for a collection NPC. The timer can fire after a map change,
        /// so the NPC is created only when its config's map is still the current one.
        /// </summary>
        private void CreateNpc(object param)
        {
            QCollectionNpcData.CollectNpcData newCollectionNpcData = (QCollectionNpcData.CollectNpcData)param;
            // Uses the respawn stored in the data rather than one taken from the config.
            if (newCollectionNpcData.collectionNpcCfg.MapId == globalData.CurrentMapId)
            {
                CreateNpc(newCollectionNpcData.collectionNpcCfg.NpcId, newCollectionNpcData.respawn, QActorType.NPC);
            }
        }

        /// <summary>
        /// Payload must be a bool.
        /// </summary>
        private void EnableTouch_Handler(object param)
        {
            canTouchScene = (bool)param;
        }

        /// <summary>
        /// Keeps the enter-scene response to a single processing per controller.
        /// </summary>
        private bool hasInitScene = false;
        /// <summary>
        /// Builds the scene's dynamic content from an EnterSceneResponse: other players (except on
        /// the beginner map), monster count, a rebuilt rare-monster set, lucky-trip monsters, the
        /// hunt NPC for this map, the pending guardian UI, any cached compare-notes result and, on
        /// map 400, campfire info.
        /// </summary>
        private void EnterScene_Handler(object param)
        {
            // A null payload does not set hasInitScene, so a later real response is still
            // processed.
            if (param == null || hasInitScene)
                return;

            hasInitScene = true;

            EnterSceneResponse enter = (EnterSceneResponse)param;
            // Other players are not created at all on the beginner map.
            if (globalData.CurrentMapId != GameConfig.BeginnerMapId)
            {
                CreateOtherPlayerList(enter.player);
            }
            // Records the monster count before rare monsters are rebuilt.
            QRefreshMonsterData.Instance.SetMapMonster(enter.monster_count);
            // Existing rare monsters are destroyed and the list cleared, so the response's set
            // fully replaces them.
            for (int i = 0; i < listRareMonster.Count; i++)
            {
                if (listRareMonster[i] != null)
                    Destroy(listRareMonster[i].gameObject);
            }
            listRareMonster.Clear();
            CreateRareMonsters(enter.rare_monster);
            // Lucky-trip light monsters are created only when the list has entries; it must not be
            // null.
            if (enter.lucky_trip_monster.Count > 0)
            {
                CreateLightMonsters(enter.lucky_trip_monster);
            }
            // The hunt NPC appears only when a hunt is active and targets this map.
            if (QHuntData.Instance.m_HuntLibCfg != null && QHuntData.Instance.m_HuntLibCfg.MapId == globalData.CurrentMapId)
            {
                CreateNpc(QHuntData.Instance.m_HuntLibCfg.NpcId, QHuntData.Instance.m_HuntLibCfg.MapPosition, QActorType.NPC);
            }
            // The guardian UI opens once; the flag is cleared right after.
            if (globalData.IsOpenGuardianUI)
            {
                QUIManager.Instance.CreateUI("UI_Guardian");
                globalData.IsOpenGuardianUI = false;
            }

            // The cached result is replayed through its event, and that handler clears the cache.
            if (globalData.CachedCompareNotesResult != null)
            {
                QEventCenter.Instance.SendEvent(QEventType.RefreshHeadUIControler, globalData.CachedCompareNotesResult);
            }

            //for Camp Fire
            if (globalData.CurrentMapId == 400)
            {
                // Guild ids are compared modulo 1000. Example: scene id 5012 and guild id 12 both
                // give 12, so the player counts as being inside their own guild and campfire info
                // is requested.
                if (globalData.GuildSceneId % 1000 == playerData.GuildId % 1000)
                {
                    QGuildData.Instance.lastCampFireLevel = 0;
                    QGuildData.Instance.RequesetCampFireInfo();
                }
                else
                {
                    // outside guild 
                    QEventCenter.Instance.SendEvent(QEventType.SHOW_CAMPFIRE_END_REMAND, QGuildData.CampFireRemind.OUTSIDE_GUILD_END);
                }
            }
        }

        /// <summary>
        /// Reassigns a team to a new leader from "new_leader_id" and "members_id". The leader's
        /// MemberCount becomes the list length and its own follow is removed. Each member present
        /// then follows it in a slot equal to its 0-based list position. If the new leader is not
        /// in the scene, the follow calls do nothing.
        /// </summary>
        private void OtherTeamLeaderChanged_Handler(object param)
        {
            Dictionary<string, object> dict = (Dictionary<string, object>)param;
            int newLeaderId = (int)dict["new_leader_id"];
            List<int> memberIds = (List<int>)dict["members_id"];
            QActorController newLeader = null;

            // Only other players are considered; a local leader is not found here.
            if (listOtherPlayer.TryGetValue(newLeaderId, out newLeader))
            {
                newLeader.MemberCount = memberIds.Count;
                RemoveActorFollowTarget(newLeader);
            }

            for (int i = 0; i < memberIds.Count; i++)
            {
                QActorController member = null;
                if (listOtherPlayer.TryGetValue(memberIds[i], out member))
                {
                    // Slots start at 0 in this handler, while other paths start at 1 via
                    // pre-increment.
                    AddActorFollowTarget(member, newLeader, i);
                }
            }
        }
        /// <summary>
        /// Attaches a joining member to its leader from "leader_id" and "member_id" when both are
        /// in the scene. It bumps the leader's count, records the leader on both and gives the
        /// member the next slot. A payload where leader and member are the same id is ignored.
        /// </summary>
        private void OtherTeamMemberJoined_Handler(object param)
        {
            Dictionary<string, object> dict = (Dictionary<string, object>)param;
            int leaderId = (int)dict["leader_id"];
            int memberId = (int)dict["member_id"];
            if (leaderId == memberId)
            {
                return;
            }
            QActorController leader = null;
            QActorController member = null;

            listOtherPlayer.TryGetValue(leaderId, out leader);
            listOtherPlayer.TryGetValue(memberId, out member);
            if (leader != null && member != null)
            {
                // Example: a leader with 2 members gets the new one at slot 3.
                leader.MemberCount++;
                leader.LeaderId = leaderId;
                member.LeaderId = leaderId;
                AddActorFollowTarget(member, leader, leader.MemberCount);
                // The leader itself stops following anyone.
                RemoveActorFollowTarget(leader);
            }
        }
        /// <summary>
        /// Detaches a leaving member. The leader's count drops by one, and if members remain it is
        /// rebuilt from 0 by reattaching every other player still naming this leader, in list
        /// order, at slots 1, 2 and so on. The member's LeaderId becomes 0 and its follow is
        /// removed. On map 400, a scene change follows when the local player's guild does not match
        /// the scene's guild modulo 1000.
        /// </summary>
        private void OtherTeamMemberLeave_Handler(object param)
        {
            int memberId = (int)param;
            QActorController member = null;
            if (listOtherPlayer.TryGetValue(memberId, out member))
            {
                QActorController leader = null;
                // The leader is looked up before member.LeaderId is cleared below.
                listOtherPlayer.TryGetValue(member.LeaderId, out leader);

                if (leader != null)
                {
                    leader.MemberCount -= 1;
                    // When the count reaches 0 after the decrement, no reattachment runs.
                    if (leader.MemberCount > 0)
                    {
                        // Example: 3 members, one leaves, count 2; reset to 0 and the two
                        // remaining get slots 1 and 2.
                        leader.MemberCount = 0;
                        foreach (QActorController otherPlayer in listOtherPlayer.Values)
                        {
                            if ((otherPlayer != null) && (otherPlayer.LeaderId == leader.ID) && (otherPlayer.ID != memberId))
                            {
                                leader.MemberCount += 1;
                                AddActorFollowTarget(otherPlayer, leader, leader.MemberCount);
                            }
                        }
                    }
                }
                // Clearing LeaderId makes OtherPlayerMove_Handler drive this actor directly again.
                member.LeaderId = 0;
                RemoveActorFollowTarget(member);
                // The map-400 check compares the local player's guild, not the leaving member's.
                if (globalData.CurrentMapId == 400)
                {
                    if (playerData.GuildId % 1000 != globalData.GuildSceneId % 1000)
                    {
                        QSceneManager.Instance.ChangeScene(2048, -1, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Zeroes a leader's slot counter so slots can be handed out again from 1; null does
        /// nothing.
        /// </summary>
        private void ResetMemberCount(QActorController actor)
        {
            if (actor != null)
            {
                actor.MemberCount = 0;
            }
        }
        /// <summary>
        /// Rebuilds own-team following whenever team info changes; the payload is unused.
        /// </summary>
        private void UpdateTeamInfo_Handler(object param)
        {
            AddTeamFollowTarget();
        }
        /// <summary>
        /// In team, virtual-battle or guild-fight mode, rebuilds own-team following from scratch:
        /// clears all previous follow links and counters, refills listTeamPlayer from other players
        /// that QTeamData counts as team members, then links them. When the local player leads,
        /// every member follows it at slots 1 to n; otherwise the local player follows the leader
        /// at slot 1. Outside those modes, only the player's own follow is removed.
        /// </summary>
        private void AddTeamFollowTarget()
        {
            if (gameModeMgr.IsInTeamMode
                || gameModeMgr.IsVirtualBattleMode
                || gameModeMgr.IsGuildFightMode)
            {
                // Every previous follow and counter goes before the rebuild, so stale links from a
                // changed team cannot remain.
                for (int i = 0; i < listTeamPlayer.Count; i++)
                {
                    QActorController member = listTeamPlayer[i];
                    if (member != null)
                    {
                        ResetMemberCount(member);
                        RemoveActorFollowTarget(member);
                    }
                }
                // The local player is reset too, because it may have been leader or follower last
                // time.
                RemoveActorFollowTarget(player);
                ResetMemberCount(player);

                listTeamPlayer.Clear();

                QTeamData teamData = QTeamData.Instance;

                // Only players present in the scene can join listTeamPlayer.
                foreach (QActorController otherPlayer in listOtherPlayer.Values)
                {
                    if ((otherPlayer != null) && teamData.IsTeamMember(otherPlayer.ID))
                    {
                        listTeamPlayer.Add(otherPlayer);
                    }
                }
                // Slots come from the player's counter, which was reset above, so they start at 1.
                if (teamData.IsTeamLeader())
                {
                    for (int i = 0; i < listTeamPlayer.Count; i++)
                    {
                        QActorController actor = listTeamPlayer[i];
                        AddActorFollowTarget(actor, player, ++player.MemberCount);
                    }
                }
                else
                {
                    // When the leader is not in the scene, no following is set up.
                    QActorController leader = FindOtherPlayer(teamData.TeamLeaderId);
                    if (leader != null)
                    {
                        ResetMemberCount(leader);
                        AddActorFollowTarget(player, leader, ++leader.MemberCount);

                        for (int i = 0; i < listTeamPlayer.Count; i++)
                        {
                            QActorController ac = listTeamPlayer[i];
                            if (ac.ID != leader.ID)
                            {
                                AddActorFollowTarget(ac, leader, ++leader.MemberCount);
                                break;
                            }
                        }
                    }
                }

            }
            else if (player != null)
            {
                RemoveActorFollowTarget(player);
            }
        }

        /// <summary>
        /// Moves another player to a pushed position. Followers are skipped, since their follow
        /// component moves them. Leaders and solo players walk by nav agent when their model is
        /// active or they are inside the actor radius and the agent is enabled; otherwise they jump
        /// straight to the position.
        /// </summary>
        private void OtherPlayerMove_Handler(object param)
        {
            PlayerMovePush msg = (PlayerMovePush)param;
            // A null push is ignored.
            if (msg != null)
            {
                int playerId = msg.player_id;
                Vector3 pos = new Vector3(msg.position.x, msg.position.y, msg.position.z);
                QActorController controller = FindOtherPlayer(playerId);
                if (controller != null)
                {
                    //队员的移动，由跟随组件移动
                    if ((controller.LeaderId <= 0) || (controller.LeaderId == playerId))
                    {
                        // Squared distance to the local player, compared with the squared actor
                        // radius.
                        float distanceSq = UnityExtension.DistanceSq(cachedPlayerTrans.position, controller.transform.position);
                        // A visible model always walks, even when far away, so it does not jump
                        // while on screen.
                        if (controller.IsBaseActive || (distanceSq < DistanceNormalActorSq))
                        {
                            // The early return skips the teleport below only when a nav move was
                            // issued.
                            if (controller.navAgent.isActiveAndEnabled)
                            {
                                controller.MoveTo(pos);
                                return;
                            }
                        }
                        //出显示范围，且不处于激活状态
                        controller.transform.position = pos;
                    }
                }
            }
        }

        /// <summary>
        /// When the local player finishes moving with a fallen welfare box selected, opens the
        /// collect UI. Its text and duration come from MiscCfg 620004, and its result payload is a
        /// DTO carrying the box's type (ID) and slot (RespawnId), which OnCollectFallenWareBox
        /// receives.
        /// </summary>
        protected virtual void PlayerMoveEnd_Handler(object param)
        {
            int playerId = (int)param;

            // Move-end events for other player ids are ignored.
            if (_actorClicked != null && playerData.IsSelf(playerId))
            {
                if(_actorClicked.ActorType == QActorType.FALLEN_WALFARE_BOX)
                {
                    // The misc config must exist and Para1 must parse as a float.
                    MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(620004);
                    string text = QLanguage.GetLang(LangConfig.MISC_DESC1, miscCfg.Id);
                    float collectTime = float.Parse(miscCfg.Para1);

                    QCommon.CreateCollectUI(text, OnCollectFallenWareBox,
                        new FallenWelfareBoxDto() { typeid = _actorClicked.ID, position = _actorClicked.RespawnId },
                        collectTime, true);
                }
            }
        }
        /// <summary>
        /// Reacts to the end of an automatic path by its type, sent as an int. TreasureMap opens a
        /// collect progress bar whose duration comes from MiscCfg 590002 when the game mode allows
        /// it, GuildCampFire opens the campfire UI, and MONSTER_NIAN does nothing.
        /// </summary>
        private void PlayerAutoMoveEnd_Handler(object param)
        {
            // The int payload is cast straight to the enum, so unknown values fall through the
            // switch.
            QCommonFindPathController.AutoFindPathType _type = (QCommonFindPathController.AutoFindPathType)((int)param);
            switch (_type)
            {
                case QCommonFindPathController.AutoFindPathType.TreasureMap:
                    if (QGameModeManager.Instance.CanUseTreasureMap)
                    {
                        //宝藏地图进度条
                        MiscCfg mCfg = CfgManager.GetConfigById<MiscCfg>(590002);
                        string content = QLanguage.GetLang(LangConfig.MISC_DESC1, mCfg.Id);
                        float collectTime = float.Parse(mCfg.Para1);

                        QCommon.CreateCollectUI(content, OnTriggerTreasureMap, null, collectTime, true);
                    }
                    break;
                case QCommonFindPathController.AutoFindPathType.MONSTER_NIAN:
                    break;
                case QCommonFindPathController.AutoFindPathType.GuildCampFire:
                    QUIManager.Instance.CreateUI("UI_GuildFire");
                    break;
            }
        }

        /// <summary>
        /// Collect-UI callback; the game mode is checked again because it may have changed during
        /// the progress bar.
        /// </summary>
        private void OnTriggerTreasureMap(object param)
        {
            if (QGameModeManager.Instance.CanUseTreasureMap)
            {
                QBagData.Instance.CreateTreasureMapTipsUI();
            }
        }
        /// <summary>
        /// Reapplies camera culling for the new quality level.
        /// </summary>
        private void ChangeQuality_Handler(object param)
        {
            QGfxManager.Instance.SetCameraCulling(Camera.main, QGfxManager.CameraType.SceneCamera);
        }

        /// <summary>
        /// After a reconnect, asks the server to re-enter the current map at the model position, or
        /// at the root position when the model is missing.
        /// </summary>
        protected virtual void ReEnterGameSuccess_Handler(object param)
        {
            mapData.RequestEnterScene(globalData.CurrentMapId,
                player.transBase != null ? player.transBase.position : player.transRoot.position);
        }

        /// <summary>
        /// Adds rare monsters from an appear push; the same filter as on enter applies.
        /// </summary>
        private void NewCreateRareMonsterState_Handler(object param)
        {
            NewRareMonsterStatePush msg = (NewRareMonsterStatePush)param;
            CreateRareMonsters(msg.monsters);
        }

        /// <summary>
        /// Destroys the first rare monster whose ID (the server cfg id) matches, after resetting
        /// its head state, and removes it from the list.
        /// </summary>
        private void DeleteRareMonsterState_Handler(object param)
        {
            int monsterId = (int)param;
            for (int i = 0; i < listRareMonster.Count; i++)
            {
                // Entries are compared by ID without a null check.
                if (listRareMonster[i].ID == monsterId)
                {
                    QRareMonsterController monsterController = listRareMonster[i];
                    if (monsterController != null)
                    {
                        monsterController.HeadInfo.ChangeState(QActorHeadInfo.ActorState.None);
                        Destroy(monsterController.gameObject);
                        listRareMonster.Remove(monsterController);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Applies a rare-monster state push to every entry with the matching id: combat and free
        /// set the head state, and any other state resets the head, unlists the monster and
        /// destroys it.
        /// </summary>
        private void UpdateRareMonsterState_Handler(object param)
        {
            ChangeRareMonsterStatePush msg = (ChangeRareMonsterStatePush)param;
            for (int i = 0; i < listRareMonster.Count; i++)
            {
                if (msg.rare_monster_id == listRareMonster[i].ID)
                {
                    // Only LM_STATE_COMBAT and LM_STATE_FREE keep the monster.
                    if (msg.new_state == MonsterState.LM_STATE_COMBAT)
                    {
                        listRareMonster[i].HeadInfo.ChangeState(QActorHeadInfo.ActorState.RARE_MONSTER_BATTLE);
                    }
                    else if (msg.new_state == MonsterState.LM_STATE_FREE)
                    {
                        listRareMonster[i].HeadInfo.ChangeState(QActorHeadInfo.ActorState.RARE_MONSTER_FREE);
                    }
                    else
                    {
                        // The head is reset before the object is destroyed.
                        QRareMonsterController monsterController = listRareMonster[i];
                        monsterController.HeadInfo.ChangeState(QActorHeadInfo.ActorState.None);
                        listRareMonster.Remove(monsterController);
                        Destroy(monsterController.gameObject);
                    }
                }
            }
        }
        /// <summary>
        /// Creates rare monsters whose state is combat or free; other states are skipped. Each goes
        /// through RareMonsterCfg, MonsterDescCfg and AnimationCfg, gets its survival time, joins
        /// the list under the monster root, sits at the config's position and starts with the
        /// matching head state.
        /// </summary>
        private void CreateRareMonsters(List<RareMonsterDto> monsters)
        {
            if (monsters != null)
            {
                for (int i = 0; i < monsters.Count; i++)
                {
                    RareMonsterDto monster = monsters[i];
                    // Only live monsters (combat or free) are built.
                    if (monster.state == (int)MonsterState.LM_STATE_COMBAT || monster.state == (int)MonsterState.LM_STATE_FREE)
                    {
                        RareMonsterCfg rareMonsterCfg = CfgManager.GetConfigById<RareMonsterCfg>(monster.cfg_id);
                        if (rareMonsterCfg == null)
                        {
                            return;
                        }
                        MonsterDescCfg monsterDescCfg = CfgManager.GetConfigById<MonsterDescCfg>(rareMonsterCfg.MonsterDescId);
                        if (monsterDescCfg == null)
                        {
                            return;
                        }
                        AnimationCfg animCfg = CfgManager.GetConfigById<AnimationCfg>((int)monsterDescCfg.Model);
                        if (animCfg == null)
                        {
                            return;
                        }
                        string name = QLanguage.GetLang(LangConfig.MONSTERDESC_NAME, monsterDescCfg.Id);
                        QRareMonsterController actor = QRareMonsterController.Create(monsterDescCfg.Id, QActorType.RAREMONSTER, monsterDescCfg, animCfg, name);
                        actor.SetSurvivalTime(monster.expiration_time);
                        listRareMonster.Add(actor);
                        actor.gameObject.tag = GameConfig.TAG_Monster;
                        // The actor is created with the desc id, then its ID is replaced with the
                        // server cfg id, which is what disappear and state pushes carry.
                        actor.ID = monster.cfg_id;
                        actor.transform.parent = transMonsterRoot;
                        // The position comes from the config, not from the DTO.
                        SetPosition(actor, rareMonsterCfg.PositionId);

                        // The head state mirrors the server state; the other two states were
                        // filtered out above.
                        if (monster.state == (int)MonsterState.LM_STATE_COMBAT)
                        {
                            actor.InitActor(transHeadInfoRoot, transComponent, QActorHeadInfo.ActorState.RARE_MONSTER_BATTLE, true);
                        }
                        else if (monster.state == (int)MonsterState.LM_STATE_FREE)
                        {
                            actor.InitActor(transHeadInfoRoot, transComponent, QActorHeadInfo.ActorState.RARE_MONSTER_FREE, true);
                        }


                    }

                }
            }
        }

        /// <summary>
        /// True when the other player joined the local player's team, is the local player's leader,
        /// or shares the local player's positive leader id.
        /// </summary>
        private bool IsMyTeamMember(OtherPlayerDto otherPlayerDto)
        {
            return (otherPlayerDto.leader_id == player.ID ||  //successfully join leader team
                    player.LeaderId == otherPlayerDto.public_info.id || //other is leader
                    player.LeaderId == otherPlayerDto.leader_id && player.LeaderId > 0);//in the same team
        }
        /// <summary>
        /// True when the DTO's leader is already in the scene.
        /// </summary>
        private bool IsOtherTeamMember(OtherPlayerDto otherPlayerDto)
        {
            return FindOtherPlayer(otherPlayerDto.leader_id) != null;
        }

        /// <summary>
        /// Adds entering players while the view has room. A player enters when the list holds fewer
        /// than mapData.mapPlayerNumber entries, or the scene is a guild fight, or the player is on
        /// the local team, leads into another present team, or is married. Self and existing ids
        /// are skipped, and failed creations are ignored. Each new actor is linked to its leader,
        /// own-team following is rebuilt, and local team members are forced visible.
        /// </summary>
        private void OtherPlayerEnter_Handler(object param)
        {
            List<OtherPlayerDto> list = (List<OtherPlayerDto>)param;
            
            for (int i = 0; i < list.Count; i++)
            {
                OtherPlayerDto account = list[i];
                if (account != null)
                {
                    int playerId = account.public_info.id;
                    bool isMyTeamMember = IsMyTeamMember(account);
                    bool isMarry = globalData.CheckIsMarryPlayer(account.public_info.id);
                    //if view capacity allows
                    if (listOtherPlayer.Count < mapData.mapPlayerNumber || globalData.IsInGuildFightScene || isMyTeamMember || IsOtherTeamMember(account) || isMarry)
                    {
                        // The server can list the local player; it must never be created as
                        // another player.
                        if (player.ID == playerId)
                        {
                            continue;
                        }
                        // Duplicates are skipped before Add can throw.
                        if (FindOtherPlayer(playerId) != null)
                        {
                            continue;
                        }

                        // Creation returns null on missing configs; such players are skipped.
                        QActorController newbie = CreateOtherPlayer(account);
                        if (newbie == null)
                            continue;

                        // A player whose leader is the local player follows the local player at
                        // the next slot.
                        if (newbie.LeaderId == player.ID)
                        {
                            AddActorFollowTarget(newbie, player, ++player.MemberCount);
                        }
                        else
                        {
                            // A leader in the scene, other than the new actor itself, is followed
                            // at that leader's next slot.
                            QActorController leader = FindOtherPlayer(newbie.LeaderId);
                            if ((leader != null) && (leader.ID != newbie.ID))
                            {
                                AddActorFollowTarget(newbie, leader, ++leader.MemberCount);
                            }
                        }
                        // Own-team following is rebuilt for each new player, since listTeamPlayer
                        // may have gained a member.
                        AddTeamFollowTarget();
                        //如果是队员，强制显示头顶信息以及Base(距离判断可能导致队员离得远)
                        if (isMyTeamMember)
                        {
                            UpdateActorActive(newbie);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes the leaving player by id.
        /// </summary>
        private void OtherPlayerExit_Handler(object param)
        {
            int playerId = (int)param;
            RemoveOtherPlayer(playerId);
        }
        /// <summary>
        /// Blocks touches for the cutscene through the same event that EnableTouch_Handler
        /// receives, and dismounts the player.
        /// </summary>
        private void OnEnterCutscene_Handler(object param)
        {
            // Sent as an event, not set directly, so other listeners also learn that touch is
            // disabled.
            QEventCenter.Instance.SendEvent(QEventType.ENABLE_TOUCH_IN_MAP_SCENE, false);
            if (player != null)
            {
                player.GetDownMount();
            }
        }
        /// <summary>
        /// Restores after a cutscene: touch on, listener back on the player, weapon shown, Idle
        /// state, automatic mount with no server request, default camera FOV and a forced
        /// visibility pass.
        /// </summary>
        private void OnExitCutscene_Handler(object param)
        {
            QEventCenter.Instance.SendEvent(QEventType.ENABLE_TOUCH_IN_MAP_SCENE, true);
            if (player != null)
            {
                QSoundManager.Instance.MoveListenerTo(player.transform);
                player.SetWeaponActive(true);
                player.EnterState(FSMState.Idle);
                // sendRequest false remounts locally without telling the server.
                DoMountOperation(false, false);
            }
            if (Camera.main != null)
            {
                // The cutscene may have changed the field of view.
                Camera.main.fieldOfView = GameConfig.DefaultCameraFOV;
            }

            // Forced, because actors were not updated during the cutscene.
            UpdateAllActorActive(true);
        }
        /// <summary>
        /// A bool payload: true clears the hidden flag so distance updates resume, false hides
        /// every model now.
        /// </summary>
        private void SetShowOtherCharacter_Handler(object param)
        {
            bool show = (bool)param;
            if (show)
            {
                ShowAllActor();
            }
            else
            {
                HiddenAllActor();
            }
        }

        /// <summary>
        /// Announces leaving combat, then restores the saved states unless the combat type says
        /// otherwise: world boss never restores, city ruins and guild battle restore only on an
        /// activity win, and treasure-map combat sets a flag for the post-entry handler but still
        /// restores.
        /// </summary>
        private void OnLeaveBattle()
        {
            QEventCenter.Instance.SendEvent(QEventType.ON_COMBAT_LEAVED, globalData.CombatInfo.combatType);
            // Restoring is the default for combat types not listed.
            bool force = true;

            switch (globalData.CombatInfo.combatType)
            {
                case CombatType.COMBAT_WORLD_BOSS:
                    force = false;
                    break;
                case CombatType.COMBAT_CITY_RUINS:
                case CombatType.COMBAT_GUILD_BATTLE:
                    // ActivityCombatWin decides whether city-ruins and guild-battle exits restore.
                    force = globalData.ActivityCombatWin;

                    break;
                case CombatType.COMBAT_TREASURE_MAP:
                    // Watching a treasure-map combat does not count as entering from it.
                    isEnterFromTreasureMapBattle = globalData.CombatInfo.joinCombatType != JoinCombatType.WATCH;
                    break;
                default:
                    break;
            }

            // Restoration runs only when force is still true after the switch.
            if (force) mapData.RestoreStates();
        }

        /// <summary>
        /// Set by OnLeaveBattle and consumed once by MapSceneEnterFovDone_Handler.
        /// </summary>
        private bool isEnterFromTreasureMapBattle = false;
        /// <summary>
        /// After scene entry from a treasure-map battle, continues auto-pathing on a win. On a loss
        /// it switches to free mode, disables auto-pathing and shows a one-button notice. The flag
        /// is cleared first, so this runs once.
        /// </summary>
        private void MapSceneEnterFovDone_Handler(object param)
        {
            if (isEnterFromTreasureMapBattle)
            {
                isEnterFromTreasureMapBattle = false;

                if (QResultData.Instance.IsWin)
                {
                    //战斗赢了，开始寻路
                    QEventCenter.Instance.SendEvent(QEventType.AUTO_FIND_PATH_COMBAT_WIN);
                }
                else
                {
                    // Leaving treasure-map mode before disabling auto-pathing keeps the game mode
                    // and path state consistent for the popup.
                    QGameModeManager.Instance.ChangeGameMode(QGameMode.FREE_MODE);
                    QEventCenter.Instance.SendEvent(QEventType.AUTO_FIND_PATH_DISABLED);
                    string content = QLanguage.GetLangCustom("AutoTreasueMap_CombatFail_Tips");

                    List<string> buttons = new List<string> { QLanguage.GetLangCustom("Common_OK") };
                    List<QCommonPopupUIController.Callback> callbacks = new List<QCommonPopupUIController.Callback> { null };
                    QCommon.CreateCommonPopup(content, buttons, callbacks);
                }
            }
        }

        /// <summary>
        /// Per frame: nothing after PreDestroy; touch begin and end are handled only when the game
        /// mode allows map touches and canTouchScene is set, and sparks always advance. Touch-begin
        /// also removes pending long-press handling.
        /// </summary>
        protected virtual void Update()
        {
            if (HasPreDestroyed)
                return;

            // Both gates must be open; the delay timer in PostInit and the cutscene events control
            // canTouchScene.
            if (gameModeMgr.CanTouchMap && canTouchScene)
            {
                if (QCommon.IsTouchBegin())
                {
                    OnTouchBegin();
                    // Sent after OnTouchBegin so a new touch cancels any long press.
                    QEventCenter.Instance.SendEvent(QEventType.REMOVE_LONGPRESS_EVENT);
                }
                if (QCommon.IsTouchEnd())
                {
                    OnTouchEnd();
                }
            }
            // Sparks advance even while touch is blocked.
            UpdateSpark();
        }


        /// <summary>
        /// Title effects update after animation, once the frame's model positions are final.
        /// </summary>
        void LateUpdate()
        {
            UpdateTitleAddtionalEffect();
        }

        /// <summary>
        /// Advances every spark with unscaled time, so time-scale changes do not affect it. An
        /// effect that has not started counts stStart down and, at 0 or below, is created from its
        /// EffectDisplayCfg and parented to the configured bone with offset and rotation. A playing
        /// effect counts its duration down and is unlisted and released at 0. Example: start 0.5
        /// and duration 2 plays from about 0.5 s to 2.5 s.
        /// </summary>
        void UpdateSpark()
        {
            for (int i = 0; i < listSpark.Count; i++)
            {
                Spark spark = listSpark[i];
                if (spark != null)
                {
                    // Unscaled delta keeps spark timing correct while game time is slowed or
                    // paused.
                    float deltaTime = Time.unscaledDeltaTime;
                    for (int j = 0; j < spark._fxList.Count; j++)
                    {
                        SparkFxInfo sparkFx = spark._fxList[j];
                        if (sparkFx != null)
                        {
                            //no start and start time come
                            if (!sparkFx.isPlaying)
                            {
                                // stTime is reused as a countdown, so its configured value is
                                // consumed.
                                sparkFx.stTime -= deltaTime;
                                if (sparkFx.stTime <= 0)
                                {
                                    sparkFx.isPlaying = true;

                                    // The display config must exist; its effect name, hang point,
                                    // offset and rotation position the effect.
                                    EffectDisplayCfg effectDisplayCfg = CfgManager.GetConfigById<EffectDisplayCfg>(sparkFx.effectDisplayID);
                                    // Created without a parent, then attached to the hang point
                                    // below.
                                    sparkFx.fxInfo = QFxManager.Instance.CreateFxWithPool(effectDisplayCfg.EffectName, 1, false, 0);

                                    if (sparkFx.fxInfo != null && sparkFx.fxInfo.fxObject != null)
                                    {
                                        Vector3 offsetArray = new Vector3(effectDisplayCfg._Offset[0], effectDisplayCfg._Offset[1], effectDisplayCfg._Offset[2]);
                                        Quaternion rotationArray = Quaternion.Euler(effectDisplayCfg._Rotation[0], effectDisplayCfg._Rotation[1], effectDisplayCfg._Rotation[2]);

                                        // The effect is parented to the bone, so it follows the
                                        // spark's animation.
                                        Transform hangPoint = spark._actor.GetBoneTransform(effectDisplayCfg._HangPoint);
                                        Transform fxTransform = sparkFx.fxInfo.fxObject.transform;
                                        fxTransform.parent = hangPoint;
                                        fxTransform.localPosition = offsetArray;
                                        fxTransform.localRotation = rotationArray;
                                    }
                                }
                            }

                            //the effect is playing
                            if (sparkFx.isPlaying)
                            {
                                // The duration countdown starts in the same frame the effect
                                // starts, so part of that frame's delta is counted.
                                sparkFx.duration -= deltaTime;
                                if (sparkFx.duration <= 0)
                                {
                                    // The effect is unlisted before it is released.
                                    spark._fxList.RemoveAt(j);
                                    if (sparkFx.fxInfo != null && sparkFx.fxInfo.fxObject != null)
                                    {
                                        QFxManager.Instance.ReleaseFx(sparkFx.fxInfo);
                                    }
                                }
                            }
                        }
                    }
                    // The spark's own lifetime runs in parallel with its effects.
                    spark._duration -= deltaTime;
                    if (spark._duration <= 0)
                    {
                        listSpark.RemoveAt(i);
                        if (spark._actor != null)
                        {
                            // The spark's actor is destroyed when its lifetime ends.
                            Destroy(spark._actor.gameObject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fixed step: nothing after PreDestroy. Exploration data advances in exploring mode, actor
        /// visibility updates unless everything is hidden, a held touch runs OnTouching, and the
        /// compare-notes reminder is checked.
        /// </summary>
        protected virtual void FixedUpdate()
        {
            if (HasPreDestroyed)
                return;

            // Exploration advances on the fixed step only in exploring mode.
            if (gameModeMgr.IsInExploringMode)
            {
                exploreData.FixedUpdate();
            }
            // Skipped while hidden, so hidden models are not shown again by distance.
            if (!isHiddenAllActor)
            {
                UpdateAllActorActive();
            }

            // Drag handling runs on the fixed step; OnTouching accumulates Time.deltaTime, which
            // in FixedUpdate is the fixed step.
            if (gameModeMgr.CanTouchMap && canTouchScene && QCommon.IsTouching())
            {
                OnTouching();
            }

            // Checked every fixed step.
            QCommonData.Instance.CheckCompareNotesRemind();
        }
        ///<summary>
        ///触摸开始
        ///</summary>
        protected virtual void OnTouchBegin()
        {
            //相机在跟随某人必然导致自动寻路
            if ((sceneCamera != null) && sceneCamera.IsFocus())
            {
                // While the camera follows someone, the first touch only releases the focus and
                // does nothing else.
                sceneCamera.ChangeFoucs(false);
                return;
            }
            // Touches over UI are ignored; all world interaction sits inside this block.
            if (!UICamera.isOverUI)
            {
                // Any world touch cancels task auto-pathing.
                QTaskManager.Instance.m_IsAutoPathFinding = false;
                // The ray is cast from the touch position; actors are tested first, so a click on
                // an actor never becomes a ground walk.
                Ray ray = Camera.main.ScreenPointToRay(QCommon.GetTouchPos());
                RaycastHit hitInfo;
                // Actor-layer hit. A "CampPoint" collider opens the campfire UI. Otherwise the
                // previous selection loses its highlight and the hit actor is selected.
                // Interactive types talk or react when the game mode allows it, and walk-to-target
                // plus highlight follow unless a branch or ClickNpcHandler asks to skip them.
                // Every actor-layer hit returns, talkable or not.
                if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, 1 << GameConfig.LAYER_Actor))
                {
                    // The campfire point is recognized by its object name, before any actor logic
                    // runs.
                    if (hitInfo.collider.gameObject.name == "CampPoint")
                    {
                        QUIManager.Instance.CreateUI("UI_GuildFire");
                        return;
                    }
                    // NPC-talk and auto-hunt flags are cleared before the click decides whether to
                    // set talking again.
                    globalData.IsTalkingToNpc = false;
                    QHuntData.Instance.m_AutoHunt = false;
                    int layer = hitInfo.collider.gameObject.layer;
                    if (layer == GameConfig.LAYER_Actor)
                    {
                        // The highlight goes before a new actor is selected, so only one actor is
                        // highlighted.
                        if (_actorClicked != null)
                        {
                            QGfxManager.Instance.RemoveHLEffect(_actorClicked.transBase);
                            _actorClicked = null;
                        }
                        // The hit collider must be on the actor's own object; otherwise
                        // _actorClicked becomes null and nothing more happens.
                        _actorClicked = hitInfo.collider.gameObject.GetComponent<QActorController>();
                        if (_actorClicked != null)
                        {
                            // Only these types are interactive; other types are selected but get
                            // no action.
                            switch (_actorClicked.ActorType)
                            {
                                case QActorType.NPC:
                                case QActorType.PATROLNPC:
                                case QActorType.RAREMONSTER:
                                case QActorType.CITY_RUINS_MONSTER:
                                case QActorType.CITY_RUINS_BOX:
                                case QActorType.FALLEN_WALFARE_BOX:
                                case QActorType.MONSTER_NIAN:
                                    //we can't interact with npc when turing to fightmode scene
                                    if (gameModeMgr.CanTalkToNpc)
                                    {
                                        // Set before the per-type logic; the dialog system uses it
                                        // once the player arrives.
                                        globalData.IsTalkingToNpc = true;

                                        // Becomes true when a branch handles the click itself or
                                        // refuses it, so no walk starts.
                                        bool ignoreMove = false;

                                        switch (_actorClicked.ActorType)
                                        {
                                            case QActorType.NPC:
                                            case QActorType.MONSTER_NIAN:
                                                // Nian monsters are registered as NPC targets, with
                                                // ID as the respawn and ConfigId as the NPC.
                                                QDialogData.Instance.SetTargetNpcInfo(globalData.CurrentMapId, _actorClicked.ID, _actorClicked.ConfigId, QActorType.NPC);
                                                break;
                                            case QActorType.RAREMONSTER:
                                                // Rare monsters can be challenged only when the game
                                                // mode allows it; otherwise a forbidden tip shows
                                                // and no walk starts.
                                                if (QGameModeManager.Instance.CanChallegeRefreshMonster)
                                                {
                                                    // A monster already fighting shows an "Is_fighting"
                                                    // tip and is not approached.
                                                    if (_actorClicked.HeadInfo.getActorState() == QActorHeadInfo.ActorState.RARE_MONSTER_BATTLE)
                                                    {
                                                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Is_fighting"), 3, 1, 0);
                                                        ignoreMove = true;
                                                    }
                                                    else
                                                    {
                                                        // Rare monsters pass their ID, the server cfg id,
                                                        // for both the respawn and the config argument.
                                                        QDialogData.Instance.SetTargetNpcInfo(globalData.CurrentMapId, _actorClicked.ID, _actorClicked.ID, QActorType.RAREMONSTER);
                                                    }
                                                }
                                                else
                                                {
                                                    QGameModeManager.Instance.ShowForbiddenTips();
                                                    ignoreMove = true;
                                                }
                                                break;
                                            case QActorType.PATROLNPC:
                                                // The patrol config must exist for the clicked
                                                // patrol NPC.
                                                PatrolNpcCfg patrolNpcCfg = CfgManager.GetConfigById<PatrolNpcCfg>(_actorClicked.ConfigId);
                                                // Patrol NPCs with reactions play them where they
                                                // stand instead of being walked to.
                                                if (patrolNpcCfg.mNpcReactStructList != null)
                                                {
                                                    (_actorClicked as QPatrolNpcController).DoReact();
                                                    ignoreMove = true;
                                                }
                                                else
                                                {
                                                    // A respawn id of -1 marks a patrol NPC target;
                                                    // GetNpcTransform later uses -1 to search the patrol
                                                    // list.
                                                    QDialogData.Instance.SetTargetNpcInfo(globalData.CurrentMapId, -1, patrolNpcCfg.Npcid, QActorType.PATROLNPC);
                                                }
                                                break;
                                        }

                                        // Subclasses can take over the click through
                                        // ClickNpcHandler; returning true suppresses walking and
                                        // highlight.
                                        if (!ignoreMove)
                                        {
                                            ignoreMove = ClickNpcHandler(_actorClicked);
                                        }

                                        // Walks with adjustment, because the actor's position may
                                        // not lie on walkable ground.
                                        if ((!ignoreMove) && (null != _actorClicked.transform))
                                        {
                                            StartMove(_actorClicked.transform.position, true);
                                            QGfxManager.Instance.AddHLEffect(_actorClicked.transBase);
                                        }
                                        return;
                                    }
                                    else
                                    {
                                        // When talking is not allowed, the switch falls out to the
                                        // return below without acting.
                                        break;
                                    }
                            }
                        }
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
                // Reaching here means no actor was hit, so any previous selection is cleared.
                if (_actorClicked != null)
                {
                    QGfxManager.Instance.RemoveHLEffect(_actorClicked.transBase);
                    _actorClicked = null;
                }
                // Second ray against the Player and Navigation layers: a player with a controller
                // opens the interaction UI, ground starts a walk. Nothing hit enters drag mode.
                if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, 1 << GameConfig.LAYER_Player | 1 << GameConfig.LAYER_Navigation))
                {
                    globalData.IsTalkingToNpc = false;
                    QHuntData.Instance.m_AutoHunt = false;
                    int layer = hitInfo.collider.gameObject.layer;
                    QActorController actoerController = hitInfo.collider.gameObject.GetComponent<QActorController>();
                    // Player-layer hits without a QActorController do nothing.
                    if (layer == GameConfig.LAYER_Player && actoerController != null)
                    {
                        ClickOtherPlayerHandler(actoerController);
                    }
                    else if (layer == GameConfig.LAYER_Navigation)
                    {
                        // if close to the boss, cannot start move
                        if (globalData.CurrentMapId == GameConfig.BossMapId)
                        {
                            // On the boss map, ground clicks are ignored until the next allowed
                            // entry time.
                            int curTime = globalData.GetCurrTime();
                            if (curTime < QWorldBossData.Instance.NextEnterTime)
                            {
                                return;
                            }
                        }
                        // Plays the ground-click sound before walking.
                        QSoundManager.Instance.PlaySfx(11001, 1, false, true);
                        StartMove(hitInfo.point, false);
                    }
                    // Any ground or player click closes an ongoing collection UI.
                    if (QCollectionNpcData.Instance.isNpcCollecting)
                    {
                        QCommonLoadUIController.CloseCurrentUi();
                    }
                }
                else
                {
                    // Empty space starts drag mode; OnTouching walks toward the finger once it has
                    // been held for FINGER_TOUCH_TIME.
                    startFingerMove = true;
                    fingerTouchTime = 0;
                    if ((bool)uiController)
                    {
                        // The explicit bool conversion uses Unity's object check, so a destroyed
                        // UI controller is skipped.
                        uiController.ShowStopSign(QCommon.GetTouchPos());
                    }
                }
            }
        }

        /// <summary>
        /// Hook for subclasses, called for a talkable actor after the built-in per-type logic;
        /// returning true skips walking and highlight. The base never skips.
        /// </summary>
        protected virtual bool ClickNpcHandler(QActorController actorClicked)
        {
            return false;
        }

        /// <summary>
        /// 单击其他玩家
        /// </summary>
        protected virtual void ClickOtherPlayerHandler(QActorController actorClicked)
        {
            // By default, clicking another player opens the interaction UI for that actor.
            ShowInteractiveUi(actorClicked);
        }

        /// <summary>
        /// Opens the interaction UI and hands it the clicked actor; the UI prefab must contain
        /// QInteractiveUIController.
        /// </summary>
        [ExportToLua]
        public void ShowInteractiveUi(QActorController actorClicked)
        {
            QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI("UI_Interactive");
            QInteractiveUIController interactiveUIController = uiInstance.objRoot.GetComponent<QInteractiveUIController>();
            interactiveUIController.SetParam(actorClicked);
        }

        /// <summary>
        /// Finds an NPC by config and respawn; respawnId -1 searches patrol NPCs by their
        /// PatrolNpcCfg's Npcid instead. Neither loop breaks, so the last match is returned; null
        /// means no match.
        /// </summary>
        public QActorController GetNpcTransform(int npcId, int respawnId)
        {
            QActorController actor = null;
            // -1 is the patrol marker used when a patrol NPC becomes the dialog target.
            if (respawnId != -1)
            {
                for (int i = 0; i < listNpc.Count; i++)
                {
                    QActorController npc = listNpc[i];
                    if (npcId == npc.ConfigId && respawnId == npc.ID)
                    {
                        actor = npc;
                    }
                }
            }
            else
            {
                for (int i = 0; i < listPatrolNpc.Count; i++)
                {
                    QActorController patrolNpc = listPatrolNpc[i];
                    PatrolNpcCfg patrolNpcCfg = CfgManager.GetConfigById<PatrolNpcCfg>(patrolNpc.ConfigId);
                    // Each patrol NPC's config must exist, or this dereference throws.
                    if (npcId == patrolNpcCfg.Npcid)
                    {
                        actor = patrolNpc;
                    }
                }
            }

            return actor;
        }

        /// <summary>
        /// Walks the player to a point and drops a pooled target marker there. It also sets drag
        /// state, so holding the finger after a click-walk turns into a drag once FINGER_TOUCH_TIME
        /// passes.
        /// </summary>
        protected void StartMove(Vector3 destPos, bool withAdjust)
        {
            // Resetting the timer makes a click-walk and a drag share one hold threshold.
            startFingerMove = true;
            fingerTouchTime = 0;
            //触摸点在某个角色身上，角色可能不在触摸点的地面上
            if (withAdjust)
            {
                // Adjusted moves suit clicks on actors, whose position may sit off the ground.
                player.MoveToWithAdjust(destPos);
            }
            else
            {
                player.MoveTo(destPos);
            }
            // The marker is pooled under effectRoot and then moved to the destination in world
            // space.
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool("8_mubiao_01", 1,
                effectRoot, Vector3.zero, Quaternion.identity, true);
            if ((fxInfo != null) && (fxInfo.fxObject != null))
            {
                fxInfo.fxObject.transform.position = destPos;
            }
        }
        /// <summary>
        /// During a drag, intersects the touch ray with the horizontal plane at the player's height
        /// and, after the hold threshold, walks toward that point. While the drag continues it
        /// reports the player's position to the server every interval.
        /// </summary>
        protected void OnTouching()
        {
            // Only drags started in OnTouchBegin or StartMove are processed.
            if (startFingerMove)
            {
                // Time.deltaTime is the fixed step here, because the caller is FixedUpdate.
                fingerTouchTime += Time.deltaTime;
                // The ray must not run parallel to the ground; the guard on its y component below
                // skips nearly horizontal rays.
                Ray ray = Camera.main.ScreenPointToRay(QCommon.GetTouchPos());
                if (Math.Abs(ray.direction.y) > 0.01f)//方向向量y在（-0.01f,0.01f）就不移动了，估计误差，还是说，除不了0啊
                {
                    // Solves origin.y + t * dir.y = playerY for t. Example: camera at y 20, player
                    // at y 0 and dir.y -0.5 give t = (0 - 20) / -0.5 = 40 units along the ray.
                    Vector3 point = ray.GetPoint((player.transform.position.y - ray.origin.y) / ray.direction.y);
                    // Shorter holds do not walk, so a quick tap is not treated as a drag.
                    if (fingerTouchTime >= FINGER_TOUCH_TIME)
                    {
                        globalData.IsTalkingToNpc = false;
                        QHuntData.Instance.m_AutoHunt = false;
                        if (player != null)
                        {
                            player.MoveTowards(point);
                        }
                    }
                    //移动是否合法，如果有问题，跳回原点
                    float moveStampTime;
                    // Guild-fight and city-ruins scenes use the second report interval, other
                    // scenes the first.
                    if (globalData.IsInCityRuinsScene || globalData.IsInGuildFightScene)
                    {
                        moveStampTime = GameConfig.MoveStampTime2;
                    }
                    else
                    {
                        moveStampTime = GameConfig.MoveStampTime1;
                    }
                    // Example: an interval of 1.0 s reports at 1.0 s; resetting to 0.3 then gives
                    // a report every 0.7 s while dragging.
                    if (fingerTouchTime > moveStampTime)
                    {
                        if (player != null)
                        {
                            mapData.RequestRoleMove(cachedPlayerTrans.position, false);
                        }
                        // Resetting to the hold threshold rather than 0 keeps the walk active on
                        // the next step.
                        fingerTouchTime = FINGER_TOUCH_TIME;
                    }
                }
            }
        }

        /// <summary>
        /// Ends a touch. Only a real drag, held at least FINGER_TOUCH_TIME, stops the player and
        /// reports its position; a quick tap leaves any click-walk running. Drag state is always
        /// cleared.
        /// </summary>
        protected void OnTouchEnd()
        {
            // A click-walk released early keeps moving to its destination.
            if (startFingerMove && fingerTouchTime >= FINGER_TOUCH_TIME)
            {
                if (player != null)
                {
                    player.StopMove();
                    mapData.RequestRoleMove(cachedPlayerTrans.position, false);
                }
                fingerTouchTime = 0;
            }
            // Cleared in every case, so OnTouching stops until the next drag starts.
            startFingerMove = false;
        }

        ///<summary>
        ///更新角色开关
        ///</summary> 
        [ExportToLua]
        public bool UpdateActorActive(QActorController actor, QActorType actorType)
        {
            // Set only when another player's model has just been shown; the throttled pass stops
            // on it.
            bool shouldExit = false;
            // Distance to the local player, squared for comparison with the squared thresholds.
            float distanceSq = UnityExtension.DistanceSq(cachedPlayerTrans.position, actor.transform.position);
            // Beyond the actor radius: head info off, and the model hidden unless the actor is in
            // listTeamPlayer. HideBase gets 1 for other players and 0 otherwise. Exactly at the
            // radius nothing changes; with a 900 threshold, a distance of 30 (squared 900) leaves
            // the actor as it is.
            if (distanceSq > DistanceNormalActorSq)
            {
                //距离远
                if (actor.IsHeadInfoActive)
                {
                    actor.SetHeadInfoActive(false);
                }

                // Team members keep their models at any distance.
                if (actor.IsBaseActive && !listTeamPlayer.Contains(actor))
                {
                    // Other players pass 1 to HideBase, every other actor kind passes 0.
                    actor.HideBase(actor.IsOtherPlayer ? 1 : 0);
                }
            }
            else if (distanceSq < DistanceNormalActorSq)
            {
                // Inside the radius the head info is always shown.
                if (!actor.IsHeadInfoActive)
                {
                    actor.SetHeadInfoActive(true);
                }
                //是否是模型数量控制单位
                if (actorType == QActorType.OTHER_PLAYER)
                {
                    // For other players, showing a model sets the return flag so the caller stops
                    // after one, spreading model creation over passes.
                    if (!actor.IsBaseActive)
                    {
                        actor.ShowActorBase();
                        // Only a model that was hidden before counts.
                        shouldExit = true;
                    }
                }
                else
                {
                    if (!actor.IsBaseActive) actor.ShowActorBase();
                }
                // Shadows use the inner radius: off beyond it, on inside it, unchanged exactly on
                // it.
                if (distanceSq > DistanceNormalShadowSq)
                {
                    if (actor.IsShadowActive) actor.HideShadow();
                }
                else if (distanceSq < DistanceNormalShadowSq)
                {
                    if (!actor.IsShadowActive) actor.ShowShadow();
                }
            }
            // false for every non-other-player actor kind.
            return shouldExit;
        }

        /// <summary>
        /// Only clears the flag; models return through later visibility passes in FixedUpdate, not
        /// here.
        /// </summary>
        private void ShowAllActor()
        {
            isHiddenAllActor = false;
        }
        /// <summary>
        /// Hides the model of every tracked NPC, patrol NPC, monster, rare monster, box and other
        /// player, then sets the flag that stops FixedUpdate from showing them again. Head info and
        /// shadows are untouched, and the local player stays visible.
        /// </summary>
        protected virtual void HiddenAllActor()
        {
            for (int i = 0; i < listNpc.Count; i++)
            {
                if (listNpc[i] != null && listNpc[i].IsBaseActive)
                {
                    listNpc[i].HideBase(0);
                }
            }
            for (int i = 0; i < listPatrolNpc.Count; i++)
            {
                if (listPatrolNpc[i] != null && listPatrolNpc[i].IsBaseActive)
                {
                    listPatrolNpc[i].HideBase(0);
                }
            }
            for (int i = 0; i < listMonster.Count; i++)
            {
                if (listMonster[i] != null && listMonster[i].IsBaseActive)
                {
                    listMonster[i].HideBase(0);
                }
            }
            for (int i = 0; i < listRareMonster.Count; i++)
            {
                if (listRareMonster[i] != null && listRareMonster[i].IsBaseActive)
                {
                    listRareMonster[i].HideBase(0);
                }
            }
            for (int i = 0; i < listFallenWalfareBox.Count; i++)
            {
                if (listFallenWalfareBox[i] != null && listFallenWalfareBox[i].IsBaseActive)
                {
                    listFallenWalfareBox[i].HideBase(0);
                }
            }
            // Team members are hidden too; this method does not check listTeamPlayer.
            foreach (KeyValuePair<int, QActorController> entry in listOtherPlayer)
            {
                QActorController actor = entry.Value;
                if (actor != null && actor.IsBaseActive)
                {
                    actor.HideBase(0);
                }
            }

            // Set last, after every model is hidden.
            isHiddenAllActor = true;
        }

        /// <summary>
        /// Forces head info, model and shadow on, regardless of distance; a null actor is ignored.
        /// </summary>
        private void UpdateActorActive(QActorController actor)
        {
            if (actor != null)
            {
                actor.SetHeadInfoActive(true);
                actor.ShowActorBase();
                actor.ShowShadow();
            }
        }
        /// <summary>
        /// Distance-based visibility for all actors. Static kinds (NPCs, monsters, rare monsters,
        /// boxes) update only when the player moved or force is set, then the subclass hook runs.
        /// Patrol NPCs update on every call because they move. Other players update all at once
        /// when forced; otherwise at most once per FINGER_TOUCH_TIME of real time, through a
        /// partial pass.
        /// </summary>
        protected void UpdateAllActorActive(bool force = false)
        {
            // Static actors are re-evaluated only when the player moved, since only then can their
            // distance change.
            if ((player != null && player.IsMoved) || force)
            {
                for (int i = 0; i < listNpc.Count; i++)
                {
                    if (listNpc[i] != null)
                        UpdateActorActive(listNpc[i], QActorType.NPC);
                }
                if (listMonster.Count > 0)
                {
                    for (int i = 0; i < listMonster.Count; i++)
                    {
                        if (listMonster[i] != null)
                            UpdateActorActive(listMonster[i], QActorType.MONSTER);
                    }
                }
                if (listRareMonster.Count > 0)
                {
                    for (int i = 0; i < listRareMonster.Count; i++)
                    {
                        if (listRareMonster[i] != null)
                            UpdateActorActive(listRareMonster[i], QActorType.RAREMONSTER);
                    }
                }
                if (listFallenWalfareBox.Count > 0)
                {
                    for (int i = 0; i < listFallenWalfareBox.Count; i++)
                    {
                        if (listFallenWalfareBox[i] != null)
                            UpdateActorActive(listFallenWalfareBox[i], QActorType.FALLEN_WALFARE_BOX);
                    }
                }
                UpdateAllActorActiveBase();
            }

            // Patrol NPCs move on their own, so they are checked on every call.
            if (listPatrolNpc.Count > 0)
            {
                for (int i = 0; i < listPatrolNpc.Count; i++)
                {
                    if (listPatrolNpc[i] != null)
                        UpdateActorActive(listPatrolNpc[i], QActorType.PATROLNPC);
                }
            }

            //不在主角进入地图状态，才可以进入，更新玩家，可能加大负担
            //判断位置是导致行走的瓶颈
            if (player != null)
            {
                // Forced passes update every other player with no throttle and no early stop.
                if (force)
                {
                    foreach (KeyValuePair<int, QActorController> entry in listOtherPlayer)
                    {
                        QActorController otherPlayer = entry.Value;
                        if (otherPlayer != null)
                        {
                            UpdateActorActive(otherPlayer, QActorType.OTHER_PLAYER);
                        }
                    }
                }
                else if ((Time.realtimeSinceStartup - lastUpdateTime) > FINGER_TOUCH_TIME)
                {
                    // In a wedding, the couple and guests are checked on every throttled pass,
                    // whether or not they moved.
                    if (globalData.IsInWeddingScene)
                    {
                        foreach (KeyValuePair<int, QActorController> entry in listOtherPlayer)
                        {
                            QActorController otherPlayer = entry.Value;
                            if (otherPlayer != null)
                            {
                                if (globalData.CheckIsMarryPlayer(otherPlayer.ID)
                                    || globalData.CheckIsGuestPlayer(otherPlayer.ID))
                                {
                                    UpdateActorActive(otherPlayer, QActorType.OTHER_PLAYER);
                                }
                            }
                        }
                    }


                    // The timestamp is taken before the pass, so the next one waits
                    // FINGER_TOUCH_TIME of real time.
                    lastUpdateTime = Time.realtimeSinceStartup;
                    // The integer Random.Range excludes its upper bound, so with 5 players the
                    // start is 0 to 3; the walk runs from there to the end of the list.
                    int start = UnityEngine.Random.Range(0, listOtherPlayer.Count - 1);
                    // Entries before the random start are not visited in this pass; later passes,
                    // with other starts, reach them.
                    for (int i = start; i < listOtherPlayer.Values.Count; i++)
                    {
                        QActorController otherPlayer = listOtherPlayer.Values[i];
                        if (otherPlayer != null)
                        {
                            // Only pairs where one side moved can have changed distance.
                            if (otherPlayer.IsMoved || player.IsMoved)
                            {
                                // Stops after the first other player whose model was just shown,
                                // limiting model creation to one per pass.
                                bool breakCurrRun = UpdateActorActive(otherPlayer, QActorType.OTHER_PLAYER);
                                if (breakCurrRun)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Hook for subclasses, called from the movement-gated part of UpdateAllActorActive; the
        /// base does nothing.
        /// </summary>
        protected virtual void UpdateAllActorActiveBase()
        {
            return;
        }

        /// <summary>
        /// Returns the live list, so callers see, and can change, the controller's own collection.
        /// </summary>
        public SortedList<int, QActorController> GetOtherPlayerList()
        {
            return listOtherPlayer;
        }

        /// <summary>
        /// Linear search by actor ID; since the key equals actor.ID, it returns the same actor as
        /// FindOtherPlayer.
        /// </summary>
        [ExportToLua]
        public QActorController GetOtherPlayerActorById(int player_id)
        {
            foreach (QActorController actor in listOtherPlayer.Values)
            {
                if (actor.ID == player_id)
                {
                    return actor;
                }
            }
            return null;
        }

        /// <summary>
        /// Set by JumpToMap and never reset in this class, so each map controller jumps once.
        /// </summary>
        private bool IsJumpingToMap = false;
        /// <summary>
        /// Starts a teleport: blocks touch, stops the player, plays the teleport effect at the
        /// player, marks loading, fades the screen out, and changes scene after 2 seconds. Repeat
        /// calls during a jump return immediately.
        /// </summary>
        public void JumpToMap(int mapID)
        {
            if (IsJumpingToMap) return;
            IsJumpingToMap = true;

            // Sent as an event, so the touch block also reaches other listeners.
            QEventCenter.Instance.SendEvent(QEventType.ENABLE_TOUCH_IN_MAP_SCENE, false);
            player.StopMove();

            // A 2-second effect placed at the player's world position.
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("2_ChuanSongJueSe_01_fx", 2, false, 0f);
            if ((fxInfo != null) && (fxInfo.fxObject != null))
            {
                var trans = fxInfo.fxObject.transform;
                trans.position = player.transform.position;
            }

            // The timer delay matches the effect length, and the map id travels as the payload.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.JumpToMap, ChangeScene, mapID, 2f);
            // The loading flag is set before the fade starts.
            globalData.IsInLoading = true;
            QUIManager.Instance.FadeScreen(QUIManager.FadeType.FadeOut, 0.5f, 1f);
        }

        /// <summary>
        /// Timer target; passes the payload map id to the scene manager with the fixed arguments
        /// 2048 and -1.
        /// </summary>
        private void ChangeScene(object param)
        {
            int mapId = (int)param;
            QSceneManager.Instance.ChangeScene(2048, -1, mapId);
        }

        /// <summary>
        /// Resets the static visibility counters for other players, pets and wings; PreInit calls
        /// it before any model is created.
        /// </summary>
        private void ClearModelGlobalCounts()
        {
            QActorController.globalVisibleOtherPlayerCount = 0;
            QActorController.globalVisiblePetCount = 0;
            QActorController.globalVisibleWingCount = 0;
        }

        #endregion

        /// <summary>
        /// Replaces a player's title list in place and refreshes the head title when the head info
        /// is visible. The local player is matched by PlayerId, others by ID; an unknown id does
        /// nothing.
        /// </summary>
        public void ChangePlayerTitle(int playerID, List<int> titles)
        {
            QActorController controller = null;
            // Ids other than the local player's are searched among other players.
            if (playerID != playerData.PlayerId)
            {
                foreach (QActorController otherPlayer in listOtherPlayer.Values)
                {
                    if (otherPlayer != null && playerID == otherPlayer.ID)
                    {
                        controller = otherPlayer;
                    }
                }
            }
            else
            {
                controller = player;
            }

            if (controller != null)
            {
                // The list is cleared and refilled rather than replaced, so any holder of the same
                // list reference sees the new titles.
                controller.TitleList.Clear();
                controller.TitleList.AddRange(titles);
                // A hidden head info refreshes later, when it becomes visible.
                if (controller.IsHeadInfoActive)
                {
                    controller.HeadInfo.UpdataHeadTitleState();
                }
            }
        }

        /// <summary>
        /// Applies a guild rename to the local player, when it is in that guild, and to every other
        /// player of the guild. For the local player the name is written into the shared player
        /// info before the head refreshes.
        /// </summary>
        private void RenameGuild_Handler(object param)
        {
            RenameGuildPush push = (RenameGuildPush)param;

            // The local player's guild is compared on the controller, but the new name goes to
            // player info.
            if (push.guild_id == player.GuildId)
            {
                playerData.PlayerInfo.public_info.guild_name = push.guild_new_name;
                player.HeadInfo.UpdateHeadInfo();
            }
            foreach (QActorController otherPlayer in listOtherPlayer.Values)
            {
                if (otherPlayer.GuildId == push.guild_id)
                {
                    otherPlayer.GuildName = push.guild_new_name;
                    otherPlayer.HeadInfo.UpdateHeadInfo();
                }
            }
        }


        /// <summary>
        /// Forwards a big-expression push to the map UI, if the UI exists.
        /// </summary>
        private void ShowBigExpression_Handler(object param)
        {
            SendBigExpressionPush msg = (SendBigExpressionPush)param;

            if (null != uiController)
                uiController.ShowBigExpression(msg.expression_id, msg.player_id);
        }

        //Mount System
        private void PlayerChangeMount_Handler(object param)
        {
            // With the ON flag, an OFF flag rides the current mount id, and otherwise a GOODOFF
            // flag dismounts; without ON nothing happens.
            if (globalData.ContainsMountState(GameConfig.MOUNT_STATE_ON))
            {
                if (globalData.ContainsMountState(GameConfig.MOUNT_STATE_OFF))
                {
                    player.RideOnMount(playerData.PlayerInfo.public_info.mount_cfg_id);
                }
                else
                {
                    if (globalData.ContainsMountState(GameConfig.MOUNT_STATE_GOODOFF))
                    {
                        player.GetDownMount();
                    }
                }
            }
        }

        /// <summary>
        /// Applies mount logic only when the player owns a mount (mount id above 0). In cutscene
        /// mode the player always dismounts with no request. Automatic mode rides only when ON and
        /// OFF are both present. Manual mode needs ON, then takes the first match in order:
        /// FORCE_MANUAL dismounts, OFF rides with the second argument true, GOODOFF dismounts.
        /// sendRequest controls whether the server is told.
        /// </summary>
        private void DoMountOperation(bool isManual, bool sendRequest = true)
        {
            // A mount id of 0 or below means no mount, so nothing happens.
            int mountCfgId = playerData.PlayerInfo.public_info.mount_cfg_id;
            if (mountCfgId > 0)
            {
                //在引导中时，下坐骑
                if (QGameModeManager.Instance.IsInCutsceneMode)
                {
                    // Cutscenes dismount without telling the server, whatever isManual is.
                    player.GetDownMount();
                    return;
                }

                // The automatic path never dismounts; it only mounts when allowed.
                if (!isManual)
                {
                    //自动优先
                    if (globalData.ContainsMountState(GameConfig.MOUNT_STATE_ON) 
                        && globalData.ContainsMountState(GameConfig.MOUNT_STATE_OFF))
                    {
                        // Followed by a request unless sendRequest is false, as after a cutscene.
                        player.RideOnMount(mountCfgId);
                        if (sendRequest)
                        {
                            mapData.RequestRideMount(true);
                        }
                    }
                }
                else
                {
                    // Without ON, manual requests do nothing.
                    if (globalData.ContainsMountState(GameConfig.MOUNT_STATE_ON))
                    {
                        //手动切换
                        if (globalData.ContainsMountState(GameConfig.MOUNT_STATE_FORCE_MANUAL))
                        {
                            // FORCE_MANUAL is tested before OFF, so it wins when both are present.
                            player.GetDownMount();
                            if (sendRequest)
                            {
                                mapData.RequestRideMount(false);
                            }
                        }
                        else if (globalData.ContainsMountState(GameConfig.MOUNT_STATE_OFF))
                        {
                            // The manual ride passes true as its second argument; the automatic
                            // ride does not.
                            player.RideOnMount(mountCfgId, true);
                            if (sendRequest)
                            {
                                mapData.RequestRideMount(true);
                            }
                        }
                        else if (globalData.ContainsMountState(GameConfig.MOUNT_STATE_GOODOFF))
                        {
                            // GOODOFF is tested last, so it applies only without FORCE_MANUAL and
                            // OFF.
                            player.GetDownMount();
                            if (sendRequest)
                            {
                                mapData.RequestRideMount(false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A manual mount request from the UI, always reported to the server.
        /// </summary>
        private void MountOperation_Handler(object param)
        {
            DoMountOperation(true, true);
        }

        /// <summary>
        /// Applies another player's ride or dismount push to the actor with that id; unknown ids
        /// are ignored.
        /// </summary>
        void RideMountPush_Handler(QProtoMessage msg)
        {
            RideMountPush push = (RideMountPush)msg.Msg;
            // The scan goes through the values rather than a key lookup.
            foreach (QActorController otherPlayer in listOtherPlayer.Values)
            {
                if (otherPlayer != null && otherPlayer.ID == push.player_id)
                {
                    if (push.is_ride)
                    {
                        otherPlayer.RideOnMount(push.mount_cfg_id);
                    }
                    else
                    {
                        otherPlayer.GetDownMount();
                    }
                }
            }
        }

        /// <summary>
        /// Applies a transformation change on maps that allow it. For the local player,
        /// transforming while ON and OFF are both present first switches to GOODOFF and dismounts
        /// manually with a server request. For other players, an unchanged transfer id returns
        /// early.
        /// </summary>
        void TransformationPush_Handler(object param)
        {
            // The payload must be a TransformationPush.
            TransformationPush push = (TransformationPush)param;


            //检查当前地图是否允许变身
            bool isAllowTransformation = false;
            MapCfg mapCfg = CfgManager.GetConfigById<MapCfg>(globalData.CurrentMapId);
            if (mapCfg != null)
            {
                isAllowTransformation = (mapCfg.IsTransformation != 0);
            }


            // A missing map config also counts as "not allowed", so the push is ignored.
            if (!isAllowTransformation)
            {
                return;
            }

            // The local player is matched by id against the player controller.
            if (player != null && player.ID == push.player_id)
            {
                // Only a positive transfer id (transforming) forces a dismount.
                if (push.now_statues.transfer_cfg_id > 0)
                {
                    // GOODOFF is set first, so the manual DoMountOperation falls through to its
                    // dismount branch.
                    if (globalData.ContainsMountState(GameConfig.MOUNT_STATE_ON) && globalData.ContainsMountState(GameConfig.MOUNT_STATE_OFF))
                    {
                        globalData.SetMountState(GameConfig.MOUNT_STATE_GOODOFF);
                        DoMountOperation(true);
                    }
                }

                // Applied for both transforming (positive id) and reverting.
                player.SetTransformation(push.now_statues.transfer_cfg_id);
            }
            else
            {
                foreach (QActorController otherPlayer in listOtherPlayer.Values)
                {
                    if (otherPlayer != null && otherPlayer.ID == push.player_id)
                    {
                        // Avoids rebuilding the model when the transfer id has not changed.
                        if (otherPlayer.ActorTransferCfgId == push.now_statues.transfer_cfg_id)
                        {
                            return;
                        }
                        otherPlayer.SetTransformation(push.now_statues.transfer_cfg_id);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// In a wedding with a known guest list, marks the head of every guest present, local
        /// player included, with the wedding VIP sprite.
        /// </summary>
        private void UpdateMarryGuestHeadInfo_Handler(object param)
        {
            // All three conditions are needed; otherwise nothing changes.
            if (globalData.IsInWeddingScene && globalData.ComingMarryOrder != null && globalData.ComingMarryOrder.guest != null)
            {
                for (int i = 0; i < globalData.ComingMarryOrder.guest.Count; ++i)
                {
                    MarryPlayerDto guest = globalData.ComingMarryOrder.guest[i];
                    // The local player is checked separately, since it is not in listOtherPlayer.
                    if (QYPlayerInfoData.Instance.IsSelf(guest.player_id))
                    {
                        player.HeadInfo.SetWeddingVipSprite(true);
                    }
                    // Each guest id is looked up among other players, stopping at the first match.
                    foreach (QActorController otherPlayer in listOtherPlayer.Values)
                    {
                        if (otherPlayer.ID == globalData.ComingMarryOrder.guest[i].player_id)
                        {
                            otherPlayer.HeadInfo.SetWeddingVipSprite(true);
                            break; 
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Creates every loop effect of every title the actor holds, hidden, with its configured
        /// delay, and stores the list under the actor id. The entry is stored even when empty, so
        /// CheckTitleFx does not build it again. Titles with no config or no loop list add nothing.
        /// </summary>
        private void CreateTitleLoopFx(QActorController actor)
        {
            // An actor with a null title list gets no entry, so creation is attempted again next
            // frame.
            if (actor.TitleList != null)
            {
                List<TitleAddtionalEffecStruct> fxList = new List<TitleAddtionalEffecStruct>();
                for (int i = 0; i < actor.TitleList.Count; ++i)
                {
                    TitleStyleCfg cfg = CfgManager.GetConfigById<TitleStyleCfg>(actor.TitleList[i]);
                    if (cfg != null && cfg.LoopEffectList != null)
                    {
                        for (int j = 0; j < cfg.LoopEffectList.Count; ++j)
                        {
                            // Created on the actor and activated later by CheckTitleFx.
                            QFxManager.FxInfo effect = QFxManager.Instance.CreatreFx(actor, cfg.LoopEffectList[j].EffectId, true, false);
                            if (effect != null && effect.fxObject != null)
                            {
                                //自己使用SetActive控制显示和隐藏，CreateFx方法默认为激活状态
                                effect.fxObject.SetActive(false);
                                // The record carries the delay; its time starts at 0.
                                fxList.Add(new TitleAddtionalEffecStruct(cfg.LoopEffectList[j].DelayTime, effect));
                            }
                        }
                    }
                }
                // Stored under the actor id; an existing entry is overwritten.
                titleLoopFxDic[actor.ID] = fxList;
            }
        }

        /// <summary>
        /// Picks one of the actor's titles with QCommon.RandomByWeight over each title's
        /// EffectWeight and records that title's interval effects with their delays but no FxInfo
        /// yet. An entry is stored only when the picked title has an interval list, so actors
        /// without one are re-rolled on every frame.
        /// </summary>
        private void CreateTitleIntervalFx(QActorController actor)
        {
            List<TitleAddtionalEffecStruct> fxList = null;
            if (actor.TitleList != null)
            {
                // Every title must have a TitleStyleCfg, because EffectWeight is read without a
                // null check.
                List<int> weightList = new List<int>();
                for (int i = 0; i < actor.TitleList.Count; ++i)
                {
                    TitleStyleCfg cfg = CfgManager.GetConfigById<TitleStyleCfg>(actor.TitleList[i]);
                    weightList.Add(cfg.EffectWeight);
                }
                // A negative index means no title was picked, and nothing is stored.
                int index = QCommon.RandomByWeight(weightList);
                // The stored list replaces any previous cycle for this actor.
                if (index >= 0)
                {
                    TitleStyleCfg cfg = CfgManager.GetConfigById<TitleStyleCfg>(actor.TitleList[index]);
                    if (cfg.IntervalEffectList != null)
                    {
                        fxList = new List<TitleAddtionalEffecStruct>();
                        for (int j = 0; j < cfg.IntervalEffectList.Count; ++j)
                        {
                            TitleAddtionalEffecStruct fxStruct = new TitleAddtionalEffecStruct();
                            fxStruct.effectId = cfg.IntervalEffectList[j].EffectId;
                            fxStruct.delay = cfg.IntervalEffectList[j].DelayTime;
                            fxList.Add(fxStruct);
                        }
                        // CheckTitleFx only calls this after releasing the previous cycle's
                        // effects, or when no entry exists.
                        titleIntervalFxDic[actor.ID] = fxList;
                    }
                }
            }
        }

        /// <summary>
        /// Runs title effects for the local player and every other player each LateUpdate, with the
        /// frame's scaled delta.
        /// </summary>
        private void UpdateTitleAddtionalEffect()
        {
            float deltaTime = Time.deltaTime;

            // The player must exist, because CheckTitleFx dereferences the actor.
            CheckTitleFx(player, deltaTime);
            for (int i = 0; i < listOtherPlayer.Values.Count; ++i)
            {
                QActorController otherPlayer = listOtherPlayer.Values[i];
                CheckTitleFx(otherPlayer, deltaTime);
            }
        }

        /// <summary>
        /// Title effects for one actor. Once its model instance exists, loop and interval entries
        /// are created if missing. While the model is active, loop effects count up and turn on at
        /// their delay, then stay on. Interval effects count up, are created at their delay, and
        /// when any playing one passes delay + duration the whole set is released and re-rolled.
        /// Example: delay 2 and particle length 3 end the cycle at 5 s, and the new pick starts
        /// from 0.
        /// </summary>
        private void CheckTitleFx(QActorController actor, float deltaTime)
        {
            //player's model is async-created, be careful
            if (actor.actorBase != null && actor.actorBase.Instance != null)
            {
                // Built only once; a stored empty list also counts as built.
                if (!titleLoopFxDic.ContainsKey(actor.ID))
                {
                    CreateTitleLoopFx(actor);
                }
                if (!titleIntervalFxDic.ContainsKey(actor.ID))
                {
                    CreateTitleIntervalFx(actor);
                }
            }



            // Hidden models do not advance loop timers, so the delay counts only visible time.
            if (titleLoopFxDic.ContainsKey(actor.ID)
                && actor.actorBase != null && actor.actorBase.Instance != null
                && actor.IsBaseActive)
            {
                for (int i = 0; i < titleLoopFxDic[actor.ID].Count; ++i)
                {
                    TitleAddtionalEffecStruct fx = titleLoopFxDic[actor.ID][i];
                    // Once playing, a loop effect stays on; only its delay is timed.
                    if (!fx.isPlaying)
                    {
                        fx.time += deltaTime;
                        if (fx.time >= fx.delay)
                        {
                            // The loop effect was created hidden, so it is shown here.
                            fx.isPlaying = true;
                            //自己使用SetActive控制显示和隐藏，CreateFx方法默认为激活状态
                            fx.fxInfo.fxObject.SetActive(true);
                        }
                    }
                }
            }
            // Interval timing also pauses while the model is hidden.
            if (titleIntervalFxDic.ContainsKey(actor.ID)
                && actor.actorBase != null && actor.actorBase.Instance != null
                && actor.IsBaseActive)
            {
                bool shouldChange = false;
                for (int i = 0; i < titleIntervalFxDic[actor.ID].Count; ++i)
                {
                    TitleAddtionalEffecStruct fx = titleIntervalFxDic[actor.ID][i];
                    // time keeps counting after the effect starts, to measure the end of the
                    // cycle.
                    fx.time += deltaTime;
                    if (!fx.isPlaying && fx.time >= fx.delay)
                    {
                        fx.isPlaying = true;
                        // Created lazily, so effects never play before their delay.
                        if (fx.fxInfo == null)
                        {
                            QFxManager.FxInfo info = QFxManager.Instance.CreatreFx(actor, fx.effectId, true, false);
                            if (info != null && info.fxObject != null)
                            {
                                fx.fxInfo = info;
                                // The particle length defines when the cycle ends; if creation
                                // failed, duration stays 0.
                                fx.duration = QFxManager.GetParticleDuration(info.fxObject.transform);
                            }
                        }
                    }
                    // One expired effect is enough to end the cycle for the whole set.
                    if (fx.isPlaying && fx.time >= fx.delay + fx.duration)
                    {
                        shouldChange = true;
                        break;
                    }
                }
                // Every record in the set is released before the new pick replaces it.
                if (shouldChange)
                {
                    for (int i = 0; i < titleIntervalFxDic[actor.ID].Count; ++i)
                    {
                        TitleAddtionalEffecStruct fx = titleIntervalFxDic[actor.ID][i];
                        QFxManager.Instance.ReleaseFx(fx.fxInfo);
                    }
                    // The re-roll may pick another title; the new records start with time 0.
                    CreateTitleIntervalFx(actor);
                }
            }
        }
    }
}
