/*
 * Drives one on-screen actor (the local player, other players, NPCs, monsters and similar) from a
 * root GameObject whose visual model, the actorBase, is a separate child that can be built,
 * hidden, pooled or swapped at any time. Create and Init set identity, layer and configs and
 * collect idle variants. InitActor then adds the head info, a collider and a disabled NavMeshAgent
 * with its path controller, and enters Idle. ShowActorBase, HideBase and CreateActorBase manage
 * the model, while static counters limit how many other players, pets and wings are shown at once.
 * EnterState maps each FSMState to role and mount animations. Update runs the idle-to-relax timer,
 * and LateUpdate advances pathing, quest checks and pet and wing updates; riding a mount or
 * transforming reparents the model and replays the current state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace MELVERIX
{
    /// <summary>
    /// Root component for one actor: most members check actorBase and actorBase.Instance for null
    /// because the model can be missing, hidden or replaced while this object lives on.
    /// </summary>
    [ExportToLua]
    public class QActorController : QBaseController
    {
        /// <summary>
        /// playerState values beyond those ProtoBuf.PlayerState sends (SharedGamedata.ECharacterState
        /// holds the others).
        /// </summary>
        public static class ActorState
        {
            public const int Loading = 103;
            public const int Harbour = 104;
        }

        /// <summary>
        /// Names the GameObject in Create, is compared with the local player id to decide effects
        /// and hero creation, and is the payload of the idle timer event checked in
        /// PlayActorOrNpcIdleComplete.
        /// </summary>
        [ExportToLua]
        public int ID;
        /// <summary>
        /// Non-zero while the actor is transformed: CreateActorBase then rebuilds the
        /// transformation instead of the hero and skips mounting, and SetTransformation writes it
        /// last so its next call knows the previous form.
        /// </summary>
        public int ActorTransferCfgId;
        public int TransferBeforeProfessionId;

        /// <summary>
        /// Fallback for Config when no model exists; SetTransformation reads this field directly,
        /// so it sees the value given to Init even while a transformation model supplies Config.
        /// </summary>
        private CfgBase config = null;
        private AnimationCfg animConfig = null;

        /// <summary>
        /// Prefers the model's config, so while transformed or after the model is swapped this
        /// reports the model's config rather than the one passed to Init; the setter is only used
        /// by Init.
        /// </summary>
        [ExportToLua]
        public CfgBase Config
        {   
            get
            {
                if (actorBase != null)
                {
                    return actorBase.Config;
                }
                return config;
            }
            private set { config = value; }
        }

        /// <summary>
        /// Same rule as Config: the model's animation config wins, and the stored one is used only
        /// while actorBase is null.
        /// </summary>
        [ExportToLua]
        public AnimationCfg AnimConfig
        {
            get
            {
                if (actorBase != null)
                {
                    return actorBase.AnimConfig;
                }
                return animConfig;
            }
            set { animConfig = value; }
        }


        /// <summary>
        /// Equipment used to rebuild another player's hero in CreateActorBase and
        /// SetTransformation; SetTransformation falls back to id 0 for either when it is null.
        /// </summary>
        [ExportToLua]
        public EquipmentCfg clothesConfig = null;
        [ExportToLua]
        public EquipmentCfg weaponConfig = null;

        /// <summary>
        /// Chooses the layer, which factory builds the model, and whether idle relax, pets, wings,
        /// the nav agent and the collider apply; Init sets it before anything reads it.
        /// </summary>
        [ExportToLua]
        public QActorType ActorType = QActorType.UNDEFINED;

        private ActorBase _actorBase = null;
        /// <summary>
        /// Assigning a model back-links it to this controller and caches its transform; assigning
        /// null leaves cachedTransBase untouched, so DestroyBase clears that cache itself.
        /// </summary>
        [ExportToLua]
        public ActorBase actorBase
        {
            get { return _actorBase; }
            set
            {
                _actorBase = value;
                if (_actorBase != null)
                {
                    _actorBase.actorController = this;
                    cachedTransBase = _actorBase.Instance.transform;
                }
            }
        }
        /// <summary>
        /// Only built by InitActor when both roots are given, so every user checks it for null.
        /// </summary>
        [ExportToLua]
        public QActorHeadInfo HeadInfo { get; private set; }
        /// <summary>
        /// Created in InitActor for every type except NPCs; for NPCs it stays null and the move
        /// methods return at once.
        /// </summary>
        private QFindPathController _findPath;
        public QFindPathController findPath { get { return _findPath; } }
        /// <summary>
        /// Current mount model; while set, the rider is parented to the mount's bone and idle, run,
        /// relax, shadow and facing all switch to the mount.
        /// </summary>
        public ActorBase mountBase = null;
        /// <summary>
        /// Mount to ride once a model is created in CreateActorBase; GetDownMount resets it to 0 so
        /// a rebuilt model stays on foot.
        /// </summary>
        public int rideMountCfgId = 0;

        private NavMeshAgent _navAgent = null;
        /// <summary>
        /// Looks the agent up on first use; a null lookup is not kept, so it is searched again on
        /// each later access.
        /// </summary>
        public NavMeshAgent navAgent
        {
            get { return _navAgent == null ? (_navAgent = gameObject.GetComponent<NavMeshAgent>()) : _navAgent; }
            set { _navAgent = value; }
        }

        public bool IsMoving { get { return findPath != null && findPath.IsMoving; } }

        [ExportToLua]
        public string Name { get; set; }
        /// <summary>
        /// Path speed: PreInit sets it from the misc config, a transformation config can override
        /// it, and reverting a transformation restores the config value.
        /// </summary>
        [ExportToLua]
        public float Speed { get; set; }
        
        /// <summary>
        /// cachedTransform is this root, set in PreInit; cachedTransBase is the model's transform,
        /// set whenever a model is assigned or parented here.
        /// </summary>
        private Transform cachedTransform = null;
        private Transform cachedTransBase = null;
        private Transform _transRootBone;
        /// <summary>
        /// Found by the "Root" bone path on first access and kept once non-null; a null result is
        /// looked up again next time.
        /// </summary>
        public Transform transRootBone { get { return _transRootBone == null ? _transRootBone = GetBoneTransform("Root") : _transRootBone; } }
        public Transform transRoot { get { return cachedTransform; } }

        [ExportToLua]
        public Transform transBase { get { return cachedTransBase == null ? (actorBase != null && actorBase.Instance != null ? actorBase.Instance.transform : null) : cachedTransBase; } }


        /// <summary>
        /// Assumes Config is set; with no config and no model this read throws.
        /// </summary>
        [ExportToLua]
        public int ConfigId { get { return Config.Id; } }
        /// <summary>
        /// Width and Height come from the animation config; InitActor sizes the nav agent from
        /// them, radius being half the width.
        /// </summary>
        private float Width { get { return AnimConfig.Width; } }
        public float Height { get { return AnimConfig.Height; } }

        /// <summary>
        /// True for the local player and other players; decides the Player layer, the smaller
        /// collider and whether the model is pooled on destroy.
        /// </summary>
        [ExportToLua]
        public bool IsPlayerConfig { get { return ActorType == QActorType.PLAYER || ActorType == QActorType.OTHER_PLAYER; } }
        [ExportToLua]
        public bool IsPlayer { get { return ActorType == QActorType.PLAYER; } }
        [ExportToLua]
        public bool IsOtherPlayer { get { return ActorType == QActorType.OTHER_PLAYER; } }
        public bool IsMonster { get { return ActorType == QActorType.MONSTER; } }
        public bool IsRareMonster { get { return ActorType == QActorType.RAREMONSTER; } }
        private bool IsLightMonster { get { return ActorType == QActorType.LIGHT_MONSTER; } }
        public bool IsPet { get { return ActorType == QActorType.PET; } }
        public bool IsNpc { get { return ActorType == QActorType.NPC; } }
        public bool IsPatrolNpc { get { return ActorType == QActorType.PATROLNPC; } }
        [ExportToLua]
        public int Level { get; set; }
        [ExportToLua]
        public int VipLevel { get; set; }
        [ExportToLua]
        public int GuildId { get; set; }
        [ExportToLua]
        public int LeftHpRate { get; set; }
        [ExportToLua]
        public String GuildName { get; set; }
        [ExportToLua]
        public int GuildPosition { get; set; }
        public String GuildTitle { get; set; }
        [ExportToLua]
        public int GuildStatus { get; set; }
        [ExportToLua]
        public int RespawnId { get; set; }
        public List<int> TitleList { get; set; }
        public MarryPlayerDto SpouseInfo { get; set; }
        [ExportToLua]
        public int LeaderId { get; set; }
        [ExportToLua]
        public int MemberCount { get; set; }

        public bool IsMoved = true;
        /// <summary>
        /// Seconds between relax actions; -1 means none picked yet, so the first relax tick calls
        /// GetIdleChangTime.
        /// </summary>
        private float ChangeTime = -1;
        /// <summary>
        /// For players, true means the next frame spent in Idle or Relax stamps idleTime,
        /// restarting the relax count.
        /// </summary>
        private bool NeedGetRecordTime = true;

        /// <summary>
        /// Names of idle variants of the form "idle_&lt;number&gt;", filled in Init for NPCs and
        /// players; when null or empty Update never runs the relax timer.
        /// </summary>
        private List<string> animsFightIdle = null;
        public FSMState State { get; protected set; }
        /// <summary>
        /// Where a mount relax walk began; StopMove sends the mount back here after the outward
        /// leg.
        /// </summary>
        public Vector3 cachedRelaxMountOriPos = Vector3.zero;

        /// <summary>
        /// Animation used instead of the default "idle" or "run_normal"; it survives forced
        /// re-entry into the same state and is cleared on a state change or when useDefaultAnim is
        /// set.
        /// </summary>
        private string curStateOverrideAnim = string.Empty;

        private QTaskManager taskManager;
        /// <summary>
        /// Stored as an int so it can hold the extra ActorState values as well as
        /// ProtoBuf.PlayerState; CreateActorBase checks it to restore the shield effect on a
        /// rebuilt model.
        /// </summary>
        [ExportToLua]
        public int playerState;
        /// <summary>
        /// Set at the end of PreDestroy so DoDestroy does not run the teardown a second time.
        /// </summary>
        private bool hasPreDestroy = false;

        /// <summary>
        /// Starts in FSMState.None so the EnterState(Idle) at the end of InitActor is a real change
        /// and plays the idle animation.
        /// </summary>
        protected override void PreInit()
        {
            taskManager = QTaskManager.Instance;
            cachedTransform = transform;
            State = FSMState.None;
            SetActorFindPathSpeed();
        }
        /// <summary>
        /// Light monsters move at half the configured path speed, e.g. a misc value of 6 gives 3;
        /// every other type uses it unchanged.
        /// </summary>
        private void SetActorFindPathSpeed()
        {
            float speed = CfgManager.GetMiscFindPathSpeed();
            if (IsLightMonster)
            {
                Speed = speed / 2.0f;
            }
            else
            {
                Speed = speed;
            }
        }
        protected override void DoDestroy()
        {
            if (hasPreDestroy == false)
            {
                PreDestroy();
            }
        }

        /// <summary>
        /// Only NPCs and players that have at least one "idle_&lt;n&gt;" variant take part in the
        /// relax timer.
        /// </summary>
        void Update()
        {
            if (IsNpc || IsPlayer || IsOtherPlayer)
            {
                if (animsFightIdle != null)
                {
                    if (animsFightIdle.Count > 0)
                    {
                        PlayNpcOrPlayerIdelAction();
                    }
                }
            }
        }
        /// <summary>
        /// Time.time the relax interval counts from; PlayActionRelaxSet resets it, and for players
        /// so does entering Idle or Relax.
        /// </summary>
        float idleTime = 0.0f;

        /// <summary>
        /// Entry chosen from the mount's relax list for this rider; EnterState reads it for
        /// Mount_Relax_Run, so it must stay valid for that list.
        /// </summary>
        int mountActIndex = 0;
        /// <summary>
        /// NPCs relax every ChangeTime whatever their state, since their idleTime is reset only
        /// when a relax starts. Players count only while in Idle or Relax, and leaving those states
        /// arms a fresh stamp; e.g. with ChangeTime 25 and idle from t=100 the relax fires after
        /// t=125. Calling EnterState(Relax) while already relaxing does nothing, so nothing repeats
        /// until the completion event returns the actor to Idle.
        /// </summary>
        private void PlayNpcOrPlayerIdelAction()
        {
            if (ChangeTime < 0)
            {
                GetIdleChangTime();
            }

            if (IsNpc)
            {
                if (Time.time - idleTime > ChangeTime)
                {
                    EnterState(FSMState.Relax);
                }
            }
            else
            {
                if (State == FSMState.Idle || State == FSMState.Relax)
                {
                    if (NeedGetRecordTime)
                    {
                        NeedGetRecordTime = false;
                        idleTime = Time.time;
                    }

                    if (Time.time - idleTime > ChangeTime)
                    {
                        EnterState(FSMState.Relax);
                    }
                }
                else
                {
                    if (NeedGetRecordTime == false)
                    {
                        NeedGetRecordTime = true;
                    }
                }
            }
        }

        /// <summary>
        /// Picks the relax interval: 8 to 12 seconds for NPCs, 20 to 40 for players on foot, and
        /// the first two ActCdList entries as the range when mounted, so that list needs at least
        /// two values.
        /// </summary>
        private void GetIdleChangTime()
        {
            if (IsNpc)
            {
                ChangeTime = UnityEngine.Random.Range(8f, 12f);
            }
            else
            {
                if (mountBase != null)
                {
                    MountCfg mountCfg = (MountCfg)mountBase.Config;
                    ChangeTime = UnityEngine.Random.Range(mountCfg.ActCdList[0], mountCfg.ActCdList[1]);
                }
                else
                {
                    ChangeTime = UnityEngine.Random.Range(20f, 40f);
                }
            }
        }

        /// <summary>
        /// Starts one relax action and restamps idleTime. On foot it plays a random idle variant,
        /// re-rolls the interval and, when the clip length is positive, schedules a return to Idle
        /// after that many seconds under this actor's ID. With a zero length no return is
        /// scheduled.
        /// </summary>
        private void PlayActionRelaxSet()
        {
            idleTime = Time.time;
            if (mountBase == null)
            {
                if (animsFightIdle != null)
                {
                    if (animsFightIdle.Count > 0)
                    {
                        int index = UnityEngine.Random.Range(0, animsFightIdle.Count);
                        float time = QCommon.PlayAnimation(actorBase, animsFightIdle[index]);
                        GetIdleChangTime();
                        if (time > 0.0f)
                        {
                            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_ACTORE_IDLE_ACTION, new QEventCenter.Event_Handler(PlayActorOrNpcIdleComplete), ID, time);
                        }
                    }
                }
            }
            else
            {
                // Mounted relax needs an entry in ActAnimDic for the rider's config id, 0 when
                // Config is null; without one nothing plays and the interval is not re-rolled.
                MountCfg mountCfg = (MountCfg)mountBase.Config;
                int pos = Config != null ? Config.Id : 0;
                if (mountCfg.ActAnimDic.ContainsKey(pos))
                {
                    // In a team only a stationary entry, with distance at most 0.01, is chosen, so
                    // the mount does not wander; if none exists mountActIndex keeps its previous
                    // value.
                    if (QTeamData.Instance.IsInTeam())
                    {
                        for (int key = 0; key < mountCfg.ActAnimDic[pos].Count; key++)
                        {
                            if (mountCfg.ActAnimDic[pos][key].distance <= 0.01f)
                            {
                                mountActIndex = key;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Weights are rate times 100, truncated: rates 0.3 and 0.7 give weights 30
                        // and 70; a negative pick from RandomByWeight falls back to entry 0.
                        List<int> probaList = new List<int>();
                        for (int key = 0; key < mountCfg.ActAnimDic[pos].Count; key++)
                        {
                            probaList.Add((int)(mountCfg.ActAnimDic[pos][key].rate * 100));
                        }
                        mountActIndex = QCommon.RandomByWeight(probaList);
                        if (mountActIndex < 0)
                        {
                            mountActIndex = 0;
                        }
                    }

                    // A walking entry sends the mount out on the XZ plane at a random whole-degree
                    // angle: distance 3 at 90 degrees gives an offset of about (0, 0, 3). The
                    // target is snapped to the nearest nav-mesh point, and StopMove brings the
                    // mount back to the saved origin when the outward leg ends.
                    if (mountCfg.ActAnimDic[pos][mountActIndex].distance > 0.01f)
                    {
                        cachedRelaxMountOriPos = new Vector3(cachedTransform.position.x, cachedTransform.position.y, cachedTransform.position.z);
                        int angle = UnityEngine.Random.Range(0, 360);
                        float distance = mountCfg.ActAnimDic[pos][mountActIndex].distance;

                        float posX = cachedTransform.position.x + distance * Mathf.Cos(angle * Mathf.PI / 180);
                        float posZ = cachedTransform.position.z + distance * Mathf.Sin(angle * Mathf.PI / 180);
                        Vector3 toPos = new Vector3(posX, cachedTransform.position.y, posZ);
                        toPos = QCommon.GetNavNearest(toPos);
                        MountRelaxMove(toPos, MountRelaxMoveType.MOUNT_RELAX_MOVE_TO);
                    }
                    else
                    {
                        // A stationary entry plays the first animation pair, the rider's clip
                        // without looping; only the mount clip's length schedules the return to
                        // Idle.
                        float time1 = QCommon.PlayAnimation(mountBase, mountCfg.ActAnimDic[pos][mountActIndex].animationList[0].mountAnimName);
                        float time2 = QCommon.PlayAnimation(actorBase, mountCfg.ActAnimDic[pos][mountActIndex].animationList[0].roleAnimName, false);
                        if (time1 > 0.0f)
                        {
                            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_ACTORE_IDLE_ACTION, new QEventCenter.Event_Handler(PlayActorOrNpcIdleComplete), ID, time1);
                        }
                    }
                    GetIdleChangTime();
                }
            }
        }
        
        /// <summary>
        /// The timer callback carries an actor id; it returns to Idle only for this actor and only
        /// if it is still relaxing, so a state change in the meantime is kept.
        /// </summary>
        private void PlayActorOrNpcIdleComplete(System.Object param)
        {
            int actor_id = (int)param;
            if (ID == actor_id && State == FSMState.Relax)
            {
                EnterState(FSMState.Idle);
            }
        }
       

        /// <summary>
        /// Runs after every Update so path following sees this frame's state; quest checks run only
        /// for the local player, and pets and wings update only while visible.
        /// </summary>
        void LateUpdate()
        {            
            if(findPath != null) findPath.UpdatePath();
            if (IsPlayer)
            {
                taskManager.UpdateTaskCheck();
            }
            if (IsPlayer || IsOtherPlayer)
            {
                if (_auxPet != null && _auxPet.IsVisible()) _auxPet.UpdateScheme();
                if (_wing != null && _wing.IsVisible()) _wing.UpdateScheme();
            }
        }

        /// <summary>
        /// Builds a fresh GameObject named after the id, adds this component and runs Init;
        /// InitActor is a separate later call that adds head info, collider and pathing.
        /// </summary>
        [ExportToLua]
        public static QActorController Create(int id,
                                              QActorType _actorType,
                                              CfgBase _config,
                                              AnimationCfg _animConfig,
                                              string name,
                                              ActorBase _actorBase = null)
        {
            GameObject go = new GameObject(id.ToString());
            QActorController actor = go.AddComponent<QActorController>();
            actor.Init(id, _actorType, _config, _animConfig, name, _actorBase);
            return actor;
        }

       
        /// <summary>
        /// Sets identity, layer and configs. For NPCs and players it also collects idle variants:
        /// from keys "idle", "idle_1", "idle_2" and "idle_a_1" only "idle_1" and "idle_2" qualify,
        /// since the key must split on '_' into exactly two parts, start with "idle_" and end in a
        /// number.
        /// </summary>
        public void Init(int id, QActorType _actorType, CfgBase _config, AnimationCfg _animConfig, string strName, ActorBase actorBase1 = null)
        {
            ID = id;
            Name = strName;

            ActorType = _actorType;
            gameObject.layer = IsPlayerConfig ? GameConfig.LAYER_Player : GameConfig.LAYER_Actor;
            Config = _config;
            AnimConfig = _animConfig;

            
            if (IsNpc || IsPlayer || IsOtherPlayer)
            {
                if (AnimConfig != null)
                {
                    if (AnimConfig.DicAnimation != null)
                    {
                        if (AnimConfig.DicAnimation.Count > 0)
                        {                            
                            animsFightIdle = new System.Collections.Generic.List<string>();
                            string pre = "idle_";
                            foreach (string key in AnimConfig.DicAnimation.Keys)
                            {
                                string[] act_arr = key.Split(new char[] { '_' });
                                if (act_arr.Length == 2 && key.StartsWith(pre) && QCommon.IsNumber(act_arr[1]))
                                {
                                    animsFightIdle.Add(key);
                                }
                            }
                        }
                    }
                }
            }

            // Assigned through the property so the model is back-linked; a model with a live
            // instance is then parented here at the local origin with no rotation.
            actorBase = actorBase1;
            if (actorBase1 != null && actorBase1.Instance != null)
            {
                Transform trans = actorBase.Instance.transform;
                trans.parent = transform;
                trans.localPosition = Vector3.zero;
                trans.localRotation = Quaternion.identity;

                cachedTransBase = trans;
            }
        }

        /// <summary>
        /// The head info starts hidden. Every type except the local player gets a collider: players
        /// use the config radius and others 2.5 times it, e.g. 0.4 becomes 1.0. Non-NPCs get a
        /// NavMeshAgent sized from the animation config with auto repath, off-mesh traversal and
        /// avoidance off, left disabled, and the path controller wraps it. Entering Idle last plays
        /// the idle animation if a model exists.
        /// </summary>
        [ExportToLua]
        public void InitActor(Transform headInfoRoot, Transform transComponent, QActorHeadInfo.ActorState state, bool isHeadStateActive)
        {
            if (headInfoRoot != null && transComponent != null)
            {
                HeadInfo = QActorHeadInfo.Create(headInfoRoot, transComponent, cachedTransform, this);
                HeadInfo.ChangeState(state);
                HeadInfo.SetStateActive(isHeadStateActive);
                HeadInfo.SetActive(false);
            }

            if (!IsPlayer)
            {
              
                 QCommon.AddColliderToActor(cachedTransform, 
                                             IsPlayerConfig ? AnimConfig.Collider : AnimConfig.Collider * 2.5f, 
                                             AnimConfig.Height);
            }

            if (!IsNpc)
            {
                _navAgent = cachedTransform.GetComponent<NavMeshAgent>();

                if (_navAgent == null)
                {
                    _navAgent = cachedTransform.gameObject.AddComponent<NavMeshAgent>();
                }

                _findPath = new QFindPathController(this, _navAgent);
                _navAgent.radius = Width * 0.5f;
                _navAgent.height = Height;
                _navAgent.autoTraverseOffMeshLink = false;
                _navAgent.autoRepath = false;
                _navAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
                _navAgent.enabled = false;
            }

            EnterState(FSMState.Idle);
        }


        /// <summary>
        /// True only when a model exists and its GameObject is active itself, whatever its parents'
        /// state.
        /// </summary>
        [ExportToLua]
        public bool IsBaseActive { get { return actorBase != null && actorBase.Instance != null && actorBase.Instance.activeSelf; } }
        public bool IsShadowActive { get { return actorBase != null ? actorBase.IsShadowVisible : false; } }
        public bool IsHeadInfoActive { get { return HeadInfo != null ? HeadInfo.IsActive : false; } }



        [ExportToLua]
        public void SetHeadInfoActive(bool value)
        {
            if (HeadInfo != null)
            {
                HeadInfo.SetActive(value);
            }
        }
        [ExportToLua]
        public void SetWeaponActive(bool value)
        {
            if (actorBase != null)
            {
                actorBase.SetWeaponVisible(value);
            }
        }
        /// <summary>
        /// Toggles the whole mount GameObject; used with the rider's model when showing or hiding
        /// the actor.
        /// </summary>
        public void SetMountActive(bool value)
        {
            if (mountBase != null)
            {
                mountBase.Instance.SetActive(value);
            }
        }
        [ExportToLua]
        public void SetShadowActive(bool value)
        {
            if (actorBase != null)
            {
                actorBase.SetShadowVisible(value);
            }
        }

        /// <summary>
        /// Keeps the raw state for later model rebuilds and updates the head info. The protected
        /// state adds the shield effect once, and any other state destroys it and clears the
        /// handle.
        /// </summary>
        public void ChangeActorState(PlayerState state)
        {
            playerState = (int)state;
            if (HeadInfo != null)
            {
                QActorHeadInfo.ActorState h_state = HeadInfo.SetActorStateByPlayerState(state);
                HeadInfo.ChangeState(h_state);
            }

            if (state == PlayerState.PLAYER_STATE_PROTECTED)
            {
                CreateProtectionStateEffect();
            }
            else
            {
                if (fxProtection != null)
                {
                    Destroy(fxProtection.fxObject);
                    fxProtection = null;
                }
            }
        }

        /// <summary>
        /// Monster states only change the head info; no effect or stored state is involved.
        /// </summary>
        public void ChangeActorState(MonsterState state)
        {
            if (HeadInfo != null)
            {
                QActorHeadInfo.ActorState h_state = HeadInfo.SetActorStateByMonsterState(state);
                HeadInfo.ChangeState(h_state);
            }
        }

        public void UpdateHeadInfo()
        {
            if (HeadInfo != null)
            {
                HeadInfo.UpdateHeadInfo();
            }
        }

        /// <summary>
        /// Shield effect handle; non-null means the shield exists. Creation needs the model's root
        /// bone, so nothing is made while there is no model, and a held handle prevents a second
        /// effect.
        /// </summary>
        private QFxManager.FxInfo fxProtection = null;
        private void CreateProtectionStateEffect()
        {
            if (null != transRootBone)
            {
                if (fxProtection == null)
                {
                    fxProtection = QFxManager.Instance.CreateFxWithPool("6_hudun_01_fx",
                       QFxType.Common,
                       transRootBone,
                       Vector3.zero, Quaternion.identity,
                       false, 0f);
                    UnityExtension.LocalNormalize(fxProtection.fxObject.transform);
                }
            }
        }

        /// <summary>
        /// Replaces any existing model, releasing it and its pet, wing and mount for reuse, then
        /// builds a new one by type. Other players get either their transformation or their hero;
        /// types missing from the switch leave actorBase null. OnShowActorBaseDone always runs last
        /// so counters and the current state's animation follow the new model.
        /// </summary>
        private void CreateActorBase()
        {
            if (actorBase != null)
            {
                DestroyBase(true);
            }

            if (IsOtherPlayer)
            {
                if (ActorTransferCfgId > 0)
                {
                    SetTransformation(ActorTransferCfgId);
                }
                else
                {
                    actorBase = QActorManager.Instance.CreateHero(Config as ProfessionCfg,
                                                                  AnimConfig,
                                                                  clothesConfig,
                                                                  weaponConfig, 1, true);
                }
                // Restores the shield for a protected player; it is skipped if a shield handle is
                // still held.
                if (playerState == (int)ProtoBuf.PlayerState.PLAYER_STATE_PROTECTED)
                {
                    CreateProtectionStateEffect();
                }
            }
            else
            {
                switch (ActorType)
                {
                case QActorType.NPC:
                case QActorType.CITY_RUINS_BOX:
                case QActorType.FALLEN_WALFARE_BOX:
                case QActorType.SPARK:
                case QActorType.MONSTER_NIAN:
                    actorBase = QActorManager.Instance.CreateNpc(Config as NpcCfg, AnimConfig, true);
                    break;
                case QActorType.LIGHT_MONSTER:
                    actorBase = QActorManager.Instance.CreateWildMonster(Config as WildMonsterCfg, AnimConfig, true);
                    break;
                case QActorType.MONSTER:
                case QActorType.RAREMONSTER:
                case QActorType.CITY_RUINS_MONSTER:
                    actorBase = QActorManager.Instance.CreateMonster(Config as MonsterDescCfg, AnimConfig, true);
                    break;
                case QActorType.PATROLNPC:
                    actorBase = QActorManager.Instance.CreatePatrolNpc(Config as PatrolNpcCfg, AnimConfig, true);
                    break;

                }
            }

            if (actorBase != null && actorBase.Instance != null)
            {
                Transform trans = actorBase.Instance.transform;

                // Player models go on the Player layer; DestroyBase moves them back to the Actor
                // layer before pooling.
                if (IsPlayerConfig)
                {
                    UnityExtension.ChangeLayer(trans, GameConfig.LAYER_Player);
                }
                trans.parent = cachedTransform;
                trans.localPosition = Vector3.zero;
                trans.localRotation = Quaternion.identity;

                cachedTransBase = trans;

                if (!IsPlayerConfig)
                {
                    QActorManager.Instance.AttachShadow(actorBase);
                }
                // Rides the stored mount only for non-married players who are not transformed,
                // when a mount id is set and the global mount state allows mounts.
                if (!QYGlobalData.Instance.CheckIsMarryPlayer(ID)
                     && ActorTransferCfgId <= 0
                     && rideMountCfgId > 0
                     && QYGlobalData.Instance.ContainsMountState((int)MountStateType.CanUseMount))
                {
                    RideOnMount(rideMountCfgId, false);
                }
            }

            OnShowActorBaseDone();
        }

        /// <summary>
        /// Pet and wing are released first since they hang off the model, then the model and any
        /// mount go back through QActorManager with the same reuse flag. Player models get the
        /// Actor layer back before release.
        /// </summary>
        private void DestroyBase(bool bReuse)
        {
            ReleaseAuxPet(bReuse);
            ReleaseWing(bReuse);
            if (actorBase != null)
            {
                if (IsPlayerConfig)
                {
                    if (transBase != null)
                    {
                        UnityExtension.ChangeLayer(transBase, GameConfig.LAYER_Actor);
                    }
                }
                QActorManager.Instance.ReleaseActor(actorBase, bReuse);
                if (mountBase != null)
                {
                    QActorManager.Instance.ReleaseActor(mountBase, bReuse);
                    mountBase = null;
                }
                actorBase = null;
                cachedTransBase = null;
            }
        }

        /// <summary>
        /// Attaches missing shadows, then shows one shadow only: the mount's when riding, the
        /// rider's otherwise.
        /// </summary>
        [ExportToLua]
        public void ShowShadow()
        {
            if (actorBase != null)
            {
                if (actorBase.Shadow == null)
                {
                    QActorManager.Instance.AttachShadow(actorBase);
                }
                if (mountBase != null && mountBase.Shadow == null)
                {
                    QActorManager.Instance.AttachShadow(mountBase);
                }
                if (mountBase != null)
                {
                    mountBase.SetShadowVisible(true);
                    actorBase.SetShadowVisible(false);
                }
                else
                {
                    actorBase.SetShadowVisible(true);
                }
            }
        }

        [ExportToLua]
        public void HideShadow()
        {
            if (actorBase != null)
            {
                actorBase.SetShadowVisible(false);
            }
			if(mountBase != null)
			{
				mountBase.SetShadowVisible(false);
			}
        }

        /// <summary>
        /// Counts a newly visible other player, shows pet and wing for players within the global
        /// caps, and forces re-entry into the current state so the model plays the right animation.
        /// </summary>
        private void OnShowActorBaseDone()
        {
            if (actorBase != null && actorBase.Instance != null && actorBase.Instance.activeSelf)
            {
                if (IsOtherPlayer) ++globalVisibleOtherPlayerCount;

                if (IsPlayerConfig)
                {
                    ShowAuxPet(true);
                    ShowWing(true);
                }
            }
            EnterState(State, true);
        }

        /// <summary>
        /// Returns true only if it built or reactivated the model; it returns false when the model
        /// is already visible or CanActiveBase refuses because of the other-player cap.
        /// Reactivation also shows weapon and mount.
        /// </summary>
        public virtual bool ShowActorBase()
        {
            bool flag = false;
            if (actorBase == null || actorBase.Instance == null)
            {
                if (CanActiveBase(true))
                {
                    CreateActorBase();
                    flag = true;
                }
            }
            else if (actorBase != null && actorBase.Instance != null && actorBase.Instance.activeSelf == false)
            {
                if (CanActiveBase(true))
                {
                    actorBase.Instance.SetActive(true);
                    SetWeaponActive(true);
                    SetMountActive(true);
                    flag = true;
                    OnShowActorBaseDone();
                }
            }
            return flag;
        }
        /// <summary>
        /// Decrements the other-player count only when the model was active, pairing with the
        /// increment in OnShowActorBaseDone. REUSE pools the model, DEFAULT just deactivates it
        /// with weapon and mount, and any other value releases it without reuse; only other players
        /// hide pet and wing on a plain hide.
        /// </summary>
        [ExportToLua]
        public void HideBase(int flag = 0) // 0 hides the actor base, 1 destroys it for reuse, 2 destroys it
        {
            if (actorBase != null && actorBase.Instance != null)
            {
                if (IsOtherPlayer && actorBase.Instance.activeSelf) --globalVisibleOtherPlayerCount;
                if (flag == (int)QActor_Acticeflag.REUSE)
                {
                    DestroyBase(true);
                }
                else if (flag == (int)QActor_Acticeflag.DEFAULT)
                {
                    if (IsOtherPlayer)
                    {
                        ShowAuxPet(false);
                        ShowWing(false);
                    }
                    actorBase.Instance.SetActive(false);
                    SetWeaponActive(false);
                    SetMountActive(false);
                }
                else
                {
                    DestroyBase(false);
                }
            }
        }
       
        /// <summary>
        /// Player models are pooled and other actors' models are released without reuse; players
        /// also lose their QActorFollowTarget component.
        /// </summary>
        public override void PreDestroy()
        {
            if (HeadInfo != null) HeadInfo.Destory();
            if (IsPlayerConfig)
            {
                Destroy(gameObject.GetComponent(typeof(QActorFollowTarget)));
                HideBase((int)QActor_Acticeflag.REUSE);
            }
            else
            {
                HideBase((int)QActor_Acticeflag.UNREUSE);
            }

            hasPreDestroy = true;
        }

        /// <summary>
        /// Does nothing for the current state unless forced. A forced re-entry keeps the previous
        /// override animation, so EnterState(Idle, false, "idle_sit") followed by EnterState(Idle,
        /// true) still plays "idle_sit", while EnterState(Run) clears it and plays "run_normal".
        /// Without a live model it only records animName for later.
        /// </summary>
        [ExportToLua]
        public virtual void EnterState(FSMState state, bool force = false, string animName = null, bool useDefaultAnim = false)
        {
            if (state != State || force == true)
            {
                if (state != State || useDefaultAnim == true)
                {
                    curStateOverrideAnim = null;
                }

                State = state;
                if (actorBase != null)
                {
                    if (actorBase.Instance != null)
                    {
                        switch (State)
                        {
                            case FSMState.Idle:
                                // Mounted idle uses the mount config's paired role and mount
                                // clips, both looping, and ignores any override animation.
                                if (mountBase != null)
                                {
                                    MountCfg mountCfg = (MountCfg)mountBase.Config;
                                    QCommon.PlayAnimation(actorBase, mountCfg.IdleAnim.roleAnimName, true);
                                    QCommon.PlayAnimation(mountBase, mountCfg.IdleAnim.mountAnimName, true);
                                }
                                else
                                {
                                    curStateOverrideAnim = string.IsNullOrEmpty(animName) ? curStateOverrideAnim : animName;
                                    PlayAction(string.IsNullOrEmpty(curStateOverrideAnim) ? "idle" : curStateOverrideAnim, true);
                                }
                                break;
                            case FSMState.Run:
                                // Running cancels any pending mount relax timer event.
                                QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_PLAY_MOUNT_RELAX);
                                if (mountBase != null)
                                {
                                    MountCfg mountCfg = (MountCfg)mountBase.Config;
                                    QCommon.PlayAnimation(actorBase, mountCfg.RunAnim.roleAnimName, true);
                                    QCommon.PlayAnimation(mountBase, mountCfg.RunAnim.mountAnimName, true);
                                }
                                else
                                {
                                    curStateOverrideAnim = string.IsNullOrEmpty(animName) ? curStateOverrideAnim : animName;
                                    PlayAction(string.IsNullOrEmpty(curStateOverrideAnim) ? "run_normal" : curStateOverrideAnim, true);
                                }
                                break;
                            case FSMState.Mount_Relax_Run:
                                if (mountBase != null)
                                {
                                    // The move type doubles as the index into animationList: NONE
                                    // uses entry 0 and MOVE_TO entry 1, while MOVE_BACK starts no
                                    // new clip here.
                                    int moveType = (int)mountRelaxMoveType;
                                    if (moveType == (int)MountRelaxMoveType.MOUNT_RELAX_NONE || moveType == (int)MountRelaxMoveType.MOUNT_RELAX_MOVE_TO)
                                    {
                                        MountCfg mountCfg = (MountCfg)mountBase.Config;
                                        int key = Config != null ? Config.Id : 0;
                                        QCommon.PlayAnimation(actorBase, mountCfg.ActAnimDic[key][mountActIndex].animationList[moveType].roleAnimName, true);
                                        QCommon.PlayAnimation(mountBase, mountCfg.ActAnimDic[key][mountActIndex].animationList[moveType].mountAnimName, true);
                                    }
                                }
                                break;                            
                            case FSMState.Relax:
                                PlayActionRelaxSet();
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        curStateOverrideAnim = animName;
                    }
                }
                else
                {
                    curStateOverrideAnim = animName;
                }
            }
        }

        /// <summary>
        /// Returns QCommon.PlayAnimation's result, which the relax code uses as the clip's length
        /// in seconds.
        /// </summary>
        [ExportToLua]
        public float PlayAction(string clipName, bool loop = false)
        {
            return QCommon.PlayAnimation(actorBase, clipName, loop);
        }


        [ExportToLua]
        public void StopAction()
        {
            QCommon.StopAnimation(actorBase);
        }

        /// <summary>
        /// Resolves a bone name through the animation config's path table under the model; returns
        /// null without a model or for an unknown bone.
        /// </summary>
        public Transform GetBoneTransform(string bone)
        {
            if (actorBase != null && transBase != null)
            {
                string path = AnimConfig.GetBonePath(bone);
                return path != null ? transBase.Find(path) : null;
            }
            return null;
        }

        /// <summary>
        /// Clears any mount relax leg so a later StopMove takes the normal path and sends move-end
        /// events; the local player also reports the target through QMapData.
        /// </summary>
        [ExportToLua]
        public void MoveTo(Vector3 worldPos, bool isAutoMove = false, string animName = null)
        {
            if (findPath == null)
            {
                return;
            }
            mountRelaxMoveType = MountRelaxMoveType.MOUNT_RELAX_NONE;
            findPath.IsAutoMove = isAutoMove;
            findPath.FindPath(worldPos, false, animName);

            if (IsPlayer)
            {
                QMapData.Instance.RequestRoleMove(worldPos);
            }
        }

        /// <summary>
        /// Which leg of a mount relax walk is in progress; StopMove and the Mount_Relax_Run
        /// animation read it.
        /// </summary>
        private MountRelaxMoveType mountRelaxMoveType = MountRelaxMoveType.MOUNT_RELAX_NONE;
        public enum MountRelaxMoveType
        {
            MOUNT_RELAX_NONE = 0,
            MOUNT_RELAX_MOVE_TO,
            MOUNT_RELAX_MOVE_BACK,
        }

        /// <summary>
        /// Relax walks are never auto-moves and pass the extra flag to FindPath.
        /// </summary>
        public void MountRelaxMove(Vector3 worldPos, MountRelaxMoveType moveType)
        {
            if (findPath == null)
            {
                return;
            }
            mountRelaxMoveType = moveType;
            findPath.IsAutoMove = false;
            findPath.FindPath(worldPos, false, null, true);
        }
        
        /// <summary>
        /// Stops short of the destination. A single-point path ends at that point. Otherwise, if
        /// the last segment's squared length exceeds DistanceNpcSq, the end moves back toward the
        /// previous corner by DISTANCE_FROM_NPC, else it becomes that corner; e.g. corner (0,0,10),
        /// target (0,0,0) and distance 2 give (0,0,2). Nothing moves if no path can be calculated.
        /// </summary>
        [ExportToLua]
        public void MoveToWithAdjust(Vector3 worldPos, bool isAutoMove = false, string animName = null)
        {
            if (findPath == null)
            {
                return;
            }

            bool ok = findPath.CalculatePath(worldPos);
            if (!ok) return;
            Vector3[] paths = findPath.GetAgentPath;
            int target = paths.Length - 1;
            int auxTarget = target - 1;
            Vector3 targetPos = paths[target];
            if (auxTarget < 0)
            {
                worldPos = targetPos;
            }
            else
            {
                Vector3 auxPos = paths[auxTarget];
                if (UnityExtension.DistanceSq(auxPos, targetPos) > GameConfig.DistanceNpcSq) 
                {
                    Vector3 dir = auxPos - targetPos;
                    dir.Normalize();
                    paths[target] = dir * (QMapData.Instance.DISTANCE_FROM_NPC) + targetPos;
                }
                else
                {
                    paths[target] = auxPos;
                }
                worldPos = paths[target];
            }

            findPath.IsAutoMove = isAutoMove;
            findPath.FindPath(worldPos, true, animName);

            if (IsPlayer)
            {
                QMapData.Instance.RequestRoleMove(worldPos);
            }
        }

        [ExportToLua]
        public void StopMove()
        {
            // On a relax walk, finishing the outward leg turns the mount back to its origin and
            // finishing the return leg ends the walk; neither sends move-end events.
            if (State == FSMState.Mount_Relax_Run && mountBase != null)
            {
                if (mountRelaxMoveType == MountRelaxMoveType.MOUNT_RELAX_MOVE_TO)
                {
                    MountRelaxMove(cachedRelaxMountOriPos, MountRelaxMoveType.MOUNT_RELAX_MOVE_BACK);
                }
                else if(mountRelaxMoveType == MountRelaxMoveType.MOUNT_RELAX_MOVE_BACK)
                {
                    mountRelaxMoveType = MountRelaxMoveType.MOUNT_RELAX_NONE;
                    if (findPath != null) findPath.StopMove();
                }
                return;
            }

            // Normal stop: halts pathing, announces move end, and sends auto-move end only when an
            // auto-move was running, clearing that flag.
            if (findPath != null) findPath.StopMove();
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_PLAYER_MOVE_END, this.ID);
            if (this.findPath != null && findPath.IsAutoMove)
            {
                findPath.IsAutoMove = false;
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_PLAYER_AUTO_MOVE_END, this.ID);
            }
        }

        [ExportToLua]
        public void MoveTowards(Vector3 worldPoint)
        {
            if (findPath != null) findPath.FingerMove(worldPoint);
        }

        /// <summary>
        /// Returns the root's position, which is where pathing and the nav agent move the actor.
        /// </summary>
        public Vector3 GetActorPosition()
        {
            return transRoot.position;
        }

        /// <summary>
        /// Placement goes through the nav mesh when an agent exists. Rotation goes to the model
        /// when one exists so the root keeps its own orientation, and to the root only without a
        /// model.
        /// </summary>
        public void SetPosition(Vector3 pos, Quaternion rot)
        {
            if (navAgent != null)
            {
                SetPosition(pos);
            }
            else
            {
                cachedTransform.position = pos;
            }

            // Unity's bool test on a Transform is also false for a destroyed object, so a stale
            // cache falls back to the root.
            if (cachedTransBase)
            {
                cachedTransBase.rotation = rot;
            }
            else
            {
                cachedTransform.rotation = rot;
            }

        }

        public void SetPosition(Transform trans)
        {
            if (trans == null)
            {
                return;
            }
            if (navAgent != null)
            {
                SetPosition(trans.position);
            }
            else
            {
                cachedTransform.position = trans.position;
            }

            if (cachedTransBase)
            {
                cachedTransBase.rotation = trans.rotation;
            }
            else
            {
                cachedTransform.rotation = trans.rotation;
            }

        }
        /// <summary>
        /// With an agent, the position is sampled on the nav mesh within 25 units using area mask 7
        /// and the agent is warped there. If no point is found a warning is logged and the actor
        /// stays put; without an agent the root is moved directly.
        /// </summary>
        [ExportToLua]
        public void SetPosition(Vector3 pos)
        {
            if (navAgent != null)
            {
                NavMeshHit hit;
                if (NavMesh.SamplePosition(pos, out hit, 25.0f, 7))
                {
                    navAgent.Warp(hit.position);
                }
                else 
                {
                    Debug.LogWarning("SetPosition : The target position is too far from your NM!!!I dont want to move!" + pos.ToString());
                }
            }
            else
            {
                cachedTransform.position = pos;
            }
        }
        /// <summary>
        /// Same placement as SetPosition(Transform): nav-mesh warp when an agent exists, rotation
        /// on the model when present.
        /// </summary>
        [ExportToLua]
        public void WarpToPosition(Transform trans)
        {
            if (trans == null)
            {
                return;
            }
            if (navAgent != null)
            {
                SetPosition(trans.position);
            }
            else
            {
                cachedTransform.position = trans.position;
            }

            if (cachedTransBase)
            {
                cachedTransBase.rotation = trans.rotation;
            }
            else
            {
                cachedTransform.rotation = trans.rotation;
            }
        }
        /// <summary>
        /// Goes through the nav mesh only when the agent is enabled; InitActor leaves it disabled,
        /// so an actor that was just set up is placed directly.
        /// </summary>
        [ExportToLua]
        public void SpawnToPosition(Transform trans)
        {
            if (trans == null)
            {
                return;
            }
            if (navAgent != null && navAgent.enabled == true)
            {
                SetPosition(trans.position);
            }
            else
            {
                cachedTransform.position = trans.position;
            }

            if (cachedTransBase)
            {
                cachedTransBase.rotation = trans.rotation;
            }
            else
            {
                cachedTransform.rotation = trans.rotation;
            }
        }
        /// <summary>
        /// Turns the mount when riding, since the rider is its child, or else the model, about the
        /// vertical axis only. Directions with squared length of 0.0001 or less, about 0.01 units,
        /// are ignored so LookRotation never gets a near-zero vector.
        /// </summary>
        public void LookAt(Vector3 point)
        {
            Transform trans = null;
            if (mountBase != null)
            {
                trans = mountBase.Instance.transform;
            }
            else if (transBase != null)
            {
                trans = transBase;
            }
            if (trans != null)
            {
                Vector3 direction = point - trans.position;
                direction.y = 0f;

                if (direction.sqrMagnitude > 0.0001f)
                {
                    trans.rotation = Quaternion.LookRotation(direction);
                }
            }
        }

        /// <summary>
        /// Puts the model back at the origin of its parent, whether that is the root or a mount
        /// bone.
        /// </summary>
        public void ResetActorNodePosition()
        {
            if (actorBase != null && actorBase.Instance != null)
            {
                actorBase.Instance.transform.localPosition = Vector3.zero;
            }
        }


        /// <summary>
        /// Broadcasts every trigger contact with the other collider as payload; listeners do the
        /// filtering.
        /// </summary>
        void OnTriggerEnter(Collider c)
        {
            QEventCenter.Instance.SendEvent(QEventType.CORE_COLLIDER_ENTER, c);
        }

        public List<QFxManager.FxInfo> MountFxList = new List<QFxManager.FxInfo>();

        /// <summary>
        /// The config ids are stored by CreateAuxPet and CreateWing; the pet and wing objects are
        /// only built lazily when ShowAuxPet or ShowWing is asked to show them.
        /// </summary>
        private QAuxiliaryEquipment _auxPet;
        private int _auxPetCfg;
        private int _wingCfg;
        private QAuxiliaryEquipment _wing;

        /// <summary>
        /// Only records the id for players; the pet appears on the next ShowAuxPet(true), and the
        /// id is not cleared on release, so the pet can be rebuilt later.
        /// </summary>
        public void CreateAuxPet(int cfgID)
        {
            if (IsPlayer || IsOtherPlayer) _auxPetCfg = cfgID;
        }

        /// <summary>
        /// Hides before releasing so the visible-pet count is decremented while the object still
        /// exists.
        /// </summary>
        public void ReleaseAuxPet(bool reuse)
        {
            if (IsPlayer || IsOtherPlayer)
            {
                if (_auxPet != null)
                {
                    ShowAuxPet(false);
                    QAuxiliaryEquipment.Release(_auxPet, reuse);
                    _auxPet = null;
                }
            }
        }

        /// <summary>
        /// Hiding is always allowed. Showing is allowed for the local player and for other players
        /// only under the global cap; e.g. with a cap of 5 and 5 pets shown, a sixth is refused.
        /// The first allowed show builds the pet from the stored id.
        /// </summary>
        public void ShowAuxPet(bool show)
        {
            if (IsPlayer || IsOtherPlayer)
            {
                if (CanActivePet(show))
                {
                    bool bInit = false;
                    if (show && _auxPet == null && _auxPetCfg > 0)
                    {
                        _auxPet = QAuxiliaryEquipment.Create(QAuxiliaryEquipment.EqType.Pet, this, _auxPetCfg);
                        bInit = true;
                    }

                    if (_auxPet != null)
                    {
                        // A freshly created pet of another player may already be visible, so it
                        // is counted once here, before the visibility toggle below, to keep the
                        // counter in step with what is on screen.
                        if (bInit && IsOtherPlayer) globalVisiblePetCount += _auxPet.IsVisible() ? 1 : 0;

                        if (_auxPet.IsVisible() != show)
                        {
                            if (IsOtherPlayer) globalVisiblePetCount += show ? 1 : -1;

                            _auxPet.SetVisible(show);
                        }
                    }
                }
            }
        }

        public void CreateWing(int cfgID)
        {
            if (IsPlayer || IsOtherPlayer) _wingCfg = cfgID;
        }

        public void ReleaseWing(bool reuse)
        {
            if (IsPlayer || IsOtherPlayer)
            {
                if (_wing != null)
                {
                    ShowWing(false);
                    QAuxiliaryEquipment.Release(_wing, reuse);
                    _wing = null;
                }
            }
        }

        /// <summary>
        /// Works like ShowAuxPet, but a wing without a model is neither counted nor toggled.
        /// </summary>
        public void ShowWing(bool show)
        {
            if (IsPlayer || IsOtherPlayer)
            {
                if (CanActiveWing(show))
                {
                    bool bInit = false;
                    if (show && _wing == null && _wingCfg > 0)
                    {
                        _wing = QAuxiliaryEquipment.Create(QAuxiliaryEquipment.EqType.Wing, this, _wingCfg);
                        bInit = true;
                    }

                    if (_wing != null && _wing.HasModel)
                    {
                        if (bInit && IsOtherPlayer) globalVisibleWingCount += _wing.IsVisible() ? 1 : 0;

                        if (_wing.IsVisible() != show)
                        {
                            if (IsOtherPlayer) globalVisibleWingCount += show ? 1 : -1;

                            _wing.SetVisible(show);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Shared by every actor; reads are private to this class, while public setters let outside
        /// code reset them.
        /// </summary>
        public static int globalVisibleOtherPlayerCount
        {
            private get;
            set;
        }
        public static int globalVisiblePetCount
        {
            private get;
            set;
        }
        public static int globalVisibleWingCount
        {
            private get;
            set;
        }
        /// <summary>
        /// Hiding is always allowed; showing is allowed for the local player, for other players
        /// under MaxAuxPetInRange, and never for other types.
        /// </summary>
        private bool CanActivePet(bool show)
        {
            if (show)
            {
                if (IsPlayer) return true;
                if (IsOtherPlayer)
                {
                    return globalVisiblePetCount < QGfxManager.Instance.MaxAuxPetInRange;
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same rule as CanActivePet, using MaxWingInRange.
        /// </summary>
        private bool CanActiveWing(bool show)
        {
            if (show)
            {
                if (IsPlayer) return true;
                if (IsOtherPlayer)
                {
                    return globalVisibleWingCount < QGfxManager.Instance.MaxWingInRange;
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Only other players are capped, and members of the local player's team bypass the cap;
        /// hiding is always allowed.
        /// </summary>
        private bool CanActiveBase(bool show)
        {
            if (show)
            {
                if (IsOtherPlayer)
                {
                    if (IsInTheSameTeamWithMe())
                    {
                        return true;
                    }
                    return globalVisibleOtherPlayerCount < QGfxManager.Instance.MaxPlayerInRange;
                }
                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Requires a positive LeaderId so two players with no team, both 0, are not treated as
        /// teammates; false when there is no map or local player.
        /// </summary>
        private bool IsInTheSameTeamWithMe()
        {
            QMapController mapCtrl = QYGlobalData.Instance.CurrentMap;
            if (null != mapCtrl && mapCtrl.player != null)
            {
                return LeaderId > 0 && LeaderId == mapCtrl.player.LeaderId;
            }
            return false;
        }

        /// <summary>
        /// Keeps facing: it takes the rider's local rotation, or the old mount's when switching,
        /// and releases the old mount for reuse. The new mount is parented to the root, and the
        /// rider moves onto the bone from MountPointDic for its config id, 0 without a config, with
        /// that entry's offset, rotation and scale. The state is re-entered for mount animations
        /// and the shadow moves to the mount.
        /// </summary>
        public void RideOnMount(int mountCfgId, bool showFx = false)
        {
            if (mountCfgId <= 0) return;

            if (actorBase != null && actorBase.Instance != null)
            {
                Transform roleTrans = actorBase.Instance.transform;

                Vector3 roleRotation = new Vector3(roleTrans.localRotation.eulerAngles.x, roleTrans.localRotation.eulerAngles.y, roleTrans.localRotation.eulerAngles.z);
                if (mountBase != null)
                {
                    Transform mounTtrans = mountBase.Instance.transform;
                    roleRotation = new Vector3(mounTtrans.localRotation.eulerAngles.x, mounTtrans.localRotation.eulerAngles.y, mounTtrans.localRotation.eulerAngles.z);
                    QActorManager.Instance.ReleaseActor(mountBase, true);
                    mountBase = null;
                }
                mountBase = QActorManager.Instance.CreateActor((int)QActorType.MOUNT, mountCfgId, AnimationCullingType.BasedOnRenderers);
                
                if (mountBase != null)
                {
                    int key = Config != null ? Config.Id : 0;
                    MountCfg mountCfg = (MountCfg)mountBase.Config;
                    
                    // The first ride effect plays only for the local player, when showFx is set
                    // and exactly two effect names exist; the second is used by GetDownMount.
                    if (showFx && mountCfg.RideFxNameList != null && mountCfg.RideFxNameList.Count == 2 && QYPlayerInfoData.Instance.PlayerId == ID)
                    {
                        QFxManager.Instance.CreateFxWithPool(mountCfg.RideFxNameList[0], 
                                                     QFxType.Common,
                                                     transform,
                                                     Vector3.zero,
                                                     Quaternion.identity,
                                                     true,
                                                     0f);
                    }

                    Transform mounTransform = mountBase.Instance.transform;
                    mounTransform.parent = transform;
                    UnityExtension.LocalNormalize(mounTransform);

                    // Needs a MountPointDic entry for this rider's key and a matching bone path.
                    Transform mountPoint = mountBase.Instance.transform.Find(mountBase.AnimConfig.GetBonePath(mountCfg.MountPointDic[key].boneName));

                    roleTrans.parent = mountPoint;
                    UnityExtension.LocalNormalize(roleTrans);
                    roleTrans.localPosition = mountCfg.MountPointDic[key].postion;
                    roleTrans.localRotation = Quaternion.Euler(mountCfg.MountPointDic[key].rotation);
                    roleTrans.localScale = mountCfg.MountPointDic[key].scale;

                    mounTransform.localRotation = Quaternion.Euler(roleRotation); 
                    EnterState(State, true);
                    ShowShadow();
                }
            }
        }

        /// <summary>
        /// Reverses RideOnMount: the rider returns to the root with the mount's facing, and the
        /// mount goes back to the pool. rideMountCfgId is cleared so a rebuilt model stays on foot,
        /// and the state is re-entered for on-foot animations.
        /// </summary>
        public void GetDownMount()
        {
            if (mountBase != null)
            {
                MountCfg mountCfg = (MountCfg)mountBase.Config;
                if (mountCfg.RideFxNameList != null && mountCfg.RideFxNameList.Count == 2 && QYPlayerInfoData.Instance.PlayerId == ID)
                {
                    QFxManager.Instance.CreateFxWithPool(mountCfg.RideFxNameList[1],
                                                 QFxType.Common,
                                                 transform,
                                                 Vector3.zero,
                                                 Quaternion.identity,
                                                 true,
                                                 0f);
                }


                Transform mountTrans = mountBase.Instance.transform;
                Vector3 mountRotation = new Vector3(mountTrans.localRotation.eulerAngles.x, mountTrans.localRotation.eulerAngles.y, mountTrans.localRotation.eulerAngles.z);

                Transform roleTransform = actorBase.Instance.transform;
                roleTransform.parent = transform;
                UnityExtension.LocalNormalize(roleTransform);
                roleTransform.localRotation = Quaternion.Euler(mountRotation);
                QActorManager.Instance.ReleaseActor(mountBase, true);
                mountBase = null;
                rideMountCfgId = 0;
                EnterState(State, true);
                ShowShadow();
            }
        }

        /// <summary>
        /// Swaps between hero and transformation models. Leaving the hero form pools the hero with
        /// its pet and wing, while leaving a transformation destroys that model outright; the old
        /// model's active flag carries over. A positive id builds the transformation with its speed
        /// and start effect; zero or less restores the config speed and rebuilds the local player's
        /// own or married hero, or another player's hero from stored ids.
        /// </summary>
        public ActorBase SetTransformation(int transfer_cfg_id)
        {
            bool isCreateActor = (ActorTransferCfgId == 0);
            string fx_name = "4_zuoqi_chusheng01_fx";
            bool bActive = true;
            ActorBase _actor_base = null;

            if (actorBase != null && actorBase.Instance != null)
            {
                bActive = actorBase.Instance.activeSelf;
                if (isCreateActor)
                {
                    ReleaseWing(true);
                    ReleaseAuxPet(true);
                    QActorManager.Instance.ReleaseActor(actorBase, true);
                }
                else
                {
                    Destroy(actorBase.Instance);
                    actorBase = null;
                }
            }



            if (transfer_cfg_id > 0)
            {
                TransformationCfg cfg = CfgManager.GetConfigById<TransformationCfg>(transfer_cfg_id);
                _actor_base = QActorManager.Instance.CreateActor((int)QActorType.TRANSFORMATION, transfer_cfg_id, AnimationCullingType.BasedOnRenderers);
                if (cfg != null)
                {
                    fx_name = cfg.StartFx;
                }
                // A missing TransformationCfg keeps the current speed and the default start
                // effect.
                if (cfg != null) Speed = cfg.Speed;
            }
            else
            {
                SetActorFindPathSpeed();
                if (ID == QYPlayerInfoData.Instance.PlayerId)
                {
                    if (!QYGlobalData.Instance.CheckIsMarryPlayer(QYPlayerInfoData.Instance.PlayerId))
                    {
                        _actor_base = QActorManager.Instance.CreateOwnHero(1, true);
                    }
                    else
                    {
                        _actor_base = QActorManager.Instance.CreateOwnMarryHero(1, true);
                    }
                }
                else
                {
                    int config_id = 0;
                    int clothesId = 0;
                    int weaponId = 0;
                    // Reads the private field, so another player's hero is rebuilt from the config
                    // given to Init rather than the transformation model's config.
                    if (config != null)
                    {
                        config_id = config.Id;
                    }
                    if (clothesConfig != null)
                    {
                        clothesId = clothesConfig.Id;
                    }
                    if (weaponConfig != null)
                    {
                        weaponId = weaponConfig.Id;
                    }
                    _actor_base = QActorManager.Instance.CreateHero(config_id, clothesId, weaponId, 1, true);
                }
            }


            // The new model gets the Player layer and the old model's active flag; the start
            // effect shows only for the local player, with 2.0 passed as its last argument. Pet
            // and wing return only when going back to the hero.
            if (_actor_base != null && _actor_base.Instance != null)
            {
                Transform trans = _actor_base.Instance.transform;
                trans.parent = transform;
                UnityExtension.LocalNormalize(trans);
                actorBase = _actor_base;

                UnityExtension.ChangeLayer(trans, GameConfig.LAYER_Player);



                actorBase.Instance.SetActive(bActive);

                if (ID == QYPlayerInfoData.Instance.PlayerId)
                {
                    QFxManager.Instance.CreateFxWithPool(fx_name,
                                                 QFxType.Common,
                                                 _actor_base.Instance.transform,
                                                 Vector3.zero,
                                                 Quaternion.identity,
                                                 true,
                                                 2.0f);
                }

                if (transfer_cfg_id <= 0)
                {
                    ShowWing(true);
                    ShowAuxPet(true);
                }

            }
            // Written after the swap so the next call's isCreateActor test reflects the form being
            // left.
            ActorTransferCfgId = transfer_cfg_id;

            EnterState(State, true);
            ShowShadow();
            return actorBase;
        }

    }
}
