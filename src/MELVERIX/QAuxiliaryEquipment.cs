/*
 * Attaches a pet or wing model to an actor controller and drives it each frame. Create loads the
 * pet or wing config and its animation config, then builds the model if the owner's actor instance
 * already exists: a pet is placed beside the owner under the owner's parent, a wing under a bone
 * of the owner's model. UpdateScheme, which the holder must call every frame, runs a small
 * Idle/Run/Rest state machine: a pet chases a point offset from its owner (or mount) and plays
 * random rest clips with timed effects, while a wing mirrors whether the owner is running. Release
 * hands the model back to the actor manager, and the static OnUI methods build standalone models
 * with no controller.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QAuxiliaryEquipment
    {
        public enum EqType
        {
            Pet,
            Wing
        }

        /// <summary>
        /// Rest plays one of the pet's "idle_&lt;number&gt;" clips; wings only ever enter Idle and
        /// Run.
        /// </summary>
        private enum SMType
        {
            Idle,
            Run,
            Rest,
        }

        /// <summary>
        /// One timed effect tied to a rest clip, parsed from the pet config's Effect string; delay
        /// and duration are handed to the effect assistant when that clip starts.
        /// </summary>
        public class AnimationRestFxStruct
        {
            public string clip;
            public int effectID;
            public float duration;         //单位秒
            public float delay;            //单位秒 

            public AnimationRestFxStruct() { }

            /// <summary>
            /// Returns null when the clip name is empty or the effect id is zero or negative, so
            /// the parser skips such entries instead of adding them.
            /// </summary>
            public static AnimationRestFxStruct CreateAnimationRestFxStruct(string anim, int effectID, float delay, float duration)
            {
                AnimationRestFxStruct result = null;
                if (!string.IsNullOrEmpty(anim) && effectID > 0)
                {
                    result = new AnimationRestFxStruct()
                    {
                        clip = anim,
                        effectID = effectID,
                        delay = delay,
                        duration = duration
                    };
                }

                return result;
            }
        }

        private const float CornerSpeed = 5.0f;
        private const float MaxDist = 10.0f;

        private EqType _eqType;
        public bool HasModel { get { return _cachedTransform != null; } }
        private SMType _smState = SMType.Idle;
        private QActorController _owner;
        private ActorBase _actorBase;
        private CfgBase _config;
        private AnimationCfg _animCfg;
        private Transform _cachedTransform;
        private Transform _cachedOwnerTransform;
        private float _stateTime;
        private QActorFxAssistant _fxAssit;
        /// <summary>
        /// The pet's local position as created from its config, kept as its offset from the owner;
        /// UpdateScheme passes it through the owner's transform each frame to get the chase target.
        /// </summary>
        Vector3 offset = Vector3.zero;

        /// <summary>
        /// Names of rest clips found on the pet's Animation component; stays null for wings and is
        /// null when the pet model failed to build.
        /// </summary>
        List<string> animsRestAction = null;
        /// <summary>
        /// Seconds the current state may last before moving on: a random 5 to 9 in pet Idle (the
        /// integer Random.Range excludes 10), the value PlayAction returns in Rest, and 0 in Run,
        /// where it is not checked.
        /// </summary>
        float _stateLimit = 0;
        /// <summary>
        /// The pet's own world pose. Because the pet is parented to the owner's parent, moving that
        /// parent would carry it along; writing this pose back every frame keeps its motion under
        /// the state machine's control.
        /// </summary>
        Vector3 _lastPosition;
        Quaternion _lastRot;
        private List<AnimationRestFxStruct> _restFxList = new List<AnimationRestFxStruct>();

        /// <summary>
        /// Expects Effect as entries split by ';', each "clip,effectID,delay,duration". An entry
        /// with too few fields or a bad number throws, which ends the loop: entries already added
        /// stay, later ones are lost and a warning is logged. Example: "idle_1,5001,0.5,2" adds one
        /// effect for clip idle_1 that starts after 0.5 seconds and lasts 2.
        /// </summary>
        void ParseIdleActionEffect(AuxiliaryPetCfg petCfg)
        {
            _restFxList.Clear();
            if (!string.IsNullOrEmpty(petCfg.Effect))
            {
                string[] strs = petCfg.Effect.Split(';');
                try
                {
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string[] strEffectGrp = strs[i].Split(',');
                        var restFxStruct = AnimationRestFxStruct.CreateAnimationRestFxStruct(
                            strEffectGrp[0],
                            int.Parse(strEffectGrp[1]),
                            float.Parse(strEffectGrp[2]),
                            float.Parse(strEffectGrp[3]));
                        if (restFxStruct != null)
                        {
                            _restFxList.Add(restFxStruct);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Debug.LogWarning(e.ToString());
                }

            }
        }

        /// <summary>
        /// Rates used as Lerp factors after multiplying by the frame time: turningSpeed for
        /// rotation, linearSpeed for position.
        /// </summary>
        float turningSpeed = 10.0f;
        float linearSpeed = 4.0f;

        bool IsPet { get { return _eqType == EqType.Pet; } }
        bool IsWing { get { return _eqType == EqType.Wing; } }

        /// <summary>
        /// Returns null only when owner is null; a missing config still yields an instance, but one
        /// with no model, on which UpdateScheme and SetVisible do nothing.
        /// </summary>
        public static QAuxiliaryEquipment Create(EqType type, QActorController owner, int cfgId)
        {
            if (owner == null) return null;
            QAuxiliaryEquipment ae = new QAuxiliaryEquipment();
            ae.Init(type, owner, cfgId);
            return ae;
        }

        /// <summary>
        /// Null-safe; reuse is passed through to the actor manager when the model is released.
        /// </summary>
        public static void Release(QAuxiliaryEquipment ae, bool reuse)
        {
            if (ae != null) ae.UnInit(reuse);
        }

        /// <summary>
        /// The created scale is the parent's world X scale times the config scale times the
        /// caller's factor, so a parent at scale 2, config scale 0.5 and factor 1 give 1. The pet
        /// takes the config Position as its local position under parent.
        /// </summary>
        static ActorBase CreateAuxPet(AuxiliaryPetCfg config, AnimationCfg anim, Transform parent, float scale = 1)
        {
            ActorBase result = null;
            if (config != null && anim != null)
            {
                Vector3 pos = QCommon.GetVector3FromString(config.Position);
                result = QActorManager.Instance.CreateActor((int)QActorType.AUXILIARY, config, anim, 
                    parent.lossyScale.x * config.Scale * scale, COLLIDER_LAYER.ACTOR_MONSTER, ITEM_COLLIDER.NO_COLLIDER);

                if (result != null && result.Instance != null)
                {
                    Transform tfm = result.Instance.transform;
                    tfm.parent = parent;
                    tfm.localPosition = pos;
                    tfm.localRotation = Quaternion.identity;
                    tfm.ChangeLayer(GameConfig.LAYER_Player);
                }
            }
            else
            {
                Debug.LogError("Cfg Error!");
            }
            return result;
        }

        /// <summary>
        /// Places the wing on the owner's bone named by the per-profession position; if that bone
        /// path is not found, parent becomes null and no actor is created. A missing position entry
        /// is only logged, and the code goes on with whatever offsets it holds.
        /// </summary>
        static ActorBase CreateWing(WingCfg config, AnimationCfg anim, Transform parent, AnimationCfg ownerAnim, int professionID)
        {
            ActorBase result = null;
            if (config != null && anim != null)
            {
                WingCfgPosStruct ws = config.GetWingPos(professionID);
                if (ws.id < 1) Debug.LogError("wing position not found! " + config.Id + ", " + professionID);

                if (ownerAnim != null && parent != null)
                {
                    string path = ownerAnim.GetBonePath(ws.bone);
                    parent = parent.Find(path);
                }

                if (parent != null)
                {
                    result = QActorManager.Instance.CreateActor((int)QActorType.AUXILIARY, config, anim, 
                        parent.lossyScale.x, COLLIDER_LAYER.ACTOR_MONSTER, ITEM_COLLIDER.NO_COLLIDER);

                    if (result != null && result.Instance != null)
                    {
                        var tr = result.Instance.transform;

                        //解决等比压缩的缩放不生效的问题
                        if (Mathf.Abs(tr.lossyScale.x - result.Scale) > float.Epsilon)
                        {
                            // Guards the division below; with a near-zero world scale the
                            // correction is skipped.
                            if (Mathf.Abs(tr.lossyScale.x) > float.Epsilon)
                            {
                                // Multiplies the local scale by the ratio of wanted to actual
                                // world size, e.g. Scale 2 with a world X scale of 0.5 multiplies
                                // localScale by 4. This runs before parenting; assigning
                                // Transform.parent keeps the world scale, so the correction
                                // carries over.
                                var scaleChanged = (result.Scale / tr.lossyScale.x);
                                tr.localScale = tr.localScale * scaleChanged;
                            }
                        }
                    }
                    if (result != null && result.Instance != null)
                    {
                        Transform tfm = result.Instance.transform;
                        tfm.parent = parent;
                        tfm.localPosition = new Vector3(ws.offsetX, ws.offsetY, ws.offsetZ);
                        // Fixed bone-space rotation applied to every wing, on top of the
                        // per-profession offset.
                        tfm.localRotation = Quaternion.Euler(-90, 0, 90);
                        tfm.ChangeLayer(GameConfig.LAYER_Player); 
                    }
                }
            }
            else
            {
                Debug.LogError("Cfg Error!");
            }
            return result;
        }

        /// <summary>
        /// Builds a wing on a display transform with no controller; returns null for a non-positive
        /// id, a missing wing config or a null profession config. The bone layout comes from the
        /// profession's model config, and the stand action plays once the model exists.
        /// </summary>
        public static ActorBase CreateWingOnUI(int cfgID, Transform actorT, ProfessionCfg professionCfg)
        {
            if (cfgID > 0)
            {
                var cfg = CfgManager.GetConfigById<WingCfg>(cfgID);
                if (cfg == null)
                {
                    Debug.LogWarning("Wing Cfg not found!");
                    return null;
                }

                var anim = CfgManager.GetConfigById<AnimationCfg>(cfg.Model);

                if (professionCfg == null)
                {
                    Debug.LogError("!");
                    return null;
                }
                var ownerAnim = CfgManager.GetConfigById<AnimationCfg>(professionCfg.Model);
                var actor = CreateWing(cfg, anim, actorT, ownerAnim, professionCfg.Id);
                if(actor != null && actor.Instance != null)
                {
                    QCommon.PlayAnimation(actor, cfg.StandAction);
                }
                return actor;
            }
            return null;
        }

        /// <summary>
        /// Builds a pet for display under actorT; offset replaces the config position CreateAuxPet
        /// set, and scale multiplies the config scale. Returns null for a non-positive id or when
        /// either config is missing.
        /// </summary>
        public static ActorBase CreateAuxPetOnUI(int cfgID, Transform actorT, Vector3 offset, float scale = 1)
        {
            if (cfgID > 0)
            {
                var cfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(cfgID);
                if (cfg == null)
                {
                    Debug.LogWarning("AuxiliaryPet Cfg not found!");
                    return null;
                }

                var anm = CfgManager.GetConfigById<AnimationCfg>(cfg.Model);
                if (anm != null)
                {
                    var actor = CreateAuxPet(cfg, anm, actorT, scale);
                    if (actor != null && actor.Instance != null)
                    {
                        Transform tfm = actor.Instance.transform;
                        tfm.localPosition = offset;
                        QCommon.PlayAnimation(actor, "idle");
                    }
                    return actor;
                }
            }
            return null;
        }

        /// <summary>
        /// Showing again re-enters the current state with reset, which restarts its clip and timer
        /// and clears pending rest effects.
        /// </summary>
        public void SetVisible(bool show)
        {
            if (_cachedTransform != null)
            {
                _cachedTransform.gameObject.SetActive(show);
                if(show)
                {
                    ChangeState(_smState, true);
                }
            }
        }

        public bool IsVisible()
        {
            // Uses activeSelf, so a model hidden only through an inactive ancestor still reports
            // visible.
            if (_cachedTransform == null)
                return false;
            else
                return _cachedTransform.gameObject.activeSelf;
        }

        /// <summary>
        /// Caches the owner's transform, preferring transBase, and builds the model only if none
        /// exists and the owner's actor instance is present. Init is the only caller, so a model
        /// skipped here is not built later; the first state is Idle with reset so its clip starts.
        /// </summary>
        private void PrepareAndShow()
        {
            if (_cachedOwnerTransform == null && _owner != null)
            {
                _cachedOwnerTransform = _owner.transBase ?? _owner.transRoot;
            }
            if (_cachedTransform == null && _owner != null && _owner.actorBase != null && _owner.actorBase.Instance != null)
            {
                CreateModel();
                ChangeState(SMType.Idle, true);
            }
        }
        
        /// <summary>
        /// Does nothing until both the model and the owner's transform exist.
        /// </summary>
        public void UpdateScheme()
        {
            if (_cachedTransform == null || _cachedOwnerTransform == null)
            {
                return;
            }
            float dt = Time.deltaTime;
            _stateTime += dt;
            if (IsPet)
            {
                // A pet follows the mount's transform while the owner rides one, otherwise the
                // owner's.
                Transform ownerTransform = _owner.mountBase != null && _owner.mountBase.Instance != null ? _owner.mountBase.Instance.transform : _cachedOwnerTransform;
                // TransformVector applies the owner's rotation and scale to offset, so the target
                // keeps the same place relative to the owner's facing.
                Vector3 dest = ownerTransform.position + ownerTransform.TransformVector(offset);
                Vector3 dir = dest - _lastPosition;
                // Squared distance from the pet to its target; every threshold in the state
                // handlers compares against this squared value, e.g. 0.25 means half a unit.
                float weight = dir.sqrMagnitude;
                dir = dir.normalized;
                switch (_smState)
                {
                    case SMType.Idle:
                        HandleStateIdle(ownerTransform, weight, dt);
                        break;
                    case SMType.Rest:
                        HandleStateRest(weight);
                        break;
                    case SMType.Run:
                        HandleStateRun(ownerTransform, dest, dir, weight, dt);
                        break;
                }
            }
            else if (IsWing)
            {
                // Wing state mirrors the owner's FSM; with reset false ChangeState acts only on an
                // actual change, so the clip is not restarted every frame.
                if (_owner != null && _owner.State == FSMState.Run)
                {
                    ChangeState(SMType.Run, false);
                }
                else
                {
                    ChangeState(SMType.Idle, false);
                }
            }
            // Advances timed effects queued under the "rest" key by ChangeState.
            _fxAssit.UpdateFxEvent(dt);
        }

        /// <summary>
        /// Called once from Create; a second call is refused because _owner is already set. On a
        /// missing config it returns before the effect assistant exists and before any model is
        /// built.
        /// </summary>
        void Init(EqType type, QActorController actor, int id)
        {
            if (_owner != null)
            {
                Debug.LogWarning("QAuxiliaryEquipment cannot be inited twice!");
                return;
            }
            if (actor == null)
            {
                Debug.LogWarning("QAuxiliaryEquipment need to know its owner!");
                return;
            }
            _owner = actor;
            _eqType = type;
            if (IsPet)
            {
                var petCfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(id);
                if (petCfg == null)
                {
                    Debug.LogWarning("AuxiliaryPet Cfg not found!");
                    return;
                }
                _config = petCfg;
                _animCfg = CfgManager.GetConfigById<AnimationCfg>(petCfg.Model);
                ParseIdleActionEffect(petCfg);
            }
            else if (IsWing)
            {
                var wingCfg = CfgManager.GetConfigById<WingCfg>(id);
                if (wingCfg == null)
                {
                    Debug.LogWarning("WingCfg Cfg not found!");
                    return;
                }
                _config = wingCfg;
                _animCfg = CfgManager.GetConfigById<AnimationCfg>(wingCfg.Model);
            }
            _fxAssit = new QActorFxAssistant(this);
            PrepareAndShow();
        }

        /// <summary>
        /// Leaves _owner set, so this instance cannot be initialised again; the model is released
        /// through DestroyModel and queued effects are dropped.
        /// </summary>
        void UnInit(bool reuse)
        {
            _config = null;
            _animCfg = null;
            _cachedTransform = null;
            _cachedOwnerTransform = null;
            DestroyModel(reuse);
            if (_fxAssit != null)
            {
                _fxAssit.ClearAllEvent();
            }
        }

        /// <summary>
        /// Runs only while no actor exists. A pet is created under the owner transform's parent, so
        /// it moves in world space apart from the owner; its rest clips are animation states named
        /// "idle_" followed by an integer, e.g. "idle_2" qualifies but "idle_walk" does not.
        /// </summary>
        void CreateModel()
        {
            if(_actorBase == null)
            {
                if (IsPet)
                {
                    _actorBase = CreateAuxPet(_config as AuxiliaryPetCfg, _animCfg, _cachedOwnerTransform.parent);
                    if (_actorBase != null && _actorBase.Instance != null)
                    {
                        _cachedTransform = _actorBase.Instance.transform;
                        offset = _cachedTransform.localPosition;
                        _lastPosition = _cachedTransform.position;
                        _lastRot = _cachedTransform.rotation;
                        animsRestAction = new List<string>();
                        string rootName = "idle_";
                        Animation ani = _actorBase.Instance.GetComponent<Animation>();
                        if (ani != null)
                            foreach (AnimationState animState in ani)
                            {
                                if (animState.name.StartsWith(rootName))
                                {
                                    string content = animState.name.Substring(rootName.Length);
                                    int a;
                                    var bl = int.TryParse(content, out a);
                                    if (bl)
                                    {
                                        animsRestAction.Add(animState.name);
                                    }
                                }
                            }
                    }
                    else
                        animsRestAction = null;
                }
                else if (IsWing)
                {
                    // Wing placement needs the owner's profession config to find its model's
                    // bones; without it nothing is built.
                    ProfessionCfg owner = _owner.Config as ProfessionCfg;
                    if (owner == null) { Debug.LogError("!"); return; }
                    var anim = CfgManager.GetConfigById<AnimationCfg>(owner.Model);
                    _actorBase = CreateWing(_config as WingCfg, _animCfg, _cachedOwnerTransform, anim, _owner.Config.Id);
                    if(_actorBase != null && _actorBase.Instance != null)
                    {
                        _cachedTransform = _actorBase.Instance.transform;
                    }
                }
            }
        }

        void DestroyModel(bool reuse)
        {
            if (IsPet || IsWing)
            {
                if (_actorBase != null)
                {
                    // The actor goes back to the manager; reuse is passed on unchanged.
                    QActorManager.Instance.ReleaseActor(_actorBase, reuse);
                    _actorBase = null;
                    _cachedTransform = null;
                }
            }
        }

        float PlayAction(string clipName, bool loop = false)
        {
            return QCommon.PlayAnimation(_actorBase, clipName, loop);
        }

        /// <summary>
        /// Acts only on a real state change or when reset is set. Entering any state zeroes the
        /// timer and cancels effects from a previous rest clip, so they never outlive the clip that
        /// queued them.
        /// </summary>
        void ChangeState(SMType st, bool reset)
        {
            if (st != _smState || reset)
            {
                _smState = st;
                _stateTime = 0;
                _fxAssit.ClearEvents("rest");
                switch (_smState)
                {
                    case SMType.Idle:
                        if (IsPet)
                        {
                            PlayAction("idle");
                            _stateLimit = Random.Range(5, 10);
                        }
                        else if (IsWing)
                        {
                            var cfg = _config as WingCfg;
                            PlayAction(cfg.StandAction);
                        }
                        break;
                    case SMType.Rest:
                        // With no rest clips the limit stays 0, so the next Rest update returns to
                        // Idle straight away.
                        if (animsRestAction != null && animsRestAction.Count > 0)
                        {
                            string strAct = animsRestAction[Random.Range(0, animsRestAction.Count)];
                            // The rest lasts for the value PlayAction returns for this clip; every
                            // effect entry whose clip matches is queued with its delay and
                            // duration.
                            _stateLimit = PlayAction(strAct);

                            if (_restFxList != null && _restFxList.Count > 0)
                            {
                                for (int i = 0; i < _restFxList.Count; i++)
                                {
                                    var fxStruct = _restFxList[i];
                                    if (fxStruct.clip == strAct)
                                    {
                                        _fxAssit.AddFxEvent("rest", fxStruct.effectID, fxStruct.delay, fxStruct.duration);
                                    }
                                }
                            }
                        }
                        else
                            _stateLimit = 0;
                        break;
                    case SMType.Run:
                        if (IsPet)
                        {
                            PlayAction("run_normal");
                        }
                        else if (IsWing)
                        {
                            var cfg = _config as WingCfg;
                            PlayAction(cfg.RunAction);
                        }
                        _stateLimit = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Holds the pet in place while easing it toward the owner's facing. Moving more than 0.2
        /// units away (squared 0.04) starts Run; otherwise, once the random idle time has passed, a
        /// rest clip plays.
        /// </summary>
        void HandleStateIdle(Transform owner, float weight, float deltaTime)
        {
            if (IsPet)
            {
                if (owner != null)
                {
                    _lastRot = Quaternion.Lerp(_lastRot, owner.rotation, deltaTime * turningSpeed);
                    _cachedTransform.rotation = _lastRot;
                }
                _cachedTransform.position = _lastPosition;

                if (weight > 0.04f)
                {
                    ChangeState(SMType.Run, true);
                }
                else if (_stateTime > _stateLimit)
                {
                    ChangeState(SMType.Rest, false);
                }
            }
        }

        /// <summary>
        /// Keeps the pose frozen during the rest clip; it ends early when the target is more than
        /// 0.5 units away (squared 0.25), otherwise when the clip's time is up.
        /// </summary>
        void HandleStateRest(float weight)
        {
            if (IsPet)
            {
                _cachedTransform.rotation = _lastRot;
                _cachedTransform.position = _lastPosition;

                if (weight > 0.25f)
                {
                    ChangeState(SMType.Idle, false);
                }
                else if (_stateTime > _stateLimit)
                {
                    ChangeState(SMType.Idle, false);
                }
            }
        }

        /// <summary>
        /// Moves the pet toward its target at speeds chosen by distance. Beyond 10 units it snaps
        /// to 5 units short of the target along the approach line. Between 5 and 10 units it lerps
        /// by deltaTime times linearSpeed, e.g. 8% of the gap at 0.02 seconds. Within 0.1 units it
        /// returns to Idle, a lower threshold than Idle's 0.2-unit entry into Run.
        /// </summary>
        void HandleStateRun(Transform owner, Vector3 dest, Vector3 dir, float weight, float deltaTime)
        {
            if (IsPet)
            {
                float limit = 100f;
                if (weight > limit)
                {
                    //超过一定距离直接到达
                    _lastPosition = dest - dir * CornerSpeed;
                    _lastRot = Quaternion.LookRotation(dir);
                    _cachedTransform.position = _lastPosition;
                    _cachedTransform.rotation = _lastRot;
                }
                else
                {
                    float settleDist = 25f;
                    if (weight > 0.01f)
                    {
                        if (owner != null)
                        {
                            _lastRot = Quaternion.Lerp(_lastRot, Quaternion.LookRotation(dir), deltaTime * turningSpeed);
                            _cachedTransform.rotation = _lastRot;
                        }
                        if (weight < settleDist)
                        {
                            // Within half a unit it eases in slowly: deltaTime times linearSpeed
                            // times 0.25, which equals deltaTime.
                            if (weight < 0.25f)
                            {
                                _lastPosition = Vector3.Lerp(_lastPosition, dest, deltaTime * linearSpeed * 0.25f);
                            }
                            else
                            {
                                // Between 0.5 and 5 units the pet walks along its own forward, so
                                // it curves in while turning. The step is dot squared times
                                // weight/25 times 1.6 per update, with dot at least 0.1 so it
                                // still creeps when facing away; facing the target from 3 units
                                // gives 1 × 9/25 × 1.6 = 0.576.
                                float dot = Mathf.Max(0.1f, Vector3.Dot(_cachedTransform.forward, dir));
                                _lastPosition += _cachedTransform.forward * (dot * dot) * weight / settleDist * linearSpeed * 0.4f;
                            }
                        }
                        else
                        {
                            _lastPosition = Vector3.Lerp(_lastPosition, dest, deltaTime * linearSpeed);
                        }
                        _cachedTransform.position = _lastPosition;
                    }
                    else
                    {
                        ChangeState(SMType.Idle, false);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the bone through the actor's animation config; an unfound path gives null, not
        /// the root. Without an actor it returns the cached root, which is null whenever no model
        /// was built.
        /// </summary>
        public Transform GetBoneTransform(string bone)
        {
            if (_actorBase != null && _actorBase.Instance != null)
            {
                string path = _actorBase.AnimConfig.GetBonePath(bone);
                return _actorBase.Instance.transform.Find(path);
            }
            return _cachedTransform; //根节点
        }

        public Transform GetRootTransform()
        {
            return _cachedTransform;
        }
    }
}
