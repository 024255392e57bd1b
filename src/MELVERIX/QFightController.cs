/*
 * Runs one battle scene. PreInit registers the controller as the static instance and binds the
 * shared fight data. PostInit reads the combat DTO, decides whether the view is mirrored, collects
 * the scene anchors in InitScene, loads the battle UI, and creates the combatants, watchers,
 * patrol NPCs and dialog monsters. After that it either plays a configured special-scene sequence
 * or reveals the actors at once. Event-center handlers keep a twelve-slot ActorControllerArray,
 * indexed by position id, in step with round starts, new waves, summons, resyncs and watcher
 * joins. Timed events sequence camera paths, effects and the combat-start request, while Update,
 * LateUpdate and FixedUpdate advance progress bars, pick targets from touches, reorder head-info
 * depth and animate watchers.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    public class QFightController : QBaseController
    {
        /// <summary>
        /// Size of every per-position array here; position ids run 0 to 11, and each list loop
        /// below is bounded by it.
        /// </summary>
        public const Int32 MAX_ACTOR = 12;
        /// <summary>
        /// Boundary between the two halves of the position range: InitDtoActors clears slots 0 to 5
        /// for the host list and 6 to 11 for the guest list, and GetMainTarget uses it to tell the
        /// two sides apart.
        /// </summary>
        public const Int32 MAX_HARF_ACTOR = 6;

        /// <summary>
        /// Vertical field of view authored for the 16:9 aspect in CAMERA_DEFAULT_ASPECT; CalFov
        /// rescales it for the real screen, so at aspect 2.0 it becomes 44 * 1.77778 / 2 ≈ 39.1.
        /// </summary>
        private const Int32 CAMERA_DEFAULT_FOV = 44;
        /// <summary>
        /// Wider starting field of view; when a saved camera is restored, SetUpCameraPath tweens
        /// from this value (aspect-corrected) down to the default one.
        /// </summary>
        private const Int32 CAMERA_INIT_FOV = 80;
        private const Single CAMERA_DEFAULT_ASPECT = 1.77778f;

        /// <summary>
        /// Half-second delay shared by three places: the saved-camera FOV tween, the capture of
        /// selection-marker positions in AllActorLoaded, and the delayed AllActorLoaded after a new
        /// wave spawns.
        /// </summary>
        private const float Battle_Start_Camera_Time_Saved = 0.5f;

        /// <summary>
        /// Comma-separated PatrolNpcCfg ids read by CreateAllPatrolNpc; an empty or null string
        /// means no patrol NPCs are created and listPatrolNpc stays null.
        /// </summary>
        [SerializeField]
        public string StrPatrolNpc;

        /// <summary>
        /// -1 while watching, otherwise the server's my_position; a negative value turns off touch
        /// targeting in Update and is the only case in which GetCameraByIndex returns a camera.
        /// </summary>
        protected Int32 playerPosition;
        protected QFightUIController uiController;
        /// <summary>
        /// Respawn anchors indexed by logical position id; when NeedSwitchView is set, InitScene
        /// fills them through a mirrored mapping, so slot i need not match scene child i.
        /// </summary>
        protected Transform[] transRespawnArray;
        /// <summary>
        /// Effect anchors from effect_pos; with a mirrored view, entries 1 and 2, 3 and 4 and so on
        /// are swapped, while entry 0 stays put.
        /// </summary>
        Transform[] transEffectArray;
        Transform[] transEudemonArray;
        /// <summary>
        /// Reference point captured from the drag view's look-at target on a forced
        /// TestCameraMoved; the camera's offset from it picks the quadrant used for head-info
        /// depth.
        /// </summary>
        Vector3 _SceneCenterPos = Vector3.zero;
        Camera[] sceneCameraArray;
        /// <summary>
        /// Transform of each combatant's model by position id, written by CreateActor; its length
        /// also bounds GetActorControllerByPosition.
        /// </summary>
        protected Transform[] transActorArray;
        /// <summary>
        /// World positions of each actor's root bone, recorded half a second after AllActorLoaded,
        /// so the target marker in SetMainTargetId sits where the actor stood at rest rather than
        /// mid-animation.
        /// </summary>
        Dictionary<int, Vector3> selectFxPosDic = new Dictionary<int, Vector3>();
        /// <summary>
        /// Last known combatant DTO per position id; DestroySummonMonster_Handler reads it back to
        /// rebuild the original combatant.
        /// </summary>
        ProtoBuf.CombaterDto[] combaterDtoArray;

        /// <summary>
        /// True while drag and pinch are off; EnableGesture acts only when it is true, so repeated
        /// enable calls do nothing until DisableGesture sets it again.
        /// </summary>
        bool isCameraFixed;

        protected QYSkillDimEffect skillDimEffect;

        private Transform transPatrol;
        /// <summary>
        /// Every child of the respawns node, keyed by its integer name; patrol NPC birth points are
        /// looked up here, not in the mirrored transRespawnArray.
        /// </summary>
        private Dictionary<Int32, Transform> transRespawn;
        /// <summary>
        /// The three fly-in path arrays are filled in InitScene from children named flyinNN_c,
        /// flyinNN_r and flyinNN_f; a slot stays null when its child is missing.
        /// </summary>
        private CameraPath[] actorPathArray;
        private CameraPath[] objectPathArray;
        private CameraPath[] cameraPathArray;
        /// <summary>
        /// Null until CreateAllPatrolNpc runs with a non-empty StrPatrolNpc; DoDestroy destroys
        /// each entry's game object.
        /// </summary>
        private List<QActorController> listPatrolNpc = null;
        /// <summary>
        /// Seat anchors for spectators, taken from the children of the watchers node; when that
        /// node is missing the array stays null and every watcher method returns early.
        /// </summary>
        private Transform[] watcherTransArray;
        /// <summary>
        /// Seat indices in use, kept in step with watcherActorDic so a seat is reused once
        /// RemoveWatcher frees it.
        /// </summary>
        private List<Int32> watcherPosList;
        /// <summary>
        /// Spectators keyed by player id; CreateWatcher rejects an id that is already present, so
        /// one player never gets two seats.
        /// </summary>
        private Dictionary<Int32, QWatcherParam> watcherActorDic;
        /// <summary>
        /// Dialog monsters keyed by monster id; a second entry with the same id replaces the first
        /// in this map.
        /// </summary>
        public Dictionary<Int32, QCombatMonsterNpcParam> DialogMonsterDic = new Dictionary<int, QCombatMonsterNpcParam>();

        private Transform respawns;
        private Transform effect;
        /// <summary>
        /// Set from PostInit or ChangeSpecialScene until PlaySpecialSceneEnd_Handler clears it;
        /// while it is true, OnCameraPathFinished hides head infos and leaves the UI, gestures and
        /// combat start to the end-of-scene handler.
        /// </summary>
        private bool isPlayingChangeSpecialScene;
        /// <summary>
        /// Decorative monster made by CreateSpecialGuardian10, kept so the next call can release it
        /// before making a new one.
        /// </summary>
        private ActorBase specialGuardian10Actor;
        /// <summary>
        /// Target marker effect; SetMainTargetId creates it lazily and reuses it from then on.
        /// </summary>
        private QFxManager.FxInfo Fx_SkillTargetSelected;

        /// <summary>
        /// Spectator record: the seated model, its floating name tag, its seat index, and a timer
        /// for its idle variations.
        /// </summary>
        class QWatcherParam
        {
            public ActorBase actorBase;
            public Transform headInfo;
            public int Pos;
            /// <summary>
            /// Both timers start at zero, so the first ChangeSitIdle call plays a variant as soon
            /// as Time.time is above zero.
            /// </summary>
            float idleTime = 0f;
            float ChangeTime = 0f;

            /// <summary>
            /// Called from CreateWatcher and then on every FixedUpdate. Once the random 20 to 40
            /// second interval has passed, it plays a one-shot sit_idle_N clip and goes back to
            /// looping sit_idle when that clip ends.
            /// </summary>
            public void ChangeSitIdle()
            {
                if (Time.time - idleTime > ChangeTime)
                {
                    idleTime = Time.time;
                    ChangeTime = UnityEngine.Random.Range(20.0f, 40.0f);
                    // Integer Random.Range excludes its upper bound, so index is 1 here and the
                    // clip requested is sit_idle_1.
                    int index = UnityEngine.Random.Range(1, 2);
                    float time = QCommon.PlayAnimation(actorBase, "sit_idle_" + index, false);
                    // A non-positive length means no clip time was reported, so the loop is
                    // started at once instead of through a timer.
                    if (time > 0f)
                    {
                        QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, (args) => {
                            QCommon.PlayAnimation(actorBase, "sit_idle", true);
                        }, null, time, false, 1);
                    }
                    else
                    {
                        QCommon.PlayAnimation(actorBase, "sit_idle", true);
                    }
                }
            }
        }

        /// <summary>
        /// Step on the battle grid used by GetMainTarget: a candidate id is pos + x - 2 * y, so x
        /// moves within a pair of slots and y moves between pairs.
        /// </summary>
        class CombatPositionOffset
        {
            public int x;
            public int y;
            public CombatPositionOffset(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [NonSerialized]
        public QFightSceneController fightSceneController;
		
        #region Property
        /// <summary>
        /// Set in PreInit and cleared in DoDestroy; any access through Instance outside that window
        /// sees null.
        /// </summary>
        private static QFightController _instance = null;
        public static QFightController Instance
        {
            get { return _instance; }
        }

        public Int32 PlayerPosition
        {
            get { return playerPosition; }
        }
        protected QYGlobalData globalData
        {
            get;
            set;
        }
        protected QFightData fightData
        {
            get;
            set;
        }
        public QSkillManager skillManager
        {
            get;
            set;
        }
        public Transform TransFX
        {
            get;
            set;
        }
        public QFightActorController[] ActorControllerArray
        {
            get;
            set;
        }
        public QBattleDragView dragView
        {
            get;
            set;
        }
        public Transform transComponent
        {
            get;
            set;
        }
        public Transform transHeadInfoRoot
        {
            get;
            set;
        }
        /// <summary>
        /// True only while the loaded SkillDimMask component exists and is enabled.
        /// </summary>
        public bool IsInSkillDimEffect
        {
            get { return skillDimEffect != null && skillDimEffect.enabled; }
        }
        #endregion

        #region QBaseController
        /// <summary>
        /// Order matters: the instance and fightData.fightController are bound before anything else
        /// asks for them. Path_First has playOnStart cleared so the path waits for SetUpCameraPath
        /// to call Play. isCameraFixed starts true so the first EnableGesture really turns dragging
        /// on.
        /// </summary>
        protected override void PreInit()
        {
            _instance = this;

            globalData = QYGlobalData.Instance;
            fightData = QFightData.Instance;
            fightData.fightController = this;

            QSceneManager.Instance.SetCurrentSceneRoot(transform);

            skillManager = QSkillManager.Create(this);
            Transform trSelf = this.transform.Find("Root");

            Transform curFight = trSelf.Find("Path_First");
            CameraPathAnimator cameraPathAnimator = curFight.GetComponent<CameraPathAnimator>();
            cameraPathAnimator.playOnStart = false;

            isCameraFixed = true;
        }

        /// <summary>
        /// NeedSwitchView must be decided before InitScene, which reads it to mirror the anchors.
        /// The special-scene flag must also be set first, because SetUpCameraPath (called from
        /// InitScene) branches on it.
        /// </summary>
        protected override void PostInit()
        {
            // Positions 6 to 11 form the second half; a player there gets the mirrored view, so
            // for example my_position 7 sets NeedSwitchView.
            if (globalData.CombatInfo.combatDto.my_position >= 6)
            {
                fightData.NeedSwitchView = true;
            }
            if (globalData.CombatInfo.joinCombatType == JoinCombatType.WATCH)
            {
                playerPosition = -1;
            }
            else
            {
                playerPosition = globalData.CombatInfo.combatDto.my_position;
            }

            BattleEffectCfg specialSceneEffect = GetSpecialSceneEffect();
            if (specialSceneEffect != null)
            {
                isPlayingChangeSpecialScene = true;
                // A special scene may name its own camera under Root; when that child exists it
                // replaces the main camera, and when it does not the main camera stays active.
                if (!string.IsNullOrEmpty(specialSceneEffect.Camera))
                {
                    Transform cameraTrans = transform.Find("Root/" + specialSceneEffect.Camera);
                    if (cameraTrans != null)
                    {
                        Camera.main.gameObject.SetActive(false);
                        cameraTrans.gameObject.SetActive(true);
                    }
                }
            }
            
            // If the mask resource or its component is missing, skillDimEffect stays null and the
            // StartSkillHL family of calls does nothing.
            GameObject fxObj = QResourceManager.LoadResource("Effect/SkillDimMask");
            if(fxObj != null)
            {
                skillDimEffect = fxObj.GetComponent<QYSkillDimEffect>();
            }

            // InitScene builds the anchor arrays CreateActor indexes into, and LoadUI sets
            // transComponent and transHeadInfoRoot that the watcher and monster name tags clone
            // from, so both must run before InitBattleScene.
            InitScene();
            LoadUI();
            InitBattleScene();

            // With a special scene, actors are revealed later by PlaySpecialSceneEnd_Handler;
            // without one, AllActorLoaded shows them now.
            if (isPlayingChangeSpecialScene)
            {
                ChangeSpecialScene(specialSceneEffect, true);
            }
            else
            {
                AllActorLoaded(null);
            }
            QEventCenter.Instance.SendEvent(QEventType.OPEN_BATTLE_COMBAT_UI, null);
        }

        /// <summary>
        /// Fog and the battle UI follow the controller's enabled state; both UI calls are guarded
        /// because uiController is only set by LoadUI.
        /// </summary>
        protected override void DoEnable()
        {
            QGfxManager.Instance.EnableFog(true);
            if (uiController != null)
            {
                uiController.gameObject.SetActive(true);
            }
        }

        protected override void DoDisable()
        {
            QGfxManager.Instance.EnableFog(false);
            if (uiController != null)
            {
                uiController.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Releases every spectator model and every combatant model back to QActorManager. It also
        /// clears the skybox that ChangeSkybox may have set, so it does not carry into the next
        /// scene.
        /// </summary>
        public override void PreDestroy()
        {
            DisableGesture();

            RenderSettings.skybox = null;
            if (watcherActorDic != null && watcherActorDic.Count > 0)
            {
                foreach(KeyValuePair<Int32, QWatcherParam> kv in watcherActorDic)
                {
                    ActorBase watcherActor = kv.Value.actorBase;
                    if (watcherActor != null)
                    {
                        QActorManager.Instance.ReleaseActor(watcherActor);
                    }
                }
            }
            // Slots left empty by missing positions are skipped; only the ActorBase is released
            // here, and the controller objects go with the scene.
            for (Int32 i = 0; i<this.ActorControllerArray.Length; i++)
            {
                if (ActorControllerArray[i] != null)
                {
                    QActorManager.Instance.ReleaseActor(ActorControllerArray[i].actorBase);
                }
            }

            QSoundManager.Instance.ClearAllSfx();
        }

        /// <summary>
        /// Runs after PreDestroy has released the actors. skillManager is nulled after Destroy, and
        /// the static instance is cleared last so the teardown steps above can still reach it.
        /// </summary>
        protected override void DoDestroy()
        {
            QUIManager.Instance.RemoveUIByName("UI_Result");

            skillManager.Destroy();
            skillManager = null;
            QFxManager.Instance.Cleanup();
            if (listPatrolNpc != null)
            {
                for (int i = 0; i < listPatrolNpc.Count; ++i)
                {
                    Destroy(listPatrolNpc[i].gameObject);
                }
            }

            QFightData.Destroy();

            _instance = null;
        }
        #endregion

        /// <summary>
        /// Builds the anchor arrays from fixed child names under Root. FX is created when missing
        /// and watchers is optional, but eudemons_pos, respawns, cameras and effect_pos must exist,
        /// because their results are used without a null check.
        /// </summary>
        protected void InitScene()
        {
            Transform trSelf = this.transform.Find("Root");

            this.TransFX = trSelf.Find("FX");
            if (this.TransFX == null)
            {
                this.TransFX = new GameObject().transform;
                this.TransFX.name = "FX";
                this.TransFX.parent = trSelf;
                this.TransFX.LocalNormalize();
            }

            // A fresh parent for patrol NPCs is made on every call, so InitScene is meant to run
            // once per controller.
            transPatrol = new GameObject().transform;
            transPatrol.name = "PatroNPC";
            transPatrol.parent = trSelf;
            
            Transform watchersTransform = trSelf.Find("watchers");
            if (watchersTransform != null)
            {
                watcherTransArray = new Transform[watchersTransform.childCount];
                for (int i = 0; i < watcherTransArray.Length; i++)
                {
                    // Watcher seats are named by bare index ("0", "1", …), unlike the zero-padded
                    // three-digit names of the other anchor groups.
                    watcherTransArray[i] = watchersTransform.FindChild(string.Empty + i);
                }
            }

            Transform eudemonsTransform = trSelf.Find("eudemons_pos");
            transEudemonArray = new Transform[eudemonsTransform.childCount];
            for (int i = 0; i < transEudemonArray.Length; i++)
            {
                // Eudemon anchors are looked up as 000, 001 and so on; a gap in the numbering
                // leaves a null entry.
                transEudemonArray[i] = eudemonsTransform.Find(string.Format("{0:D3}", i));
            }

            respawns = trSelf.Find("respawns");
            transRespawnArray = new Transform[MAX_ACTOR];
            for (int i = 0; i < MAX_ACTOR; i++)
            {
                int pos = i;
                // Mirrored mapping from scene child i to logical slot pos: 0→7, 1→6, 2→9, 3→8,
                // 4→11, 5→10, 6→1, 7→0, 8→3, 9→2, 10→5, 11→4. The halves trade places and each
                // pair swaps, so a player at logical 6 to 11 stands on the scene's near points 000
                // to 005.
                if (fightData.NeedSwitchView)
                {
                    if (i < MAX_HARF_ACTOR)
                    {
                        pos = i % 2 == 0 ? i + MAX_HARF_ACTOR + 1 : i + MAX_HARF_ACTOR - 1;
                    }
                    else
                    {
                        pos = i % 2 != 0 ? i - MAX_HARF_ACTOR - 1 : i - MAX_HARF_ACTOR + 1;
                    }
                }
                transRespawnArray[pos] = respawns.Find(string.Format("{0:D3}", i));
            }

            // A respawns child whose name is not an integer makes int.Parse throw here, so every
            // child of that node must be named by number.
            transRespawn = new Dictionary<int, Transform>(respawns.childCount);
            for (int i = 0; i < respawns.childCount; i++)
            {
                Transform point = respawns.GetChild(i);
                transRespawn[int.Parse(point.name)] = point;
            }

            Transform camerasTransform = trSelf.Find("cameras");
            sceneCameraArray = new Camera[camerasTransform.childCount];
            for (int i = 0; i < sceneCameraArray.Length; i++)
            {
                // Camera i comes from the child named Camera{i+1}, for example index 0 from
                // Camera001; a missing child throws on GetComponent.
                this.sceneCameraArray[i] = camerasTransform.Find(string.Format("Camera{0:D3}", i + 1)).GetComponent<Camera>();
            }

            // Both per-position arrays take the respawn array's length, so every position-indexed
            // array here has MAX_ACTOR entries.
            transActorArray = new Transform[transRespawnArray.Length];
            combaterDtoArray = new ProtoBuf.CombaterDto[transRespawnArray.Length];
            
            effect = trSelf.Find("effect_pos");
            transEffectArray = new Transform[effect.childCount];
            for (int i = 0; i < transEffectArray.Length; i++)
            {
                int pos = i;
                // Under the mirrored view, odd index i reads child i+1 and even index i reads
                // child i-1, so 1↔2 and 3↔4, while index 0 is never remapped.
                if(fightData.NeedSwitchView && i != 0)
                {
                    pos = i + (i % 2 == 0 ? -1 : 1);
                }
                transEffectArray[i] = this.effect.Find(string.Format("{0:D3}", pos));
            }
            
            ActorControllerArray = new QFightActorController[transRespawnArray.Length];

            // The Start Panel Animation
            Transform  StartPanel = this.transform.Find("Root/FlyIn");
            cameraPathArray = new CameraPath[MAX_ACTOR];
            actorPathArray = new CameraPath[MAX_ACTOR];
            objectPathArray = new CameraPath[MAX_ACTOR];
            if (StartPanel != null)
            {
                for (int i = 0; i<MAX_ACTOR; i++)
                {
                    Transform patrol = StartPanel.Find(String.Format("flyin{0:D2}_c", i));
                    if (patrol != null)
                    {
                        cameraPathArray[i] = patrol.GetComponent<CameraPath>();
                    }
                    Transform r_patrol = StartPanel.Find(String.Format("flyin{0:D2}_r", i));
                    if (r_patrol != null)
                    {
                        actorPathArray[i] = r_patrol.GetComponent<CameraPath>();
                    }
                    Transform skill_tween_to = StartPanel.Find(String.Format("flyin{0:D2}_f", i));
                    if (skill_tween_to != null)
                    {
                        objectPathArray[i] = skill_tween_to.GetComponent<CameraPath>();
                    }

                }
            }
            SetUpCameraPath(trSelf);
        }

        /// <summary>
        /// Points one slot at the alternate respawn child named 100 plus the id, for example 3 →
        /// "103". Only the array changes; actors already parented stay where they are, and a
        /// missing child stores null.
        /// </summary>
        public void ChangeRespawnPos(int positionId)
        {
            Transform t = this.transform.Find("Root/respawns/" + (100 + positionId));
            transRespawnArray[positionId] = t;
        }

        /// <summary>
        /// Does nothing during the first scripted combat or while the camera is already free.
        /// isCameraFixed is cleared even when the result screen blocks the drag view, so the next
        /// enable waits for a DisableGesture first.
        /// </summary>
        public void EnableGesture()
        {
            if (QFirstCombat.CombatInstance != null)
                return;
            
            if (isCameraFixed)
            {
                isCameraFixed = false;
                if (dragView && QUIManager.Instance.GetUIByName("UI_Result") == null)
                {
                    // reset camera shake state
                    if (dragView.GetComponent<QCameraShake>() != null)
                    {
                        QGfxManager.Instance.StopShakeEffect(dragView.gameObject);
                    }
                    dragView.enabled = true;
                }
            }
        }

        public void DisableGesture()
        {
            isCameraFixed = true;
            if (dragView)
            {
                dragView.enabled = false;
            }
        }

        /// <summary>
        /// Only a negative position (spectating) gets a scene camera back; for a participant, or an
        /// index outside the camera list, the result is null.
        /// </summary>
        public Camera GetCameraByIndex(Int32 index, Int32 position)
        {
            if (position < 0 && index >= 0 && index < this.sceneCameraArray.Length)
            {
                return this.sceneCameraArray[index];
            }
            return null;
        }

        public Transform GetBeastTransByPosition(Int32 position)
        {
            if(position >= 0 && position < this.transEudemonArray.Length)
            {
                return this.transEudemonArray[position];
            }
            return null;
        }

        public Transform GetActorTransByPosition(Int32 position)
        {
            if (position >= 0 && position < this.transActorArray.Length)
            {
                return this.transActorArray[position];
            }
            return null;
        }

        /// <summary>
        /// Bounds are checked against transActorArray, which has the same length as
        /// ActorControllerArray, so ids outside 0 to 11 return null instead of throwing.
        /// </summary>
        public QFightActorController GetActorControllerByPosition(Int32 position)
        {
            if (position >= 0 && position < this.transActorArray.Length)
            {
                return this.ActorControllerArray[position];
            }
            return null;
        }

        /// <summary>
        /// pivot is 12 / 2 = 6. On the first half, index 1 gives effect anchor 1 and index -1 gives
        /// anchor 2; on the second half the two swap, and any other index gives anchor 0. For
        /// example, self 8 with index 1 gets anchor 2.
        /// </summary>
        public Transform GetEffectCamera(int selfPosition, int index)
        {
            int pivot = this.transRespawnArray.Length / 2;
            if(selfPosition < pivot)
            {
                Transform trans = index == 1 ? this.transEffectArray[1] : index == -1 ? this.transEffectArray[2] : this.transEffectArray[0];
                
                return trans;
            }
            else
            {
                Transform trans = index == 1 ? this.transEffectArray[2] : index == -1 ? this.transEffectArray[1] : this.transEffectArray[0];
                return trans;
            }
        }

        /// <summary>
        /// No bounds check: callers must pass 0 to 11, and ShowActorFx passes the configured pos
        /// straight through.
        /// </summary>
        public Transform GetRespawnTrans(int position)
        {
            return this.transRespawnArray[position];
        }

        #region QFightController Event Process
        /// <summary>
        /// Every event registered here has a matching entry in UnregisterEvent; the two lists must
        /// change together, or a handler stays hooked to a destroyed controller.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter eventCenter = QEventCenter.Instance;
            eventCenter.RegisterEvent(QEventType.START_SKILL, new QEventCenter.Event_Handler(StartSkill_Handler));
            eventCenter.RegisterEvent(QEventType.EVENT_FIGHT_SELECT_SKILL, new QEventCenter.Event_Handler(SelectSkill_Handler));
            eventCenter.RegisterEvent(QEventType.EVENT_FIGHT_CREATE_SUMMON_MONSTER, new QEventCenter.Event_Handler(CreateSummonMonster_Handler));
            eventCenter.RegisterEvent(QEventType.EVENT_FIGHT_DESTROY_SUMMON_MONSTER, new QEventCenter.Event_Handler(DestroySummonMonster_Handler));
            eventCenter.RegisterEvent(QEventType.START_NEXT_WAVE_COMBAT, new QEventCenter.Event_Handler(StartNextWaveCombat_Handler));
            eventCenter.RegisterEvent(QEventType.DISABLE_GESTURE, new QEventCenter.Event_Handler(DisableGesture_Handler));
            eventCenter.RegisterEvent(QEventType.EVENT_FIGHT_SYNC_COMBAT_STATE, new QEventCenter.Event_Handler(SyncCombatState_Handler));
            eventCenter.RegisterEvent(QEventType.EVENT_FIGHT_SYNC_COMBATER_PASSIVE_SKILL, new QEventCenter.Event_Handler(SyncCombaterPassiveSkill_Handler));
            eventCenter.RegisterEvent(QEventType.EVENT_FIGHT_WATCHER_ENTER_OR_EXIT, new QEventCenter.Event_Handler(WatcherEnterOrExit_Handler));
            eventCenter.RegisterEvent(QEventType.BATTLE_OVER, new QEventCenter.Event_Handler(OnBattleOver_Handler));
            eventCenter.RegisterEvent(QEventType.EVENT_FIRST_COMBAT_CREATE_DIALOG, new QEventCenter.Event_Handler(FirstCombatCreateDialog_Handler));
            eventCenter.RegisterEvent(QEventType.TEST_COMBAT_ON_FINISHED, new QEventCenter.Event_Handler(FirstCombatEnd_Handler));
            eventCenter.RegisterEvent(QEventType.EVENT_FIRST_COMBAT_SELECT_TARGET, new QEventCenter.Event_Handler(FirstCombatSelectTarget_Handler));
            eventCenter.RegisterEvent(QEventType.EVENT_SHOW_BIG_EXPRESSION, new QEventCenter.Event_Handler(ShowBigExpression_Handler));
            eventCenter.RegisterEvent(QEventType.BATTLE_SPECIAL_SCENE_END, new QEventCenter.Event_Handler(PlaySpecialSceneEnd_Handler));
            eventCenter.RegisterEvent(QEventType.EVENT_FIGHT_ADD_BUFF_EMO_OR_DIALOG, new QEventCenter.Event_Handler(AddBuffEmoOrDialog_Handler));

        }

        protected override void UnregisterEvent()
        {
            QEventCenter eventCenter = QEventCenter.Instance;
            eventCenter.UnregisterEvent(QEventType.START_SKILL, new QEventCenter.Event_Handler(StartSkill_Handler));
            eventCenter.UnregisterEvent(QEventType.EVENT_FIGHT_SELECT_SKILL, new QEventCenter.Event_Handler(SelectSkill_Handler));
            eventCenter.UnregisterEvent(QEventType.EVENT_FIGHT_CREATE_SUMMON_MONSTER, new QEventCenter.Event_Handler(CreateSummonMonster_Handler));
            eventCenter.UnregisterEvent(QEventType.EVENT_FIGHT_DESTROY_SUMMON_MONSTER, new QEventCenter.Event_Handler(DestroySummonMonster_Handler));
            eventCenter.UnregisterEvent(QEventType.START_NEXT_WAVE_COMBAT, new QEventCenter.Event_Handler(StartNextWaveCombat_Handler));
            eventCenter.UnregisterEvent(QEventType.DISABLE_GESTURE, new QEventCenter.Event_Handler(DisableGesture_Handler));
            eventCenter.UnregisterEvent(QEventType.EVENT_FIGHT_SYNC_COMBAT_STATE, new QEventCenter.Event_Handler(SyncCombatState_Handler));
            eventCenter.UnregisterEvent(QEventType.EVENT_FIGHT_SYNC_COMBATER_PASSIVE_SKILL, new QEventCenter.Event_Handler(SyncCombaterPassiveSkill_Handler));
            eventCenter.UnregisterEvent(QEventType.EVENT_FIGHT_WATCHER_ENTER_OR_EXIT, new QEventCenter.Event_Handler(WatcherEnterOrExit_Handler));
            eventCenter.UnregisterEvent(QEventType.BATTLE_OVER, new QEventCenter.Event_Handler(OnBattleOver_Handler));
            eventCenter.UnregisterEvent(QEventType.EVENT_FIRST_COMBAT_CREATE_DIALOG, new QEventCenter.Event_Handler(FirstCombatCreateDialog_Handler));
            eventCenter.UnregisterEvent(QEventType.TEST_COMBAT_ON_FINISHED, new QEventCenter.Event_Handler(FirstCombatEnd_Handler));
            eventCenter.UnregisterEvent(QEventType.EVENT_FIRST_COMBAT_SELECT_TARGET, new QEventCenter.Event_Handler(FirstCombatSelectTarget_Handler));
            eventCenter.UnregisterEvent(QEventType.EVENT_SHOW_BIG_EXPRESSION, new QEventCenter.Event_Handler(ShowBigExpression_Handler));
            eventCenter.UnregisterEvent(QEventType.BATTLE_SPECIAL_SCENE_END, new QEventCenter.Event_Handler(PlaySpecialSceneEnd_Handler));
            eventCenter.UnregisterEvent(QEventType.EVENT_FIGHT_ADD_BUFF_EMO_OR_DIALOG, new QEventCenter.Event_Handler(AddBuffEmoOrDialog_Handler));

        }

        /// <summary>
        /// Applies a round snapshot. Actors missing from the list have their displayed values set
        /// from the real ones and their real HP and energy zeroed. Listed actors first copy the
        /// previous real HP into DisHp, so the display trails by one round, and then take the new
        /// values before skillManager starts the round.
        /// </summary>
        private void StartSkill_Handler(System.Object param)
        {
            QStartRoundData currentRoundData = (QStartRoundData)param;
            List<Int32> posList = new List<Int32>();
            for (int i = 0; i < currentRoundData.combaterInfoList.Count; i++)
            {
                posList.Add(currentRoundData.combaterInfoList[i].position);
            }


            for (Int32 i = 0; i < this.ActorControllerArray.Length; i++)
            {
                QFightActorController c = ActorControllerArray[i];
                if (c != null && !posList.Contains(c.PositionId))
                {
                    // Only positive HP is copied, so an actor absent from the round keeps its last
                    // displayed HP instead of showing zero.
                    if (c.RealHp > 0)
                    {
                        c.DisHp = c.RealHp;
                    }
                    c.Energy = c.RealEnergy;
                    c.RealHp = 0;
                    c.RealEnergy = 0;
                }
            }
            for (Int32 i = 0; i < currentRoundData.combaterInfoList.Count; i++)
            {
                ProtoBuf.CombaterInfo ci = currentRoundData.combaterInfoList[i];
                // ci.position indexes the array directly; it has to be 0 to 11, and an empty slot
                // is skipped.
                QFightActorController controller = ActorControllerArray[ci.position];
                if (controller != null)
                {
                    controller.RealDistance = ci.progress;
                    // Displayed distance only moves forward unless the server resets it: with
                    // Distance 0.7, progress 0.5 keeps 0.7, progress 0.9 raises it to 0.9, and
                    // progress 0 sets it to 0.
                    if (controller.Distance < ci.progress || ci.progress == 0)
                    {
                        controller.Distance = ci.progress;
                    }
                    controller.DisHp = controller.RealHp;
                    // For the leading actor, displayed energy is left alone here; for every other
                    // actor it takes the previous real energy.
                    if (!controller.IsLeadingActor)
                    {
                        controller.Energy = controller.RealEnergy;
                    }
                    controller.RealHp = controller.GetRealHp(ci.hp);
                    controller.RealEnergy = ci.energy;
                }
            }
            skillManager.StartRound(currentRoundData);
            QEventCenter.Instance.SendEvent(QEventType.COMBAT_PLAY_HP_CHANGED_SFX, null);
        }

        /// <summary>
        /// A null list leaves its half untouched, which is how ChangeGuestCombaters keeps the host
        /// DTOs while replacing the guests. Only host positions get the floor effect, parented
        /// under their respawn anchor.
        /// </summary>
        private void InitDtoActors(List<ProtoBuf.CombaterDto> listHost, List<ProtoBuf.CombaterDto> listGuest)
        {
            if (listHost != null)
            {
                for (Int32 i = 0; i < MAX_HARF_ACTOR; i++)
                {
                    combaterDtoArray[i] = null;
                }
                for (Int32 i = 0; i < listHost.Count; i++)
                {
                    // position_id indexes the array directly, so a DTO outside 0 to 11 throws; a
                    // later DTO with the same id replaces an earlier one.
                    combaterDtoArray[listHost[i].position_id] = listHost[i];
                    // 加载位置底效果
                    Transform actorParent = GetRespawnTrans(listHost[i].position_id);
                    QFxManager.FxInfo fi = QFxManager.Instance.CreateFx("2_zhandoujiaodi02", QFxType.Scene, true);
                    if (fi != null && fi.fxObject != null)
                    {
                        fi.fxObject.transform.parent = actorParent;
                        fi.fxObject.transform.LocalNormalize();
                    }
                }
            }
            if (listGuest != null)
            {
                for (Int32 i = MAX_HARF_ACTOR; i < MAX_ACTOR; i++)
                {
                    combaterDtoArray[i] = null;
                }
                for (Int32 i = 0; i < listGuest.Count; i++)
                {
                    combaterDtoArray[listGuest[i].position_id] = listGuest[i];
                }
            }
        }

        /// <summary>
        /// Fills the DTO table, then builds both teams, the decorative monster, patrol NPCs,
        /// watchers and dialog monsters in that order, and finally announces the beast for the
        /// player's own side.
        /// </summary>
        private void InitBattleScene()
        {
            CombatDto combatInfo = globalData.CombatInfo.combatDto;
            List<CombaterDto> host_list = combatInfo.host_team.combater;
            List<CombaterDto> guest_list = combatInfo.guest_team.combater;
            this.InitDtoActors(host_list, guest_list);

            for (Int32 i = 0; i<host_list.Count; i++)
            {
                QFightActorController fa = this.CreateActor(host_list[i]);
                // CreateActor hides each model; during a special scene the host models are shown
                // right away, while guests wait for AllActorLoaded.
                if (isPlayingChangeSpecialScene && fa != null && fa.actorBase != null)
                {
                    fa.actorBase.Instance.SetActive(true);
                }
            }
            for (Int32 i = 0; i < guest_list.Count; i++)
            {
                this.CreateActor(guest_list[i]);
            }
            //卡莉
            CreateSpecialGuardian10();
            // init patrolNpc
            CreateAllPatrolNpc();
            //创建围观者
            InitWachter();
            InitDialogMonster();
            Int32 beast = 0;
            Int32 percent = 0;
            // In the mirrored view the player belongs to the guest team, so the guest beast and
            // its starting anger are the player's own.
            if (fightData.NeedSwitchView)
            {
                beast = combatInfo.guest_beast_id;
                percent = combatInfo.init_guest_anger;
            }
            else
            {
                beast = combatInfo.host_beast_id;
                percent = combatInfo.init_host_anger;
            }
            // The spawn event is sent even when beast is 0; the anger update follows only for a
            // real beast id.
            QEventCenter.Instance.SendEvent(QEventType.BATTLE_COMBAT_SPAWN_BEAST, beast);
            if (beast > 0)
            {
                QEventCenter.Instance.SendEvent(QEventType.UI_BATTLE_BEAST_POWER_CHANGED, percent);
            }
        }

        /// <summary>
        /// 初始化观战者
        /// </summary>
        private void InitWachter()
        {
            // Without seat anchors no spectators can be placed, so this returns before reading the
            // watcher list.
            if (watcherTransArray == null)
                return;

            // In watching mode the local player is seated first, from their own profession, name
            // and equipped clothes and weapon; an empty slot gives config id 0. The server list
            // comes after, and CreateWatcher skips a repeated player id, so the local player is
            // never seated twice.
            if(QFightData.Instance.IsWatchingMode())
            {
                EquipmentDto clothes = QYEquipmentData.Instance.GetEquippedEquipmentByType(QEquipmentType.YIFU);
                EquipmentDto weapon = QYEquipmentData.Instance.GetEquippedEquipmentByType(QEquipmentType.WUQI);
                WatcherDto watcher = new WatcherDto()
                {
                    player_id = QYPlayerInfoData.Instance.PlayerId,
                    profession_id = QYPlayerInfoData.Instance.PlayerInfo.public_info.profession,
                    name = QYPlayerInfoData.Instance.PlayerInfo.public_info.name,
                    weapon_cfg_id = weapon != null ? weapon.config_id : 0,
                    clothes_cfg_id = clothes != null ? clothes.config_id : 0
                };
                CreateWatcher(watcher);
            }


            List<WatcherDto> listWatcher = globalData.CombatInfo.combatDto.watchers;
            for (int i = 0; i < listWatcher.Count; i++)
            {
                CreateWatcher(listWatcher[i]);
            }
        }

        /// <summary>
        /// Seats a spectator. The local player always takes seat 0; anyone else takes the highest
        /// free seat. For example, with five seats and {0, 4} taken, the next player gets 3. The
        /// call does nothing when every seat is taken or the player id is already seated.
        /// </summary>
        private void CreateWatcher(WatcherDto watcher)
        {
            if (watcherTransArray == null)
                return;

            if (watcherPosList == null)
            {
                watcherPosList = new List<int>();
            }
            if (watcherActorDic == null)
            {
                watcherActorDic = new Dictionary<int, QWatcherParam>();
            }
            if (watcherPosList.Count >= watcherTransArray.Length || watcherActorDic.ContainsKey(watcher.player_id))
                return;

            int watchPos = 0;
            if (!QYPlayerInfoData.Instance.IsSelf(watcher.player_id))
            {
                for (int i = watcherTransArray.Length -1; i >= 0; i--)
                {
                    if (!watcherPosList.Contains(i))
                    {
                        watchPos = i;
                        break;
                    }
                }
            }
            watcherPosList.Add(watchPos);
            ActorBase watcherActor = null;
            // The local player is built by CreateOwnHero, which takes no profession or equipment
            // arguments, while others are built from the ids in the DTO.
            if (QYPlayerInfoData.Instance.IsSelf(watcher.player_id))
            {
                watcherActor = QActorManager.Instance.CreateOwnHero((int)QAnimationCullingType.N02, true, true);
            }
            else
            {
                watcherActor = QActorManager.Instance.CreateHero(watcher.profession_id, watcher.clothes_cfg_id, watcher.weapon_cfg_id, (int)QAnimationCullingType.N02, true);
            }
            Transform watchTrans = watcherActor.Instance.transform;
            watchTrans.parent = watcherTransArray[watchPos];
            watchTrans.LocalNormalize();

            QWatcherParam watcherParam = new QWatcherParam();
            watcherParam.actorBase = watcherActor;
            watcherParam.Pos = watchPos;
            // The first idle variant starts here, and FixedUpdate keeps calling ChangeSitIdle
            // afterwards.
            watcherParam.ChangeSitIdle();

            AddWatcherHeadInfo(watcher, watcherParam);
            watcherActorDic.Add(watcher.player_id, watcherParam);
        }

        /// <summary>
        /// Undoes CreateWatcher: releases the model, destroys the name tag and frees the seat
        /// index. An unknown player id does nothing.
        /// </summary>
        private void RemoveWatcher(int player_id)
        {
            if (watcherActorDic != null && watcherActorDic.ContainsKey(player_id))
            {
                QActorManager.Instance.ReleaseActor(watcherActorDic[player_id].actorBase);
                Destroy(watcherActorDic[player_id].headInfo.gameObject);
                watcherPosList.Remove(watcherActorDic[player_id].Pos);
                watcherActorDic.Remove(player_id);
            }
        }

        /// <summary>
        /// Clones the WatcherHeadInfo template from the hidden component panel into the head-info
        /// root and sets it to follow the model's Root bone. The offset lifts the tag along z by
        /// Height plus HeightOffset. This needs LoadUI to have run first.
        /// </summary>
        private void AddWatcherHeadInfo(WatcherDto watcher_dto, QWatcherParam watcher_param)
        {
            Transform t = this.transComponent.Find("WatcherHeadInfo");
            Camera camera = this.transHeadInfoRoot.parent.Find("Camera").GetComponent<Camera>();
            Transform ot = NGUITools.AddChild(transHeadInfoRoot.gameObject, t.gameObject).transform;
            ot.name = "WatcherHeadInfo_" + watcher_param.Pos;

            UILabel name = ot.Find("Name").GetComponent<UILabel>();
            name.text = watcher_dto.name;

            float heightOffset = watcher_param.actorBase.AnimConfig.HeightOffset;

            UIFollowTarget uft = ot.GetComponent<UIFollowTarget>();
            uft.target = watcher_param.actorBase.Instance.transform.Find(watcher_param.actorBase.AnimConfig.GetBonePath("Root"));
            uft.uiCamera = camera;
            uft.offset = new Vector3(0f, 0f, watcher_param.actorBase.AnimConfig.Height + heightOffset);

            watcher_param.headInfo = ot;
        }

        /// <summary>
        /// Creates one patrol NPC per id in StrPatrolNpc and places it at the respawn child whose
        /// number equals the config's Born value. A missing config, model or Animation component
        /// returns from the method, so the ids after it are skipped as well.
        /// </summary>
        private void CreateAllPatrolNpc()
        {
            if (string.IsNullOrEmpty(StrPatrolNpc))
                return;

            listPatrolNpc = new List<QActorController>();
            string[] arrstr = StrPatrolNpc.Split(',');
            for (int i = 0; i < arrstr.Length; i++)
            {
                // int.Parse throws on a non-numeric entry, so the string must hold plain integers
                // separated by commas only.
                int id = int.Parse(arrstr[i]);
                PatrolNpcCfg patrolnpcCfg = CfgManager.GetConfigById<PatrolNpcCfg>(id);
                if (patrolnpcCfg == null)
                    return;

                //加载模型
                int npcID = patrolnpcCfg.Npcid;
                NpcCfg npcCfg = CfgManager.GetConfigById<NpcCfg>(npcID);
                if (npcCfg == null)
                    return;
                AnimationCfg animCfg = CfgManager.GetConfigById<AnimationCfg>((int)npcCfg.Model);
                if (animCfg == null)
                    return;

                ActorBase npcActor = QActorManager.Instance.CreateNpc(npcCfg, animCfg, false);
                if (npcActor == null)
                    return;

                npcActor.Instance.SetActive(true);
                npcActor.Instance.transform.localPosition = new Vector3(0, 0, 0);

                Animation anim = npcActor.Instance.GetComponent<Animation>();
                if (anim == null)
                    return;

                anim.enabled = true;

                // 名字
                string name = QLanguage.GetLang(LangConfig.NPC_NAME, npcCfg.Id);

                QPatrolNpcController npc = QPatrolNpcController.Create(id, QActorType.PATROLNPC, patrolnpcCfg, animCfg, name);

                Transform tf = npc.transform;
                tf.parent = transPatrol;
                // The model is put under the controller's transform, and the controller is put
                // under the PatroNPC node, so moving the controller carries the model with it.
                npcActor.Instance.transform.parent = tf;
                npc.actorBase = npcActor;

                npc.gameObject.tag = GameConfig.TAG_PatrolNpc;

                // An unknown Born key leaves the NPC at its default position instead of failing.
                if (transRespawn.ContainsKey(patrolnpcCfg.Born))
                {
                    Transform pos = transRespawn[patrolnpcCfg.Born];
                    SetPosition(tf, pos);
                }

                npc.InitActor(transHeadInfoRoot, null, QActorHeadInfo.ActorState.None,true);
                npc.SetPatrolNpcId(transRespawn);
                listPatrolNpc.Add(npc);
                npc.SetHeadInfoActive(true);
            }
        }

        /// <summary>
        /// Copies both world position and rotation from the anchor; a null anchor leaves the actor
        /// where it is.
        /// </summary>
        private void SetPosition(Transform transActor, Transform transPos)
        {
            if (transPos != null)
            {
                transActor.position = transPos.position;
                transActor.rotation = transPos.rotation;
            }
        }

        /// <summary>
        /// Swaps in the next wave's guests. From wave 2 on, it either replays the combat's special
        /// scene or, when there is none, reveals the actors after 0.5 s and plays a refresh effect
        /// on each new guest's anchor for 2 s. Wave 1 only gets the swap.
        /// </summary>
        private void StartNextWaveCombat_Handler(System.Object param)
        {
            // change data
            CombatTeamDto data = (CombatTeamDto)param;
            ChangeGuestCombaters(data.combater);

            if (fightData.WaveIndex > 1)
            {
                QCombatInfo combatInfo = globalData.CombatInfo;
                if (combatInfo != null && combatInfo.combatCfg != null && combatInfo.combatCfg.Effect > 0)
                {
                    BattleEffectCfg cfg = CfgManager.GetConfigById<BattleEffectCfg>((int)combatInfo.combatCfg.Effect);
                    if (cfg != null)
                    {
                        ChangeSpecialScene(cfg);
                    }
                }
                else
                {
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, AllActorLoaded, null, Battle_Start_Camera_Time_Saved);
                    // 播放刷新怪物动画
                    for (int i = MAX_HARF_ACTOR; i < MAX_ACTOR; i++)
                    {
                        if (this.combaterDtoArray[i] != null && this.ActorControllerArray[i] != null)
                        {

                            // effect
                            string fxName = "6_shuaxin_fx";
                            // The refresh effect defaults to 6_shuaxin_fx; a non-empty
                            // RefreshEffect in the actor's animation config overrides it.
                            if (this.ActorControllerArray[i].AnimConfig != null && !string.IsNullOrEmpty(this.ActorControllerArray[i].AnimConfig.RefreshEffect))
                            {
                                fxName = this.ActorControllerArray[i].AnimConfig.RefreshEffect;
                            }
                            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx(fxName, QFxType.Common);

                            if (fxInfo != null && fxInfo.fxObject != null)
                            {
                                fxInfo.fxObject.transform.position = this.transRespawnArray[i].position;
                                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DestroyGameObject, fxInfo.fxObject, 2f);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Destroys every guest controller in slots 6 to 11 and builds the new list in their place.
        /// DestroyImmediate frees each slot before the rebuild, and the boss bar is hidden first so
        /// any boss in the new wave can show it again through CreateActor.
        /// </summary>
        private void ChangeGuestCombaters(List<CombaterDto> guest_list)
        {
            //destory all guest actors
            for (Int32 i = MAX_HARF_ACTOR; i < MAX_ACTOR; i++)
            {
                if (this.ActorControllerArray[i] != null)
                {
                    this.ActorControllerArray[i].HeadInfo.Destroy();
                    UnityEngine.Object.DestroyImmediate(this.ActorControllerArray[i].gameObject);
                    this.ActorControllerArray[i] = null;
                }
            }
            Dictionary<String, object> noBossParam = new Dictionary<string, object> { { "is_boss", false } };
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_DISPLAY_BOSS_HP, noBossParam);

            // create new guest actors
            InitDtoActors(null, guest_list);
            // New guests are shown at once instead of waiting for AllActorLoaded; the loop assumes
            // CreateActor succeeds for each DTO.
            for (Int32 i = 0; i < guest_list.Count; i++)
            {
                QFightActorController fa = this.CreateActor(guest_list[i]);
                fa.gameObject.SetActive(true);
            }

            // 卡莉
            CreateSpecialGuardian10();
        }

        /// <summary>
        /// Returns the combat's battle-effect config, or null when the combat has no effect id or
        /// that id has no config.
        /// </summary>
        public BattleEffectCfg GetSpecialSceneEffect()
        {
            QCombatInfo combatInfo = globalData.CombatInfo;
            if (combatInfo != null && combatInfo.combatCfg != null && combatInfo.combatCfg.Effect > 0)
            {
                BattleEffectCfg cfg = CfgManager.GetConfigById<BattleEffectCfg>((int)combatInfo.combatCfg.Effect);
                if (cfg != null)
                {
                    return cfg;
                }
            }
            return null;
        }

        /// <summary>
        /// Schedules the whole special scene through timers on their configured delays: skybox
        /// swap, scene removal, scene and actor effects, actor actions, camera shakes, camera paths
        /// with a restore, and the end event. The BGM starts at once. Actors that take part in an
        /// action are hidden until their action fires.
        /// </summary>
        private void ChangeSpecialScene(BattleEffectCfg battleEffectCfg, bool showUI = false)
        {
            isPlayingChangeSpecialScene = true;

            // 1. change skybox
            if (!string.IsNullOrEmpty(battleEffectCfg.Skybox))
            {
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, ChangeSkybox, battleEffectCfg.Skybox, battleEffectCfg.SkyboxDelay);
            }
            // A hidden time of 0.01 s or less means the scene geometry is never removed.
            if (battleEffectCfg.SceneHiddenTime > 0.01f)
            {
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DestroyScene, null, battleEffectCfg.SceneHiddenTime);
            }

            // 2. fx
            if (battleEffectCfg.listSceneEffect != null)
            {
                for (int i = 0; i < battleEffectCfg.listSceneEffect.Length; i++)
                {
                    EffectStruct es = battleEffectCfg.listSceneEffect[i];
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, ShowFx, es, es.delay);
                }
            }
            if (battleEffectCfg.listActorEffect != null)
            {
                for (int i = 0; i < battleEffectCfg.listActorEffect.Length; i++)
                {
                    EffectStruct es = battleEffectCfg.listActorEffect[i];
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, ShowActorFx, es, es.delay);
                }
            }

            // 3. action
            if (battleEffectCfg.listActorAction != null)
            {
                for (int i = 0; i < battleEffectCfg.listActorAction.Length; i++)
                {
                    ActorActionStruct act = battleEffectCfg.listActorAction[i];
                    QActorController actor = GetActorControllerByPosition(act.pos);
                    if (actor != null)
                    {
                        actor.gameObject.SetActive(false);
                    }
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, PlayActorAction, act, act.delay);
                }
            }

            // 4. camera
            if (battleEffectCfg.listCameraShake != null)
            {
                for (int i = 0; i < battleEffectCfg.listCameraShake.Length; i++)
                {
                    ShakeEffectCfg shakeEffectCfg = battleEffectCfg.listCameraShake[i].ShakeEffectCfg;
                    // Only the first three _Shake values are used, as x, y and z; Type 0 shakes
                    // position, Type 1 shakes rotation, and any other value falls back to
                    // position.
                    Vector3 shake = new Vector3(shakeEffectCfg._Shake[0], shakeEffectCfg._Shake[1], shakeEffectCfg._Shake[2]);
                    QCameraShake.ShakeType shakeType = QCameraShake.ShakeType.Position;
                    if (shakeEffectCfg.Type == 0)
                    {
                        shakeType = QCameraShake.ShakeType.Position;
                    }
                    else if (shakeEffectCfg.Type == 1)
                    {
                        shakeType = QCameraShake.ShakeType.Rotation;
                    }

                    DisableGesture();
                    QGfxManager.Instance.ShakeEffect(Camera.main.gameObject, shakeType, "skill", shakeEffectCfg.Time,
                        battleEffectCfg.listCameraShake[i].DelayTime, shake, 0.05f);
                    
                }
            }

            // path camera
            if (battleEffectCfg.listCameraPath != null)
            {
                DisableGesture();
                Camera cam = Camera.main;
                // TransformData carries more than a transform: localScale.x holds the current
                // field of view and localScale.y holds the restore duration, which CameraRestore
                // reads back.
                TransformData rawData = new TransformData()
                {
                    position = cam.transform.position,
                    rotation = cam.transform.eulerAngles,
                    localScale = new Vector3(cam.fieldOfView, battleEffectCfg.CameraRestoreTime, 0f)
                };
                for (int i = 0; i < battleEffectCfg.listCameraPath.Length; i++)
                {
                    CameraPathStruct cameraPathStruct = battleEffectCfg.listCameraPath[i];
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, PlayPathAnimator, cameraPathStruct, cameraPathStruct.delay);
                }
                // Without a positive restore delay, the camera stays wherever the last path leaves
                // it.
                if (battleEffectCfg.CameraRestoreDelay > 0f)
                {
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, CameraRestore, rawData, battleEffectCfg.CameraRestoreDelay);
                }

                // UI 显示
                float uiShowInterval = battleEffectCfg.CameraRestoreDelay + battleEffectCfg.CameraRestoreTime;
                // Only this branch schedules BATTLE_SPECIAL_SCENE_END, and that event is what
                // clears isPlayingChangeSpecialScene and reveals the actors.
                QEventCenter.Instance.SendTimerEvent(QEventType.BATTLE_SPECIAL_SCENE_END, showUI,
                    (uiShowInterval > 1f ? uiShowInterval : 1f), false);
            }

            // 5. bgm
            QSoundManager.Instance.PlayBgm("name", battleEffectCfg.Id);
        }

        /// <summary>
        /// Ends a special scene. showUI is true only when the scene was started from PostInit; wave
        /// transitions pass false and rely on AllActorLoaded's later-wave branch to request the
        /// combat start.
        /// </summary>
        private void PlaySpecialSceneEnd_Handler(object param)
        {
            isPlayingChangeSpecialScene = false;
            bool showUI = (bool)param;
            if (showUI)
            {
                QEventCenter.Instance.SendEvent(QEventType.SHOW_BATTLE_UI);
                if (!QFightConfig.IsInSkillEditor)
                {
                    // A player who joins while moving gets 1.5 s before the start request instead
                    // of 0.5 s.
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.GAME_START_COMBAT, DoStartCombat, true, (globalData.CombatInfo.joinCombatType == JoinCombatType.IsMoving ? 1.5f : 0.5f));
                }
            }
            EnableGesture();
            AllActorLoaded(null);
        }

        /// <summary>
        /// Loads Resources/Model/&lt;name&gt; as a material; a missing or non-material asset sets
        /// the skybox to null.
        /// </summary>
        private void ChangeSkybox(object param)
        {
            string cfg = (string)param;
            RenderSettings.skybox = Resources.Load("Model/" + cfg, typeof(Material)) as Material;
        }

        /// <summary>
        /// The object is deactivated first because Destroy only takes effect at the end of the
        /// frame; this hides the scene at once. Without a Scene child, this throws.
        /// </summary>
        private void DestroyScene(object param)
        {
            Transform sceneTrans = transform.Find("Scene");
            sceneTrans.gameObject.SetActive(false);
            Destroy(sceneTrans.gameObject);
        }

        /// <summary>
        /// Out-of-range or wrong-typed payloads are ignored; offset and rotation must each hold at
        /// least three values.
        /// </summary>
        private void ShowFx(object param)
        {
            EffectStruct fx = param as EffectStruct;
            if (fx != null && fx.pos >= 0 && fx.pos < transEffectArray.Length)
            {
                Transform t = transEffectArray[fx.pos];
                QFxManager.Instance.CreateFx(fx.fxName, QFxType.Common, t, new Vector3(fx.offset[0], fx.offset[1], fx.offset[2]),
                    Quaternion.Euler(fx.rotation[0], fx.rotation[1], fx.rotation[2]), false, 0f);
            }
        }

        /// <summary>
        /// Effects are anchored on the actor's respawn point rather than the actor, so they stay
        /// put if the model moves.
        /// </summary>
        private void ShowActorFx(object param)
        {
            EffectStruct fx = param as EffectStruct;
            if (fx == null)
                return;
            Transform t = GetRespawnTrans(fx.pos);
            if (t != null)
            {
                QFxManager.Instance.CreateFx(fx.fxName, QFxType.Common, t, new Vector3(fx.offset[0], fx.offset[1], fx.offset[2]),
                    Quaternion.Euler(fx.rotation[0], fx.rotation[1], fx.rotation[2]), false, 0f);
            }
        }

        /// <summary>
        /// The path name is resolved under Root each time; a missing child throws before the null
        /// check on the animator.
        /// </summary>
        private void PlayPathAnimator(object param)
        {
            CameraPathStruct pathStruct = param as CameraPathStruct;
            if (pathStruct == null)
                return;
            CameraPathAnimator cameraAni = transform.Find("Root/" + pathStruct.pathName)
                .GetComponent<CameraPathAnimator>();
            if (cameraAni != null)
            {
                cameraAni.Play();
            }
        }

        /// <summary>
        /// Moves and rotates the main camera back to the saved pose over the saved duration,
        /// linearly. The field of view is tweened only when it differs from the saved value by more
        /// than 0.05.
        /// </summary>
        private void CameraRestore(object param)
        {
            TransformData rawData = param as TransformData;
            if (rawData == null)
                return;
            Hashtable moveHash = iTween.Hash("position", rawData.position, "easeType", iTween.EaseType.linear, "time", rawData.localScale.y);
            Hashtable rotateHash = iTween.Hash("rotation", rawData.rotation, "easeType", iTween.EaseType.linear, "time", rawData.localScale.y);
            Camera cam = Camera.main;
            iTween.MoveTo(cam.gameObject, moveHash);
            iTween.RotateTo(cam.gameObject, rotateHash);

            if (Mathf.Abs(cam.fieldOfView - rawData.localScale.x) > 0.05f)
            {
                Hashtable ht = iTween.Hash("from", cam.fieldOfView, "to", rawData.localScale.x, "time", rawData.localScale.y,
                    "easeType", iTween.EaseType.linear, "onupdate", (System.Action<System.Object>)(newValue => { Camera.main.fieldOfView = (float)newValue; }));
                iTween.ValueTo(cam.gameObject, ht);
            }
        }

        /// <summary>
        /// Shows the actor hidden by ChangeSpecialScene, plays the named action once, and returns
        /// it to Fight_Idle after the length the action reports.
        /// </summary>
        private void PlayActorAction(object param)
        {
            ActorActionStruct act = param as ActorActionStruct;
            if (act == null)
                return;
            QActorController actor = GetActorControllerByPosition(act.pos);
            if (actor != null)
            {
                actor.gameObject.SetActive(true);
                float interval = actor.PlayAction(act.actionName, false);
                QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, (System.Object target) => 
                {
                    QActorController actCtrl = (QActorController)target;
                    if (actCtrl != null)
                    {
                        actCtrl.EnterState(FSMState.Fight_Idle, false);
                    }
                }, actor, interval, false, 1);
            }
        }

        /// <summary>
        /// Applies only to map-guardian combats whose id appears in the first misc config's
        /// ClientPara1 list. It places the configured monster at slot 9. Then it seals every
        /// controller whose ConfigId is in the second misc config's Para1 list: each is flagged and
        /// set to the ice_idle loop, which AllActorLoaded also keeps for sealed actors.
        /// </summary>
        private void CreateSpecialGuardian10()
        {
            if (globalData.CombatInfo.combatType == CombatType.COMBAT_MAP_GUARDIAN)
            {
                MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(680003);
                bool is_effect_combat = false;
                string[] arr = miscCfg.ClientPara1.Split(';');
                if (arr.Length > 0)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        // int.Parse throws on a non-numeric entry, so the list must hold plain
                        // integers separated by semicolons.
                        if (int.Parse(arr[i]) == globalData.CombatInfo.combatCfg.Id)
                        {
                            is_effect_combat = true;
                            break;
                        }
                    }
                }

                if (is_effect_combat)
                {
                    // 1. create self monster
                    int self_monsterId = int.Parse(miscCfg.Para1);
                    // Slot 9 is hard-coded for this decorative monster. No controller is
                    // registered for it, so it cannot be targeted. The one made for the previous
                    // guests is released first, so a rebuild of the guests does not stack another.
                    int positionId = 9;
                    QActorManager.Instance.ReleaseActor(specialGuardian10Actor);
                    ActorBase monsterActor = QActorManager.Instance.CreateActor((int)QActorType.MONSTER, self_monsterId, AnimationCullingType.AlwaysAnimate, 0);
                    specialGuardian10Actor = monsterActor;
                    QCommon.PlayAnimation(monsterActor, "ice_idle", true);
                    MonsterDescCfg monsterDesc = (MonsterDescCfg)monsterActor.Config;
                    float scale = monsterDesc.Scale;
                    QActorManager.Instance.ScaleActorWithFx(monsterActor, scale);
                    monsterActor.Instance.SetActive(true);
                    monsterActor.Instance.name = positionId.ToString();
                    Transform actorTransform = monsterActor.Instance.transform;
                    actorTransform.parent = transRespawnArray[positionId];
                    actorTransform.localPosition = Vector3.zero;
                    actorTransform.localRotation = Quaternion.identity;
                    QActorManager.Instance.AttachShadow(monsterActor);

                    // 2. seal monster
                    if (this.ActorControllerArray != null)
                    {
                        MiscCfg sealMonsterMisc = CfgManager.GetConfigById<MiscCfg>(680004);
                        string[] sealNums = sealMonsterMisc.Para1.Split(';');
                        if (sealNums.Length > 0)
                        {
                            List<int> sealMonsterIds = new List<int>();
                            for (int i = 0; i < sealNums.Length; i++)
                            {
                                sealMonsterIds.Add(int.Parse(sealNums[i]));
                            }

                            for (int i = 0; i < ActorControllerArray.Length; i++)
                            {
                                if (ActorControllerArray[i] != null && sealMonsterIds.Contains(ActorControllerArray[i].ConfigId))
                                {
                                    ActorControllerArray[i].IsSeal = true;
                                    ActorControllerArray[i].PlayAnimation("ice_idle", true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the model for one DTO and puts it, hidden, at its respawn slot. It then registers
        /// a new controller there, overwriting the slot without releasing what was in it, so
        /// callers clear the old one first. Only player, monster and pet types produce an actor;
        /// any other type returns null.
        /// </summary>
        public QFightActorController CreateActor(ProtoBuf.CombaterDto combaterDto)
        {
            ActorBase actorBase = null;
            int isBoss = 0;
            String name = combaterDto.name;
            QActorType actorType = (QActorType)combaterDto.type;
            // Compared against playerPosition, which is -1 when watching, so a spectator never
            // gets a HERO actor.
            bool isSelf = combaterDto.position_id == playerPosition;
            if (combaterDto.type == (int)QActorType.PLAYER)
            {
                actorBase = QActorManager.Instance.CreateHero(combaterDto.config_id, combaterDto.clothes_cfg_id, combaterDto.weapon_cfg_id, (int)QAnimationCullingType.N02, true);
                QActorManager.Instance.AddColliderBox(actorBase, 1.0f);
                actorType = isSelf ? QActorType.HERO : QActorType.OPPOSITE_HERO;
                if (globalData.CombatInfo.combatType == CombatType.COMBAT_CITY_RUINS)
                {
                    if (!isSelf)
                    {
                        globalData.CombatInfo.OpponentName = name;
                    }
                }
            }
            else if (combaterDto.type == (int)QActorType.MONSTER || combaterDto.type == (int)QActorType.PET)
            {
                int modelId = 0;
                // A model index of 0 keeps the default model (id 0); any other index is resolved
                // through the pet data.
                if (combaterDto.pet_model_index == 0)
                {
                    modelId = 0;
                }
                else
                {
                    modelId = QPetData.Instance.GetPetModelId(combaterDto.config_id, combaterDto.pet_model_index);
                }
                actorBase = QActorManager.Instance.CreateActor(combaterDto.type, combaterDto.config_id, AnimationCullingType.AlwaysAnimate, modelId);
                QActorManager.Instance.AddColliderBox(actorBase, 2.5f);
                QCommon.PlayAnimation(actorBase, "fight_idle", true);
                float scale = 0;
                if (combaterDto.type == (int)QActorType.MONSTER)// monster
                {
                    MonsterDescCfg monsterDesc = (MonsterDescCfg)actorBase.Config;
                    scale = monsterDesc.Scale;
                    // An empty name from the server is replaced by the monster's localized name;
                    // pets fall back the same way to their pet description name.
                    name = combaterDto.name.Equals(string.Empty) ? QLanguage.GetLang(LangConfig.MONSTERDESC_NAME, monsterDesc.Id) : combaterDto.name;
                    isBoss = monsterDesc.IsBoss;
                }
                else
                {
                    PetCfg petCfg = (PetCfg)actorBase.Config;
                    scale = petCfg.Scale;
                    if (name.Length <= 0)
                        name = QLanguage.GetLang(LangConfig.PETDESC_NAME, petCfg.PetDescId);
                }
                QActorManager.Instance.ScaleActorWithFx(actorBase, scale);
            }
            if (actorBase != null)
            {
                // Hidden until AllActorLoaded or a caller activates it; the object name becomes
                // the position id.
                actorBase.Instance.SetActive(false);
                actorBase.Instance.name = combaterDto.position_id.ToString();
                Transform actorTransform = actorBase.Instance.transform;
                actorTransform.parent = this.transRespawnArray[combaterDto.position_id];
                actorTransform.localPosition = Vector3.zero;
                actorTransform.localRotation = Quaternion.identity;

                QActorManager.Instance.AttachShadow(actorBase);

                QFightActorController fa = QFightActorController.Create(actorBase, this);
                fa.ActorType = actorType;
                fa.InitActor(combaterDto, name);
                this.transActorArray[combaterDto.position_id] = actorBase.Instance.transform;
                this.ActorControllerArray[combaterDto.position_id] = fa;
                fa.FixedSkillCDRate = combaterDto.reduce_cd;

                if (isSelf)
                {
                    QEventCenter.Instance.SendEvent(QEventType.FIGHT_ACTOR_INIT, fa);
                }

                // Any IsBoss value of 1 or more marks a boss and is cast directly to its boss-HP
                // bar type; the UI is told whether the boss has multi-stage HP.
                fa.IsBoss = isBoss >= 1;
                if (fa.IsBoss)
                {
                    fa.BossHpType = (QBossHpType)isBoss;
                    Dictionary<String, object> bossParam = new Dictionary<string, object>
                    {
                        {"is_boss", true},
                        {"boss_hp_type", fa.BossHpType},
                        {"boss_name", name},
                        { "is_multi_stage", fa.MultiStageHp.Count > 0}
                    };
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_DISPLAY_BOSS_HP, bossParam);
                }

                // Displayed and real distance both start at the server's initial progress, so
                // StartSkill_Handler's forward-only rule begins from that value.
                fa.Distance = fa.RealDistance = combaterDto.initial_progress;
                fa.weaponConfig = combaterDto.weapon_cfg_id > 0 ? CfgManager.GetConfigById<EquipmentCfg>(combaterDto.weapon_cfg_id) : null;
                return fa;
            }
            return null;
        }

        /// <summary>
        /// Reveals every combatant; dead ones stay in their current pose without an idle reset or
        /// HP refresh. Half a second later it records each root-bone position for the target
        /// marker. On later waves it also requests the combat start after 1 s, and it forces a
        /// head-depth recompute from the current look-at target.
        /// </summary>
        private void AllActorLoaded(System.Object param)
        {
            for (Int32 i = 0; i < QFightController.MAX_ACTOR; i++)
            {
                QFightActorController actCtrl = ActorControllerArray[i];
                if (actCtrl != null)
                {
                    actCtrl.gameObject.SetActive(true);
                    if (!actCtrl.IsDead)
                    {
                        // reset to idle
                        actCtrl.PlayAnimation(actCtrl.IsSeal ? "ice_idle" : "fight_idle", false);
                        actCtrl.HeadInfo.SetActive(true);
                        actCtrl.UpdateActorHp();
                    }

                    QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, (System.Object obj) =>
                    {
                        QFightActorController actController = (QFightActorController)obj;
                        if (actController != null)
                        {
                            Vector3 p = actController.transRootBone.position;
                            selectFxPosDic[actController.PositionId] = new Vector3(p.x, p.y, p.z);
                        }
                    }, actCtrl, Battle_Start_Camera_Time_Saved, false, 1);
                }

            }
            if (fightData.WaveIndex > 1)
            {
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.GAME_START_COMBAT, DoStartCombat, false, 1f);
            }
            TestCameraMoved(true);
        }

        /// <summary>
        /// Replaces the combatant at the summon's position with the summoned one. The old model is
        /// released, and a new controller is created and shown in the summon state.
        /// </summary>
        private void CreateSummonMonster_Handler(System.Object data)
        {
            DeathSummonCombaterDto sataData = (DeathSummonCombaterDto)data;
            CombaterDto combaterData = sataData.monster_death_summon_combater;
            Int32 buffId = sataData.buff_id;

            BuffCfg buffCfg = CfgManager.GetConfigById<BuffCfg>(buffId);

            QFightActorController actor = GetActorControllerByPosition(combaterData.position_id);
            QActorManager.Instance.ReleaseActor(actor.actorBase);
            actor.actorBase = null;

            QFightActorController summonActor = CreateActor(combaterData);
            summonActor.ActorState = (int)QActorCombatState.SUMMON;
            summonActor.gameObject.SetActive(true);
            summonActor.PlayAnimation("fight_idle", true);
            summonActor.IsSeal = false;
            // For buff type 34 the summon's real HP is copied into SummonAttackCount and its head
            // info is hidden. If the replaced actor was the main target, SetMainTargetId(-1) picks
            // a new one automatically.
            if (buffCfg.BuffType == 34)
            {
                summonActor.SummonAttackCount = summonActor.RealHp;
                summonActor.HeadInfo.SetActive(false);
                if (fightData.MainTargetId == actor.PositionId)
                {
                    SetMainTargetId(-1);
                }
            }
            else
            {
                summonActor.HeadInfo.SetActive(true);
            }
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("6_shuaxin_fx", QFxType.Common, true, 2.0f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                fxInfo.fxObject.transform.position = summonActor.transform.position;
            }
        }

        /// <summary>
        /// Turns a summon back into the original combatant from the stored DTO, shown in the dead
        /// state with zero HP.
        /// </summary>
        private void DestroySummonMonster_Handler(System.Object data)
        {
            int monsterPos = (int)data;
            QFightActorController actor = GetActorControllerByPosition(monsterPos);
            QActorManager.Instance.ReleaseActor(actor.actorBase);
            actor.actorBase = null;

            CombaterDto combaterData = this.FindCombaterDtoByPosId(monsterPos);
            QFightActorController deadActor = CreateActor(combaterData);
            deadActor.gameObject.SetActive(true);
            deadActor.ActorState = (int)QActorCombatState.DEAD;
            deadActor.PlayAnimation("dead", false);
            deadActor.RealHp = 0;
        }

        /// <summary>
        /// Linear scan over all twelve entries; returns null when no stored DTO has that position.
        /// </summary>
        private CombaterDto FindCombaterDtoByPosId(Int32 position_id)
        {
            for (Int32 i = 0; i < combaterDtoArray.Length; i++)
            {
                CombaterDto dto = combaterDtoArray[i];
                if (dto != null && dto.position_id == position_id)
                {
                    return dto;
                }
            }
            return null;
        }

        /// <summary>
        /// The payload is a skill id, always requested for the local player's position.
        /// </summary>
        private void SelectSkill_Handler(System.Object param)
        {
            Int32 skillId = (Int32)param;
            this.fightData.RequestUseSkill(this.playerPosition, skillId);
        }
        #endregion
        /// <summary>
        /// The Component panel is hidden because it only holds templates, such as WatcherHeadInfo,
        /// that are cloned into the head-info root.
        /// </summary>
        private void LoadUI()
        {
            QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI("UI_Battle");
            this.uiController = uiInstance.objRoot.GetComponent<QFightUIController>();
            this.uiController.fightController = this;

            Transform trans = this.uiController.transform.Find("Root");
            transHeadInfoRoot = trans.Find("HeadInfo");
            transComponent = trans.Find("Panel/Component");
            transComponent.gameObject.SetActive(false);
        }
        /// <summary>
        /// Hooks drag and pinch to the drag view while keeping it disabled, then chooses how the
        /// battle opens. A special scene goes straight to OnCameraPathFinished. A saved camera is
        /// restored with a 0.5 s FOV tween. Otherwise the Path_First fly-in plays.
        /// </summary>
        private void SetUpCameraPath(Transform root)
        {
            Camera cam = Camera.main;

            // Aspect-corrected default FOV; it is the end value of both the saved-camera tween and
            // the fly-in path.
            float def_fov = this.CalFov(QFightController.CAMERA_DEFAULT_FOV, QFightController.CAMERA_DEFAULT_ASPECT, cam.aspect);

            DragRecognizer dragRecognizer = cam.GetComponent<DragRecognizer>();
            dragView = cam.GetComponent<QBattleDragView>();
            DisableGesture();
            dragRecognizer.OnGesture += dragView.OnDrag;

            PinchRecognizer pinchRecognizer = cam.GetComponent<PinchRecognizer>();
            pinchRecognizer.OnGesture += dragView.OnPinch;

            dragView.InitDefaultValues();

            // 1. 有特殊场景动画的
            if (isPlayingChangeSpecialScene)
            {
                OnCameraPathFinished();
            }
            else if(ShouldSaveLoadCameraData() && camSaveData.hasData)
            {
                float camInterval = QFightController.Battle_Start_Camera_Time_Saved;

                dragView.SetupData(camSaveData.rot, camSaveData.zoom);
                iTween.ValueTo(cam.gameObject, iTween.Hash(
                    "from", this.CalFov(QFightController.CAMERA_INIT_FOV, QFightController.CAMERA_DEFAULT_ASPECT, cam.aspect),
                    "to", def_fov,
                    "time", camInterval,
                    "easeType", iTween.EaseType.linear,
                    "onupdate", (System.Action<System.Object>)(newValue => { Camera.main.fieldOfView = (float)newValue; }),
                     "oncomplete", (System.Action<System.Object>)(newValue => { OnCameraPathFinished(); })
									));
            }
            else
            {
                // The fly-in's last FOV point is overwritten with the corrected default, so the
                // path ends at the framing the drag view starts from.
                Transform curFight = root.Find("Path_First"); // 单行路径
                CameraPath cameraPath = curFight.GetComponent<CameraPath>();
                if (cameraPath.fovList != null && cameraPath.fovList.numberOfPoints > 0)
                {
                    CameraPathFOV fovInfo = (CameraPathFOV)cameraPath.fovList.GetPoint(cameraPath.fovList.numberOfPoints - 1);
                    fovInfo.FOV = def_fov;
                }
                CameraPathAnimator cameraPathAnimator = curFight.GetComponent<CameraPathAnimator>();
                cameraPathAnimator.playOnStart = false;
                if (cameraPathAnimator)
                {
                    cameraPathAnimator.AnimationFinishedEvent += OnCameraPathFinished;
                    cameraPathAnimator.Play();
                }
            }
        }

        /// <summary>
        /// Saves the drag view's ideal pose into the static camSaveData so the next battle can
        /// start from it, when camera keeping applies to this combat.
        /// </summary>
        private void OnBattleOver_Handler(object param)
        {
            if (ShouldSaveLoadCameraData() && dragView != null)
            {
                camSaveData.hasData = true;
                camSaveData.pos = dragView.IdealPosition;
                camSaveData.rot = dragView.IdealRotation.eulerAngles;
                camSaveData.zoom =dragView.IdealZoomAmount;
            }
        }

        /// <summary>
        /// Static, so it outlives this controller and carries the camera pose from one battle to
        /// the next.
        /// </summary>
        static SaveCameraStateData camSaveData; 

        /// <summary>
        /// Called when the opening camera work ends. It shows or hides head infos depending on the
        /// special-scene flag and schedules monster prologues. Outside a special scene it also
        /// shows the UI, frees the camera and schedules the combat start.
        /// </summary>
        private void OnCameraPathFinished()
        {
            for (int i = 0; i < this.ActorControllerArray.Length; i++)
            {                
                if(ActorControllerArray[i] != null)
                {
                    ActorControllerArray[i].HeadInfo.SetActive(!isPlayingChangeSpecialScene);
                    ActorControllerArray[i].UpdateActorHp();
                    if (ActorControllerArray[i].ActorType == QActorType.MONSTER)
                    {
                        string ctx = QLanguage.GetLang(LangConfig.MONSTERDESC_PROLOGUE, ActorControllerArray[i].ConfigId);
                        if (!string.IsNullOrEmpty(ctx))
                        {
                            MonsterDescCfg cfg = (MonsterDescCfg)ActorControllerArray[i].Config;
                            // ProloguePara must split into exactly four parts —
                            // type;delay;duration;interval — or the prologue is skipped; for
                            // example "1;2;3;5" shows a dialog after 2 s for 3 s, repeating at a 5
                            // s interval.
                            string[] para = cfg.ProloguePara.Split(';');

                            if (para != null && para.Length == 4)
                            {
                                int type = int.Parse(para[0]);
                                float delayTime = float.Parse(para[1]);
                                float duration = float.Parse(para[2]);
                                float interval = float.Parse(para[3]);

                                Dictionary<String, object> parm = new Dictionary<string, object> 
                                {
                                    {"type", type},
                                    {"actor", ActorControllerArray[i]},
                                    {"ctx", ctx},
                                    {"duration", duration},
                                    {"interval", interval}
                                };

                                // 初次必然播一次
                                QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_COMBAT_PROLOGUE, (System.Object obj) => 
                                {
                                    Dictionary<String, object> prologueParam = (Dictionary<String, object>)obj;
                                    float prologueInterval = (float)prologueParam["interval"];
                                    Int32 prologueType = (Int32)prologueParam["type"];
                                    if (prologueType == 1)
                                    {

                                        // The repeat count is -1 when the interval is above 0.01
                                        // s, and 1 otherwise.
                                        QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_COMBAT_PROLOGUE, (System.Object dialogArg) =>
                                        {
                                            Dictionary<String, object> dialogParam = (Dictionary<String, object>)dialogArg;
                                            QFightActorController actor = (QFightActorController)dialogParam["actor"];
                                            string dialogText = (string)dialogParam["ctx"];
                                            float dialogDuration = (float)dialogParam["duration"];
                                            actor.HeadInfo.ShowDialog(true, dialogDuration, dialogText);

                                        }, prologueParam, prologueInterval, false, prologueInterval > 0.01f ? -1 : 1);
                                    }
                                    else if (prologueType == 2)
                                    {
                                        QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_SHOW_SPECIAL_PROLOGUE, prologueParam);
                                    }
                                }, parm, delayTime, false, 1);
                            }
                        }
                    }
                }
            }

            if (!isPlayingChangeSpecialScene)
            {
                QEventCenter.Instance.SendEvent(QEventType.SHOW_BATTLE_UI);
                EnableGesture();
                if (!QFightConfig.IsInSkillEditor)
                {
                    // A player who joins while moving gets 1.5 s before the start request instead
                    // of 0.5 s.
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.GAME_START_COMBAT, DoStartCombat, true,
                    (globalData.CombatInfo.joinCombatType == JoinCombatType.IsMoving ? 1.5f : 0.5f));
                }
            }
        }

        /// <summary>
        /// False when camera keeping is off, during the first scripted combat, or when the combat
        /// id is in the misc config's Para1 list. True when no combat info is available. Entries
        /// that fail to parse are skipped.
        /// </summary>
        private bool ShouldSaveLoadCameraData()
        {
            if (!globalData.KeepBattleCamera || QFirstCombat.CombatInstance != null)
                return false;

            QCombatInfo info = globalData.CombatInfo;
            if (info != null && info.combatCfg != null)
            {
                Int32 cid = info.combatCfg.Id;
                MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(150011);
                string[] arr = cfg.Para1.Split(';');
                for (int i = 0; i < arr.Length; i++)
                {
                    Int32 id = 0;
                    if (Int32.TryParse(arr[i], out id) && id == cid)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// isResume is true after the opening sequence and false on later waves. NORMAL and
        /// IsMoving always request a start. RESUME resumes or starts depending on the flag. WATCH
        /// and REPLAY_RESUME only resume when the flag is set. TEST drives the first scripted
        /// combat locally. After any of these, the main target is re-chosen.
        /// </summary>
        private void DoStartCombat(System.Object param)
        {
            if (QFightConfig.IsInSkillEditor)
                return;

            bool isResume = (bool)param;
            switch (globalData.CombatInfo.joinCombatType)
            {
                case JoinCombatType.NORMAL:
                case JoinCombatType.IsMoving:
                    fightData.RequestStartCombat();
                    break;
                case JoinCombatType.RESUME:
                    if (isResume) fightData.RequestResumeCombat();
                    else fightData.RequestStartCombat();
                    break;
                case JoinCombatType.WATCH:
                case JoinCombatType.REPLAY_RESUME:
                    if (isResume)
                        fightData.RequestResumeCombat();
                    break;
                case JoinCombatType.TEST:
                    if (QFirstCombat.CombatInstance != null)
                    {
                        fightData.DoStartRun();
                        fightData.DoStartSelectSkill();
                        QFirstCombat.CombatInstance.SetFightController(this);
                        // The start event is sent only on wave 1, and only when no round-begin
                        // dialog was inserted.
                        if (fightData.WaveIndex == 1 && !fightData.InsertCombatDialog((int)CombatDialogTime.ROUND_BEGIN, fightData.WaveIndex, null))
                        {
                            QEventCenter.Instance.SendEvent(QEventType.EVENT_FIRST_COMBAT_START, null);
                        }
                    }							
                    break;
            }
            SetMainTargetId();
        }

        private void DisableGesture_Handler(System.Object param)
        {
            DisableGesture();
        }

        private void WatcherEnterOrExit_Handler(System.Object param)
        {
            WatcherEnterInPush enterInPush = (WatcherEnterInPush)param;
            if (enterInPush.is_in)
            {
                CreateWatcher(enterInPush.watcher);
            }
            else
            {
                RemoveWatcher(enterInPush.player_id);
            }
        }

        /// <summary>
        /// Brings the scene in line with a resume response. It replaces the guests if a team is
        /// given and rebuilds any actor whose type or config changed. It then overwrites HP,
        /// energy, progress, speed and buffs, and snaps each actor back onto its respawn anchor.
        /// </summary>
        private void SyncCombatState_Handler(System.Object param)
        {
            ResumeCombatResponse resp = (ResumeCombatResponse)param;

            //更新敌方角色
            if (resp.guest_team != null)
            {
                this.ChangeGuestCombaters(resp.guest_team.combater);
            }
            List<CombaterStateDto> combater_state = resp.combater_state;
            for (int i = 0; i < combater_state.Count; i++)
            {
                CombaterStateDto data = combater_state[i];
                QFightActorController actor = this.ActorControllerArray[data.combater.position_id];
                if (actor != null)
                {
                    if (actor.cachedCombaterDto.type != data.combater.type || actor.cachedCombaterDto.config_id != data.combater.config_id)
                    {
                        UnityEngine.Object.DestroyImmediate(actor.gameObject);
                        actor = this.CreateActor(data.combater);
                    }
                    actor.gameObject.SetActive(true);
                    actor.RealHp = actor.GetRealHp(data.combater.hp);
                    // DisHp takes the raw server HP, while RealHp goes through GetRealHp.
                    actor.DisHp = data.combater.hp;
                    actor.Energy = data.combater.energy;
                    actor.Distance = data.progress;
                    actor.Speed = data.combater.speed;
                    actor.UpdateBuffState(data.buff_id);
                    actor.transform.parent = transRespawnArray[actor.PositionId];
                    actor.transform.LocalNormalize();

                    if (actor.IsLeadingActor)
                    {
                        // Only the leading actor's skill cooldowns are sent on to the skill UI.
                        QEventCenter.Instance.SendEvent(QEventType.FIGHT_EVENT_INIT_SKILL_STATE, data.skill_cd_info);
                    }
                }
            }

            SetMainTargetId();
        }

        // 同步英灵被动技能buff
        private void SyncCombaterPassiveSkill_Handler(System.Object param)
        {
            List<PassiveSkillBuffDto> dtoList = (List<PassiveSkillBuffDto>)param;
            DoAddPassiveSkillBuffDtoList(dtoList);
        }
        /// <summary>
        /// Wraps each position's passive buff ids as zero-damage buff targets so the skill manager
        /// can apply them the same way as skill buffs; a null list does nothing.
        /// </summary>
        public void DoAddPassiveSkillBuffDtoList(List<PassiveSkillBuffDto> passiveSkillList)
        {
            if (passiveSkillList == null)
            {
                return;
            }

            List<BuffTarget> buffTargetList = new List<BuffTarget>();
            for (int i = 0; i < passiveSkillList.Count; i++)
            {
                BuffTarget skillBuffTarget = new BuffTarget()
                {
                    position_id = passiveSkillList[i].position,
                    damage = 0
                };
                for (int j = 0; j < passiveSkillList[i].buff_id.Count; j++)
                {
                    BuffInfo skillBuffInfo = new BuffInfo()
                    {
                        buff_id = passiveSkillList[i].buff_id[j]
                    };
                    skillBuffTarget.buff.Add(skillBuffInfo);
                }
                buffTargetList.Add(skillBuffTarget);
            }

            skillManager.AddPassiveSkillBuff(buffTargetList);
        }

        #region SetMainTarget
        /// <summary>
        /// set Main target by position id if you want to.
        /// </summary>
        /// <param name="id">position id</param>
        public void SetMainTargetId(Int32 id = -1)
        {
            // Spectators have no main target, so neither the marker nor fightData changes.
            if (QFightData.Instance.IsWatchingMode())
                return;

            Int32 selectPos = id == -1 ? this.GetMainTarget() : id;
            this.fightData.MainTargetId = selectPos;
            //若特效预制已替换,则释放旧特效
            if (this.Fx_SkillTargetSelected == null || this.Fx_SkillTargetSelected.fxObject == null || !this.Fx_SkillTargetSelected.fxObject.name.Contains("2_SkillSelect"))
            {
                QFxManager.Instance.ReleaseFx(this.Fx_SkillTargetSelected);
                this.Fx_SkillTargetSelected = QFxManager.Instance.CreateFx("2_SkillSelect", QFxType.Common);
            }
            Transform t = this.Fx_SkillTargetSelected.fxObject.transform;
            if (selectPos == -1)
            {
                t.gameObject.SetActive(false);
            }
            else
            {
                QFightActorController controller = GetActorControllerByPosition(selectPos);
                t.gameObject.SetActive(true);
                // Parented to the respawn anchor, then moved to the recorded or current root-bone
                // position. Its local height is then set to 0 so the marker sits on the anchor's
                // floor under the actor.
                t.parent = this.transRespawnArray[selectPos];
                t.LocalNormalize();
                if (selectFxPosDic.ContainsKey(selectPos))
                {
                    t.position = selectFxPosDic[selectPos];
                }
                else
                {
                    Vector3 p = controller.transRootBone.position;
                    t.position = new Vector3(p.x, p.y, p.z);
                }
                t.localPosition = new Vector3(t.localPosition.x, 0, t.localPosition.z);
            }
        }
        #endregion

        /// <summary>
        /// Uses unscaled delta time so progress bars and cooldowns run at real speed whatever the
        /// time scale. The first scripted combat has its own update path; in normal combat, dead or
        /// departed actors stop advancing. A tap on an enemy can change the main target.
        /// </summary>
        void Update()
        {
            float deltaTime = Time.unscaledDeltaTime;
            if (QFirstCombat.CombatInstance != null && fightData.IsCombatStarted)
            {
                if (QFirstCombat.CombatInstance.UpdateCombat)
                {
                    if (QFirstCombat.CombatInstance.UpdateProgress)
                    {
                        if (uiController == null)
                        {
                            return;
                        }
                        for (Int32 i = 0; i < ActorControllerArray.Length; i++)
                        {
                            if (ActorControllerArray[i] != null)
                            {
                                ActorControllerArray[i].UpdateProgressBar(deltaTime);
                            }
                        }
                        QEventCenter.Instance.UpdateBuffTimer();
                        uiController.UpdateSkillCD(deltaTime);
                    }
                    QFirstCombat.CombatInstance.Update(deltaTime);
                }
            }
            else if (fightData.IsCombatStarted && fightData.IsUpdateProgressBar)
            {
                if (uiController == null)
                {
                    return;
                }
                for (Int32 i = 0; i < ActorControllerArray.Length; i++)
                {
                    if (ActorControllerArray[i] != null && ActorControllerArray[i].ActorState != (Int32)QActorCombatState.DEAD && ActorControllerArray[i].ActorState != (Int32)QActorCombatState.DEPART)
                    {
                        ActorControllerArray[i].UpdateProgressBar(deltaTime);
                    }
                }

                QEventCenter.Instance.UpdateBuffTimer();
                uiController.UpdateSkillCD(deltaTime);
            }

            // Target picking needs a started combat, a real participant (not a spectator), and a
            // touch that is not over the UI. The raycast only sees the actor layer.
            if (fightData.IsCombatStarted && playerPosition >= 0 && !UICamera.isOverUI && QCommon.IsTouchBegin())
            {
                Ray ray = Camera.main.ScreenPointToRay(QCommon.GetTouchPos());
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << GameConfig.LAYER_Actor))
                {
                    if (hit.collider.gameObject.layer == GameConfig.LAYER_Actor)
                    {
                        var tf = hit.collider.transform;
                        QFightActorController controller = tf.GetComponent<QFightActorController>();
                        if (CanBeSelectedAsTarget(controller))
                        {	
                            // Only the opposing team can become the main target. A living player
                            // under a taunt can pick only the taunter, and a hidden living enemy
                            // is refused with a tip.
                            if (!fightData.IsInHostTeam(controller.PositionId))
                            {	
                                QFightActorController myController = GetActorControllerByPosition(playerPosition);

                                if(!myController.IsDead && myController.SneerId != -1 && myController.SneerId != controller.PositionId)
                                {
                                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Buff_CanNotBeMainTargetBySneer"), (int)QCommon.TipsType.NORMAL_TIPS_ROOT, 1);
                                }
                                else if(!controller.IsDead && controller.IsHide)
                                {
                                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Buff_CanNotBeMainTargetByHide"), (int)QCommon.TipsType.NORMAL_TIPS_ROOT, 1);
                                }
                                else
                                {
                                    SetMainTargetId(controller.PositionId);
                                }
                            }	
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fight data is ticked here only outside the skill editor and the first scripted combat,
        /// and the head-depth check runs every frame after the camera has moved.
        /// </summary>
        void LateUpdate()
        {
            if (!QFightConfig.IsInSkillEditor && QFirstCombat.CombatInstance == null)
            {
                this.fightData.Update();
            }
            TestCameraMoved();
        }

        /// <summary>
        /// Gives each seated spectator a chance to switch its idle variant.
        /// </summary>
        void FixedUpdate()
        {
            if (watcherActorDic != null && watcherActorDic.Count > 0)
            {
                foreach (var kv in watcherActorDic)
                {
                    kv.Value.ChangeSitIdle();
                }
            }
        }

        #region private function

        /// <summary>
        /// whether Actor can be selected as target or not
        /// <para>true: yes</para>
        /// <para>false: no</para>
        /// </summary>
        private bool CanBeSelectedAsTarget(QFightActorController actor)
        {
            return actor != null && actor.ActorState != (Int32)QActorCombatState.DEAD && actor.ActorState != (Int32)QActorCombatState.DEPART
                && !actor.IsLimitSummonDeath() && actor.CanBeSelected && !actor.IsDead;
        }
        #endregion

        /// <summary>
        /// The three skill-dim helpers forward to the mask effect and do nothing when the mask did
        /// not load.
        /// </summary>
        public void StartSkillHL(float start, float duration)
        {
            if (skillDimEffect != null)
                skillDimEffect.DoEffect(start, duration);
        }

        public void PreAddSkillHLObject(List<Transform> list)
        {
            if (skillDimEffect != null)
                skillDimEffect.PreAddObject(list);
        }

        public void AddSkillHLObject(Transform t)
        {
            if (skillDimEffect != null)
                skillDimEffect.AddObject(t);
        }

        #region function about choose the main target
        // 得到目标ID ID 为0~11
        private int GetMainTarget()
        {
            int pos = 0;

            if (fightData.NeedSwitchView)
            {
                pos = PlayerPosition - PlayerPosition % 2 - QFightController.MAX_HARF_ACTOR + 1;
            }
            else
            {
                pos = PlayerPosition - PlayerPosition % 2 + QFightController.MAX_HARF_ACTOR;
            }

            CombatPositionOffset[] offsetArray = new CombatPositionOffset[]
			{
                new CombatPositionOffset(0, 0),// 当前位置优先级最高
				new CombatPositionOffset(0, 1),
				new CombatPositionOffset(0, 2),
				new CombatPositionOffset(0, -1),
				new CombatPositionOffset(0, -2),
				new CombatPositionOffset(1, 0),
				new CombatPositionOffset(1, 1),
				new CombatPositionOffset(1, 2),
				new CombatPositionOffset(1, -1),
				new CombatPositionOffset(1, -2)
			};

            for (int i = 0; i < offsetArray.Length; i++)
            {
                int id = pos + offsetArray[i].x - 2 * offsetArray[i].y;

                bool isValidTarget = false;
                if (fightData.NeedSwitchView)
                {
                    isValidTarget = id >= 0 && id < QFightController.MAX_HARF_ACTOR;
                }
                else
                {
                    isValidTarget = id >= QFightController.MAX_HARF_ACTOR && id < QFightController.MAX_ACTOR;
                }

                if (isValidTarget
                    && CanBeSelectedAsTarget(ActorControllerArray[id])	// 要活的，隐身了也找不到
                    && !ActorControllerArray[id].IsHide)
                {
                    return id;
                }
            }
            return -1;
        }
        #endregion

        /// <summary>
        /// Returns the first controller whose BossType matches, or null.
        /// </summary>
        public QFightActorController GetBoss(QBossType boss_type)
        {
            QFightActorController result = null;
            for (Int32 i = 0; i < ActorControllerArray.Length; i++)
            {
                result = ActorControllerArray[i];
                if (result != null && result.BossType == boss_type)
                {
                    break;
                }
                result = null;
            }
            return result;
        }

        private void FirstCombatCreateDialog_Handler(System.Object param)
        {
            QFirstCombat.QCombatDialogParam data = (QFirstCombat.QCombatDialogParam)param;
            ActorControllerArray[data.position_id].CreateDialog(data);
        }

        /// <summary>
        /// Closes the scripted first combat: restores the time scale, hides the respawn and effect
        /// anchors, and removes the battle UI.
        /// </summary>
        private void FirstCombatEnd_Handler(System.Object param)
        {
            QGameManager.Instance.ResetGameTimeScale(); // 新手引导播放战斗

            respawns.gameObject.SetActive(false);

            effect.gameObject.SetActive(false);

            QUIManager.Instance.RemoveUIByName("UI_Battle");
        }

        private void FirstCombatSelectTarget_Handler(System.Object param)
        {
            Int32 actorIndex = (Int32)param;
            SetMainTargetId(actorIndex);
        }

        //【UI】UI自动缩放功能
        private float CalFov(float def_fov, float def_asp, float aspect)
        {
            if (aspect > 0)
            {
                return def_fov * def_asp / aspect;
            }
            return def_fov;
        }

        /// <summary>
        /// Searches combatants by ID first, then spectators by player id; returns null when neither
        /// has a head info.
        /// </summary>
        public Transform GetPlayerHeadInfo(Int32 playerID)
        {
            for (Int32 i = 0; i < this.ActorControllerArray.Length; i++)
            {
                QFightActorController fa = this.ActorControllerArray[i];
                if (fa != null)
                {
                    if (fa.ID == playerID && fa.HeadInfo != null)
                    {
                        return fa.HeadInfo.GetHeadInfoTrans();
                    }
                }
            }
            QWatcherParam result = null;
            if (watcherActorDic != null)
            {
                watcherActorDic.TryGetValue(playerID, out result);
            }
            if (result != null)
            {
                return result.headInfo;
            }
            return null;
        }

        /// <summary>
        /// Sorts the camera's offset from the scene center into one of four quadrants (z side × 2 +
        /// x side) and reassigns head-info depths only when the quadrant changes or the call is
        /// forced.
        /// </summary>
        private void TestCameraMoved(Boolean forced = false)
        {
            if (dragView != null)
            {
                if (forced)
                {
                    _SceneCenterPos = dragView.lookAtTarget.position;
                }
                Transform camTrans = dragView.cachedTransform;
                Vector3 v = camTrans.position - _SceneCenterPos;
                const Int32 HALF_ACTOR = 6;
                Int32 plusZ = v.z < 0 ? 1 : 0;
                Int32 plusX = v.x < 0 ? 1 : 0;
                Int32 pos = plusZ * 2 + plusX;
                if (pos != camPosQuater || forced)
                {
                    camPosQuater = pos;
                    for (Int32 i = 0; i < this.ActorControllerArray.Length; i++)
                    {
                        QFightActorController fa = this.ActorControllerArray[i];
                        if (fa != null)
                        {
                            if (fa.HeadInfo != null)
                            {
                                // Row y and column x of the slot are mirrored to the camera's side
                                // and packed into a depth. Position 7 in quadrant 3 gives y 0, x
                                // 3, depth 0 + 1 + 6 + 100 = 107; in quadrant 0 it gives y 2, x 0,
                                // depth 104.
                                Int32 y = fa.PositionId % HALF_ACTOR / 2;
                                Int32 x = (fa.PositionId % 2) + (fa.PositionId / HALF_ACTOR * 2);
                                y = plusX > 0 ? y : 2 - y;
                                x = plusZ > 0 ? x : 3 - x;
                                Int32 newDepth = y * 2 + x % 2 + x / 2 * HALF_ACTOR + 100;
                                fa.HeadInfo.SetBattleHeadInfoDepth(newDepth);
                            }
                        }
                    }
                }
            }
        }

        private void ShowBigExpression_Handler(System.Object param)
        {
            SendBigExpressionPush push = (SendBigExpressionPush) param;
            if (uiController != null)
            {
                uiController.ShowBigExpression(push.expression_id, push.player_id);
            }
        }

        /// <summary>
        /// The payload map carries type, duration, actor and param. Type 1 parses param as an
        /// expression id for the actor, and type 2 treats param as a language key for a head-info
        /// dialog; other types do nothing.
        /// </summary>
        private void AddBuffEmoOrDialog_Handler(System.Object param)
        {
            Dictionary<String, object> parm = (Dictionary<String, object>)param;
            int type = (int)parm["type"];
            float duration = (float)parm["duration"];

            QFightActorController actor = (QFightActorController)parm["actor"];

            if (type == 1)
            {
                int expressionId = int.Parse((string)parm["param"]);
                if (uiController != null)
                {
                    uiController.ShowBigExpression(expressionId, actor.ID, true);
                }
            }
            else if (type == 2)
            {
                string ctx = (string)parm["param"];
                actor.HeadInfo.ShowDialog(true, duration, QLanguage.GetLangCustom(ctx));
            }
        }

        /// <summary>
        /// Reads the combat's DialogMonster string as semicolon-separated
        /// "position,monsterId,show,anim" entries. Each monster is placed under
        /// Root/monster/&lt;position&gt;, loops its animation and gets a name tag; show 1 makes it
        /// visible. Entries without exactly four fields, or without that anchor, are skipped.
        /// </summary>
        private void InitDialogMonster()
        {
            Transform root = this.transform;
            QCombatInfo combatInfo = QYGlobalData.Instance.CombatInfo;
            if (combatInfo.combatCfg != null && !string.IsNullOrEmpty(combatInfo.combatCfg.DialogMonster))
            {
                string[] arr = combatInfo.combatCfg.DialogMonster.Split(';');
                if (arr != null && arr.Length > 0)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        string[] p = arr[i].Split(',');
                        if (p != null && p.Length == 4)
                        {
                            int positionId = int.Parse(p[0]);
                            int monsterId = int.Parse(p[1]);
                            bool show = (int.Parse(p[2]) == 1);
                            string animName = p[3];

                            Transform parent = root.Find("Root/monster/" + positionId);
                            if(parent != null)
                            {
                                ActorBase monster = QActorManager.Instance.CreateActor((int)QActorType.MONSTER, monsterId, AnimationCullingType.AlwaysAnimate, 0);
                                if(monster != null && monster.Instance != null)
                                {
                                    Transform tr = monster.Instance.transform;
                                    tr.name = monsterId.ToString();
                                    tr.parent = parent;
                                    tr.LocalNormalize();
                                    QActorManager.Instance.AddColliderBox(monster, 2.5f);
                                    QCommon.PlayAnimation(monster, animName, true);
                                    MonsterDescCfg monsterDesc = CfgManager.GetConfigById<MonsterDescCfg>(monsterId);
                                    float scale = monsterDesc.Scale;
                                    QActorManager.Instance.ScaleActorWithFx(monster, scale);
                                    QCombatMonsterNpcParam qMonster = new QCombatMonsterNpcParam()
                                    {
                                        monsterId = monsterDesc.Id,
                                        name = QLanguage.GetLang(LangConfig.MONSTERDESC_NAME, monsterDesc.Id),
                                        actorBase = monster,
                                        idle = animName
                                    };
                                    AddMonsterHeadInfo(qMonster);
                                    DialogMonsterDic[monsterId] = qMonster;
                                    monster.Instance.SetActive(show);
                                    qMonster.headInfo.gameObject.SetActive(show); 
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same WatcherHeadInfo template and follow setup as spectators, named after the
        /// monster id.
        /// </summary>
        private void AddMonsterHeadInfo(QCombatMonsterNpcParam monster)
        {
            Transform t = this.transComponent.Find("WatcherHeadInfo");
            Camera camera = this.transHeadInfoRoot.parent.Find("Camera").GetComponent<Camera>();
            Transform ot = NGUITools.AddChild(transHeadInfoRoot.gameObject, t.gameObject).transform;
            ot.name = "MonsterHeadInfo_" + monster.monsterId;

            UILabel name = ot.Find("Name").GetComponent<UILabel>();
            name.text = monster.name;

            float heightOffset = monster.actorBase.AnimConfig.HeightOffset;

            UIFollowTarget uft = ot.GetComponent<UIFollowTarget>();
            uft.target = monster.actorBase.Instance.transform.Find(monster.actorBase.AnimConfig.GetBonePath("Root"));
            uft.uiCamera = camera;
            uft.offset = new Vector3(0f, 0f, monster.actorBase.AnimConfig.Height + heightOffset);

            monster.headInfo = ot;
        }

        /// <summary>
        /// Last quadrant seen by TestCameraMoved, from 0 to 3; a forced call recomputes depths
        /// whatever it holds.
        /// </summary>
        private int camPosQuater;

        #region Fields

        /// <summary>
        /// Camera pose kept between battles; SetUpCameraPath restores rot and zoom from it, while
        /// pos is recorded but not read here.
        /// </summary>
        struct SaveCameraStateData
        {
            public bool hasData;
            public Vector3 pos;
            public Vector3 rot;
            public float zoom;
        }


        #endregion

    }
}
