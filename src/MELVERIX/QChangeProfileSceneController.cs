/*
 * Drives a 3D character create/select screen: it shows heroes at fixed scene anchors, lets the
 * player spin the upper hero by dragging, plays showcase and skill animations with effects, and
 * moves the camera between an upper and a lower viewpoint. PreInit finds the scene anchors,
 * cameras and effects, and PostInit swaps the loading UI for the profile UI. After that,
 * QEventCenter events from the UI and tap/drag gestures drive everything. The shared _logic object
 * holds the control step, which both the camera handlers and the gesture checks read. Timers end
 * each animation and return the actor to idle, with per-slot flags blocking overlap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QChangeProfileSceneController : QBaseController
    {
        private QLoginData _data;
        private QChangeProfileLogic _logic;
        /// <summary>
        /// Seconds left before the camera path plays in reverse; Update counts it down and only
        /// acts while it is positive.
        /// </summary>
        private float _goUpDelay;
        private const float goUpDelay = 1f;

        /// <summary>
        /// True while a drag that began on the upper hero (or a nonzero UI rotate value) is in
        /// progress; while it is set, Update skips the damping.
        /// </summary>
        private bool _dragging;
        /// <summary>
        /// Spin speed of posRole[0] in degrees per second, as used by Update; its sign comes from
        /// the negated horizontal drag delta.
        /// </summary>
        private float _idealAV;
        /// <summary>
        /// Lerp factor pulling the speed toward the drag target on each ProcessDrag call.
        /// </summary>
        private const float rotateCHDampIn = 0.5f;
        /// <summary>
        /// Lerp factor toward zero applied once per frame after release, so the speed keeps 75%
        /// each frame and the rate of decay depends on frame rate.
        /// </summary>
        private const float rotateCHDampOut = 0.25f;
        private const float rotateCHScale = 8f;

        /// <summary>
        /// Rotation of posRole[0] taken once in InitScene; OnCharacterChanged restores it so a new
        /// hero starts facing the default way.
        /// </summary>
        private Quaternion _initialRot;
        private const int NUM_OF_POS = 2;
        private const int ID_POS_UP = 0;
        private const int ID_POS_DOWN = 1;
        /// <summary>
        /// Timer payload that tells OnSpecialPosFinished which slot and which ShowAction index
        /// finished.
        /// </summary>
        private struct PlaySPParam { public int posID, SPID; public PlaySPParam(int p, int sp) { posID = p; SPID = sp; } }

        /// <summary>
        /// Order matters: the arrays must exist before InitScene fills them, InitFX needs
        /// _transform from InitScene, and SetupCameraPath needs activeCamera.
        /// </summary>
        protected override void PreInit()
        {
            posRole = new Transform[NUM_OF_POS];
            characterModels = new ActorBase[NUM_OF_POS];
            posCamera = new Camera[NUM_OF_POS];

            _data = QLoginData.Instance;
            _logic = _data.GetProfileLogicInstance();

            // Finds the anchors and cameras and snaps the main camera to the upper viewpoint.
            InitScene();

            Fx_LitOnOff = new GameObject[NUM_OF_POS];
            InitFX();
            SetupCameraPath();
        }

        protected override void PostInit()
        {
            QUIManager.Instance.RemoveUIByName("UI_Loading2");
            QUIManager.Instance.CreateUI("UI_ChangeProfile");
        }

        /// <summary>
        /// Expects TapRecognizer and DragRecognizer components on this same GameObject.
        /// </summary>
        protected override void RegisterEvent()
        {
            TapRecognizer tap = GetComponent<TapRecognizer>();
            tap.OnGesture += OnTap;

            DragRecognizer rec = GetComponent<DragRecognizer>();
            rec.OnGesture += OnDrag;

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_SCENE_MOVECAMERA, MoveCamera_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_SCENE_CHANGEPRO, ChangePro_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_SCENE_CHANGEROLE, ChangeRole_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_SCENE_PLAYACTION, PlayAction_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_SCENE_PLAYERROT, PlayerRot_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_CREATE_UI_ONCLICK_SKILL, PlayerCreateUIOnClickSkill_Handler);
        }

        /// <summary>
        /// Besides removing the handlers, this cancels the pending showcase timers so
        /// OnSpecialPosFinished cannot fire after teardown.
        /// </summary>
        protected override void UnregisterEvent()
        {
            TapRecognizer tap = GetComponent<TapRecognizer>();
            tap.OnGesture -= OnTap;
            DragRecognizer rec = GetComponent<DragRecognizer>();
            rec.OnGesture -= OnDrag;

            QEventCenter.Instance.RemoveTimerEvent(QEventType.ID_TIMER_CHANGEPROFILE_SPECIAL_POS0);
            QEventCenter.Instance.RemoveTimerEvent(QEventType.ID_TIMER_CHANGEPROFILE_SPECIAL_POS1);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_SCENE_MOVECAMERA, MoveCamera_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_SCENE_CHANGEPRO, ChangePro_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_SCENE_CHANGEROLE, ChangeRole_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_SCENE_PLAYACTION, PlayAction_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_SCENE_PLAYERROT, PlayerRot_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_CREATE_UI_ONCLICK_SKILL, PlayerCreateUIOnClickSkill_Handler);
        }

        /// <summary>
        /// Releases actors, pet, wing and spawned particles, and cancels the animation timers.
        /// </summary>
        protected override void DoDestroy()
        {
            ClearCharacters();
        }

        private void Update()
        {
            // Delayed reverse camera move set up by ShowDetail(false): the lower lit effect swaps
            // in right away, and the camera follows about one second later.
            if (_goUpDelay > 0f)
            {
                _goUpDelay -= Time.deltaTime;
                if (_goUpDelay <= 0f)
                {
                    LowerCamera(false);
                }
            }

            // The squared check skips work once the speed is 0.1 deg/s or less; the leftover small
            // value is kept, not zeroed.
            if (_idealAV * _idealAV > 0.01f)
            {
                if (!_dragging)
                {
                    _idealAV = Mathf.Lerp(_idealAV, 0, rotateCHDampOut);
                }

                // Only the upper anchor spins, which carries slot 0's hero and its wing; the
                // auxiliary pet hangs off the anchor's parent and does not turn.
                Transform t = posRole[0];
                t.Rotate(t.up, _idealAV * Time.deltaTime);
            }
        }

        #region Event Handler
        /// <summary>
        /// The payload is a boxed step value. The step is only committed when the current step
        /// allows it and ShowDetail starts the move; OnCameraPathFinished later moves it on to the
        /// resting step. Steps not listed are ignored.
        /// </summary>
        private void MoveCamera_Handler(object o)
        {
            QChangeProfileLogic.ControlStep step = (QChangeProfileLogic.ControlStep)(int)o;
            switch (step)
            {
                case QChangeProfileLogic.ControlStep.CreateGotoDetail:
                    // Create -> CreateGotoDetail now, and CreateDetail once the forward path ends.
                    if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.Create) && ShowDetail(true))
                    {
                        _logic.controlStep = step;
                    }
                    break;
                case QChangeProfileLogic.ControlStep.CreateCancelDetail:
                case QChangeProfileLogic.ControlStep.CreateDetailToSelect:
                    // CreateDetail -> CreateCancelDetail or CreateDetailToSelect now, and Create
                    // or Select once the reversed path ends.
                    if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.CreateDetail) && ShowDetail(false))
                    {
                        _logic.controlStep = step;
                    }
                    break;
            }
        }

        /// <summary>
        /// SwitchPro
        /// </summary>
        /// <param name="o"></param>
        private void ChangePro_Handler(object o)
        {
            // The event payload is ignored; the profession comes from _logic. Index 0 of the new
            // hero's ShowAction then plays as an intro.
            int proID = _logic.GetSelectedProfessionID();
            ShowCharacters(proID);
            OnCharacterChanged(0, null);
        }

        private void ChangeRole_Handler(object o)
        {
            // A null selection leaves the current heroes in place.
            ProtoBuf.PlayerInfo pif = _logic.GetSelectedRole();
            if (pif != null)
            {
                ShowCharacters(pif);
                // Passing the role lets OnCharacterChanged skip the intro showcase for a role
                // whose delete_time_left is positive.
                OnCharacterChanged(0, pif);
            }
        }

        /// <summary>
        /// The ID indexes slot 1's ShowAction list; if slot 1 has no hero (it only gets one while
        /// creating a role), ShowSpecialPos does nothing.
        /// </summary>
        private void PlayAction_Handler(object o)
        {
            if (o != null)
            {
                int ID = ((int)o);
                ShowSpecialPos(1, ID);
            }
        }

        /// <summary>
        /// The payload is a horizontal delta. A nonzero value feeds the spin like a drag; zero
        /// releases it so Update damps the spin down.
        /// </summary>
        private void PlayerRot_Handler(object o)
        {
            if (o != null)
            {
                float deltaMove = ((float)o);

                if (Mathf.Abs(deltaMove) > float.Epsilon)
                {
                    _dragging = true;
                    ProcessDrag(deltaMove);
                }
                else
                {
                    _dragging = false;
                }
            }
        }

        /// <summary>
        /// 点击UI上的技能播放动作
        /// </summary>
        /// <param name="o"></param>
		private readonly bool[] isSPAnimPlaying = new bool[2];
        /// <summary>
        /// Set while a UI skill animation plays on slot 0; it blocks further skill clicks until
        /// OnClickSkillPlayFinished or ClearCharacters resets it. isSPAnimPlaying above keeps the
        /// matching per-slot flag for showcase animations.
        /// </summary>
        private bool IsPlayAnimation = false;
        /// <summary>
        /// The payload is "professionId_skill", for example "3_1" for config 3 and skill 1. Any
        /// second number other than 1 picks skill 2. int.Parse throws on parts that are not
        /// numbers, and strings without an underscore return early.
        /// </summary>
        private void PlayerCreateUIOnClickSkill_Handler(object o)
        {
            //如果正在播放动作就不可再点击
            if (IsPlayAnimation) return;           
            //移除特效
            RemoveParticle();

            string param = (string)o;
            string[] strArr = param.Split('_');
            if (strArr == null || strArr.Length < 2) return;

            //获取职业配置
            ProfessionRoleInfoCfg roleCfg = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(int.Parse(strArr[0]));
            if (roleCfg == null) return;

            //播放动作个特效
            string fxStr = string.Empty;
            string actStr = string.Empty;
            if (int.Parse(strArr[1]) == 1)
            {
                fxStr = roleCfg.Skill01Effect;
                actStr = roleCfg.Skill01Action;
            }
            else
            {
                fxStr = roleCfg.Skill02Effect;
                actStr = roleCfg.Skill02Action;
            }
            // Builds the effect list from the config string, and the effects spawn onto slot 0's
            // hero.
            AnimationFxStruct[] DefaultFX = null;
            AnimationCfg.InitAnimationFx(ref DefaultFX, fxStr);
            if (characterModels.Length > 0)
            {
                // The returned length of the animation is used as the timer delay that ends the
                // skill.
                float delaySeconds = QCommon.PlayAnimation(characterModels[0], actStr);
                IsPlayAnimation = true;
                // Cancels a pending showcase finish so it cannot switch to idle mid-skill, and
                // clears its flag so later showcases for slot 0 can play.
                QEventCenter.Instance.RemoveTimerEvent(QEventType.ID_TIMER_CHANGEPROFILE_SPECIAL_POS0);
                isSPAnimPlaying[0] = false;
                // Replaces RecycleList; the earlier particles were already destroyed by
                // RemoveParticle at the top.
                RecycleList = QActorManager.Instance.CreateActorFx(characterModels[0], characterModels[0].AnimConfig, DefaultFX);
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.ID_TIMER_CLCIKSKILLUI, OnClickSkillPlayFinished, null, delaySeconds);
            }
        }

        /// <summary>
        /// 动作播放完成后的回调
        /// </summary>
        /// <param name="param"></param>
        private void OnClickSkillPlayFinished(object param)
        {       
          
            // Clears the lock first so skill clicks work again even when slot 0 has no hero.
            IsPlayAnimation = false;

            if (characterModels.Length <= 0) return;

            if (characterModels[0] != null)
            {
                QCommon.PlayAnimation(characterModels[0], "idle", false, -1);  // play idle
            }
            
            RemoveParticle();
        }

        #endregion

        #region Control Handler

        /// <summary>
        /// 展示特写动画
        /// </summary>
        /// <param name="posID"></param>
        private void ShowSpecialPosRnd(int posID)
        {
            // Reached from OnTap after a successful ray hit, so the slot is expected to hold a
            // hero.
            ProfessionCfg _professionCfg = ((ProfessionCfg)characterModels[posID].Config);
            ProfessionRoleInfoCfg roleInfoCfg = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(_professionCfg.Id);
            string[] showStr = roleInfoCfg.ShowAction.Split(',');

            int actIndex = 0;
            // Only the fifth entry onward is picked by a tap. For 7 entries, Range(0, 3) gives
            // 0..2 and adding 4 gives 4..6. With fewer than 5 entries the code logs an error and
            // falls back to index 0.
            if (showStr.Length < 5)
                QDebug.Log(DEBUG_LEVEL.ERROR, "[professionCfg] Animation length is less than 5", DEBUG_CATEGORY.DEBUG_UI, true);
            else
                actIndex = UnityEngine.Random.Range(0, showStr.Length - 4) + 4;

            ShowSpecialPos(posID, actIndex);
        }

        /// <summary>
        /// 播放特写动画
        /// </summary>
        /// <param name="posID"></param>
        private void ShowSpecialPos(int posID, int animID)
        {
            // One showcase per position at a time; the flag is cleared by OnSpecialPosFinished, a
            // skill click (slot 0) or ClearCharacters, so a tap during playback is ignored.
            if (isSPAnimPlaying[posID]) return;
            if (characterModels[posID] == null) return;

            // Effects are read from FxShowPos0 for either slot, but they only spawn for slot 0's
            // intro (index 0).
            ProfessionCfg _professionCfg = ((ProfessionCfg)characterModels[posID].Config);
            ProfessionRoleInfoCfg roleInfoCfg = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(_professionCfg.Id);
            AnimationFxStruct[] DefaultFX = null;
            AnimationCfg.InitAnimationFx(ref DefaultFX, roleInfoCfg.FxShowPos0);

            string[] showStr = roleInfoCfg.ShowAction.Split(',');
            // animID must be a valid index into the comma-separated ShowAction list.
            string _curAnim = showStr[animID];
            float delaySeconds = QCommon.PlayAnimation(characterModels[posID], _curAnim);
            if (posID == 0 && animID == 0)
            {
                RecycleList = QActorManager.Instance.CreateActorFx(characterModels[posID], characterModels[posID].AnimConfig, DefaultFX);
            }

            // Each slot has its own timer ID, so showcases on the two slots end on their own.
            int event_id = (posID == 0) ? QEventType.ID_TIMER_CHANGEPROFILE_SPECIAL_POS0 : QEventType.ID_TIMER_CHANGEPROFILE_SPECIAL_POS1;
            PlaySPParam param = new PlaySPParam(posID, animID);
            QEventCenter.Instance.SendTimerHandlerEvent(event_id, OnSpecialPosFinished, param, delaySeconds);
            isSPAnimPlaying[posID] = true;
        }

        /// <summary>
        /// The idle switch only happens if the flag is still set. A skill click or ClearCharacters
        /// clears it and cancels the timer, so a stale finish cannot cut into what is playing now.
        /// </summary>
        private void OnSpecialPosFinished(object param)
        {
            PlaySPParam p = (PlaySPParam)param;
            if (isSPAnimPlaying[p.posID])
            {
                ActorBase actor = characterModels[p.posID];
                if (actor != null)
                {
                    QCommon.PlayAnimation(actor, "idle", false, -1);
                }
                isSPAnimPlaying[p.posID] = false;
            }

            // Removes the particles that ShowSpecialPos spawned for slot 0's intro.
            if (p.posID == 0 && p.SPID == 0)
            {
                RemoveParticle();
            }
        }
        #endregion

        #region Character
        /// <summary>
        /// One entry per anchor slot: index 0 is the upper hero and index 1 is the second hero
        /// shown only while creating. Entries are null when empty or when creation failed.
        /// </summary>
        private ActorBase[] characterModels;

        /// <summary>
        /// Shows an existing role in slot 0 only, using its own clothes and weapon; an ID of zero
        /// or less means none. A failed config lookup leaves the scene empty after ClearCharacters.
        /// </summary>
        private void ShowCharacters(ProtoBuf.PlayerInfo role)
        {
            ClearCharacters();

            ProfessionCfg professionCfg = CfgManager.GetConfigById<ProfessionCfg>(role.profession);
            if (professionCfg == null)
                return;
            AnimationCfg animCfg = CfgManager.GetConfigById<AnimationCfg>((int)professionCfg.Model);
            if (animCfg == null)
                return;

            EquipmentCfg clothesCfg = role.clothes_cfg_id > 0 ? CfgManager.GetConfigById<EquipmentCfg>(role.clothes_cfg_id) : null;
            EquipmentCfg weaponCfg = role.weapon_cfg_id > 0 ? CfgManager.GetConfigById<EquipmentCfg>(role.weapon_cfg_id) : null;
            int idx = 0;
            // If creation fails, the code still tries the pet and wing after logging; CreateWing
            // then bails out because slot 0 has no instance.
            characterModels[idx] = QActorManager.Instance.CreateHero(professionCfg, animCfg, clothesCfg, weaponCfg);
            if (characterModels[idx] == null || characterModels[idx].Instance == null)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "<QChangeProfileSceneController.cs ShowCharacters> CreateHero failed.");
            }
            else
            {
                QActorManager.Instance.AddColliderBox(characterModels[idx]);
                Transform tf = characterModels[idx].Instance.transform;
                tf.parent = posRole[idx];
                tf.LocalNormalize();

                QCommon.PlayAnimation(characterModels[idx], "idle", false, -1);  // play idle

                // The highlight effect is added per transform and removed in ClearCharacters
                // before release.
                QGfxManager.Instance.AddHLEffect(tf);
            }

            if (role.auxiliary_pet_cfg_id > 0)
            {
                CreateAuxiliaryPet(role.auxiliary_pet_cfg_id);
            }

            if (role.equip_wing_cfg_id > 0)
            {
                CreateWing(role.equip_wing_cfg_id);
            }
        }

        /// <summary>
        /// Shows a profession preview: two heroes while _logic reports role creation, otherwise
        /// one.
        /// </summary>
        private void ShowCharacters(int cfgID)
        {
            ClearCharacters();

            ProfessionCfg professionCfg = CfgManager.GetConfigById<ProfessionCfg>(cfgID);
            ProfessionRoleInfoCfg roleInfoCfg = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(cfgID);
            if (professionCfg == null)
                return;
            AnimationCfg animCfg = CfgManager.GetConfigById<AnimationCfg>((int)professionCfg.Model);
            if (animCfg == null)
                return;

            int lb = _logic.IsCreatingRole() ? 2 : 1;
            for (int i = 0; i < lb; ++i)
            {
                // CreateEquip is read as "weaponId,clothesId", for example "1001,2001". Only slot
                // 0 uses it. Slot 1, and slot 0 when there are fewer than two entries, get the
                // profession's InitWeapon and no clothes. A failed TryParse yields 0, which counts
                // as no equipment.
                string[] EquipStr = roleInfoCfg.CreateEquip.Split(',');
                int EquipId = -1, wepID = professionCfg.InitWeapon;
                if (i == 0 && EquipStr.Length >= 2)
                {
                    Int32.TryParse(EquipStr[1], out EquipId);
                    Int32.TryParse(EquipStr[0], out wepID);
                }

                EquipmentCfg clothesCfg = EquipId > 0 ? CfgManager.GetConfigById<EquipmentCfg>(EquipId) : null;
                EquipmentCfg weaponCfg = wepID > 0 ? CfgManager.GetConfigById<EquipmentCfg>(wepID) : null;
                characterModels[i] = QActorManager.Instance.CreateHero(professionCfg, animCfg, clothesCfg, weaponCfg);
                if (characterModels[i] == null || characterModels[i].Instance == null)
                {
                    QDebug.Log(DEBUG_LEVEL.ERROR, "<QChangeProfileSceneController.cs ShowCharacters> CreateHero failed.");
                    // A failed slot stays as it is, and the loop goes on to the next one.
                    continue;
                }
                QActorManager.Instance.AddColliderBox(characterModels[i]);

                Transform tf = characterModels[i].Instance.transform;
                tf.parent = posRole[i];
                tf.LocalNormalize();

                QCommon.PlayAnimation(characterModels[i], "idle", false, -1);  // play idle

                QGfxManager.Instance.AddHLEffect(tf);
            }
        }

        /// <summary>
        /// Runs before every ShowCharacters and on destroy. It cancels all three animation timers
        /// and resets every play flag so no callback touches the released actors.
        /// </summary>
        private void ClearCharacters()
        {
            QEventCenter.Instance.RemoveTimerEvent(QEventType.ID_TIMER_CHANGEPROFILE_SPECIAL_POS0);
            QEventCenter.Instance.RemoveTimerEvent(QEventType.ID_TIMER_CHANGEPROFILE_SPECIAL_POS1);
            QEventCenter.Instance.RemoveTimerEvent(QEventType.ID_TIMER_CLCIKSKILLUI);
            IsPlayAnimation = false;
            RemoveParticle();
            ReleaseAuxiliaryPet();
            ReleaseWing();
            for (int i = 0; i < NUM_OF_POS; ++i)
            {
                if (characterModels[i] != null)
                {
                    QActorManager.Instance.ClearAllFx(characterModels[i]);
                    // The highlight is only removed when the Unity object still exists.
                    if (characterModels[i].Instance)
                    {
                        QGfxManager.Instance.RemoveHLEffect(characterModels[i].Instance.transform);
                    }
                    QActorManager.Instance.ReleaseActor(characterModels[i], false);
                    characterModels[i] = null;
                }
                isSPAnimPlaying[i] = false;
            }
        }

        /// <summary>
        /// Destroys each spawned effect's GameObject, skipping null entries, then drops the list so
        /// a repeat call does nothing.
        /// </summary>
        private void RemoveParticle()
        {
            if (RecycleList != null)
            {
                for (int i = 0; i < RecycleList.Count; i++)
                {
                    if (RecycleList[i] != null)
                    {
                        UnityEngine.Object.Destroy(RecycleList[i].gameObject);
                    }
                }
                RecycleList.Clear();
                RecycleList = null;
            }
        }

        #endregion

        #region Camera
        /// <summary>
        /// Slot 0 is the spinning upper anchor and slot 1 the node where the second hero stands and
        /// the lit effects are placed.
        /// </summary>
        private Transform[] posRole;
        private Transform _transform;
        private Camera[] posCamera;
        private CameraPathAnimator _cameraPathAnimator;

        private Camera activeCamera;

        /// <summary>
        /// Transform.Find returns null for a missing child, so a changed scene hierarchy fails here
        /// with an exception.
        /// </summary>
        private void InitScene()
        {
            _transform = transform;
            Transform _root = _transform.Find("Root");
            posRole[0] = _root.Find("1");
            // posRole[1] and both cameras are looked up under the "1" node before posRole[0] is
            // moved down to its "Up" child; swapping these lines would search the wrong node.
            posRole[1] = posRole[0].Find("Center");
            posCamera[0] = posRole[0].Find("UpCamera").GetComponent<Camera>();
            posCamera[1] = posRole[0].Find("DownCamera").GetComponent<Camera>();

            posRole[0] = posRole[0].Find("Up");
            _initialRot = posRole[0].rotation;

            activeCamera = _root.Find("Main Camera").GetComponent<Camera>();
            SetMainCameraPos(posCamera[0]);
        }

        /// <summary>
        /// The path animator moves the real main camera, and its finished event settles the control
        /// step.
        /// </summary>
        private void SetupCameraPath()
        {
            Transform tf = _transform.Find("Root/Easy_Path_1");
            _cameraPathAnimator = tf.GetComponent<CameraPathAnimator>();
            _cameraPathAnimator.animationObject = activeCamera.transform;
            _cameraPathAnimator.AnimationFinishedEvent += OnCameraPathFinished;
        }

        /// <summary>
        /// Commits the resting step for whichever transition was in flight, snaps the camera
        /// exactly onto the target viewpoint, and tells listeners which move finished. Any other
        /// step is ignored.
        /// </summary>
        private void OnCameraPathFinished()
        {
            if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.CreateCancelDetail))
            {
                _logic.controlStep = QChangeProfileLogic.ControlStep.Create;
                SetMainCameraPos(posCamera[0]);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_MOVECAMERA_FINISHED, QChangeProfileLogic.ControlStep.CreateCancelDetail);
            }
            else if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.CreateDetailToSelect))
            {
                _logic.controlStep = QChangeProfileLogic.ControlStep.Select;
                SetMainCameraPos(posCamera[0]);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_MOVECAMERA_FINISHED, QChangeProfileLogic.ControlStep.CreateDetailToSelect);
            }
            else if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.CreateGotoDetail))
            {
                _logic.controlStep = QChangeProfileLogic.ControlStep.CreateDetail;
                SetMainCameraPos(posCamera[1]);
                // The upper lit effect shows only after the camera reaches the lower viewpoint.
                ShowLitFX(true);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_MOVECAMERA_FINISHED, QChangeProfileLogic.ControlStep.CreateGotoDetail);
            }
        }

        /// <summary>
        /// Copies position, rotation and field of view, so any camera can serve as a fixed
        /// viewpoint marker.
        /// </summary>
        private void SetMainCameraPos(Camera cam)
        {
            activeCamera.transform.position = cam.transform.position;
            activeCamera.transform.rotation = cam.transform.rotation;
            activeCamera.fieldOfView = cam.fieldOfView;
        }

        /// <summary>
        /// true plays the path once forward toward the detail view; false plays it in reverse back
        /// up.
        /// </summary>
        private void LowerCamera(bool toggleOn)
        {
            _cameraPathAnimator.animationMode = toggleOn ? CameraPathAnimator.animationModes.once : CameraPathAnimator.animationModes.reverse;
            _cameraPathAnimator.Play();
        }

        /// <summary>
        /// Both effects are moved to posRole[1], then exactly one is restarted and enabled while
        /// the other is hidden.
        /// </summary>
        private void ShowLitFX(bool toggleOn)
        {
            Transform TF = posRole[1];
            for (int i = 0; i < NUM_OF_POS; ++i)
            {
                Fx_LitOnOff[i].transform.position = TF.position;
                Fx_LitOnOff[i].transform.rotation = TF.rotation;
            }
            if (toggleOn)
            {
                QFxManager.Restart(Fx_LitOnOff[ID_POS_UP].transform);
                Fx_LitOnOff[ID_POS_UP].SetActive(true);

                Fx_LitOnOff[ID_POS_DOWN].SetActive(false);
            }
            else
            {
                Fx_LitOnOff[ID_POS_UP].SetActive(false);

                QFxManager.Restart(Fx_LitOnOff[ID_POS_DOWN].transform);
                Fx_LitOnOff[ID_POS_DOWN].SetActive(true);
            }
        }
        #endregion

        #region Functional
        private GameObject[] Fx_LitOnOff;
        /// <summary>
        /// Transforms of particles spawned on slot 0 by a skill click or the intro showcase;
        /// RemoveParticle destroys them and sets this to null.
        /// </summary>
        private List<Transform> RecycleList;

        /// <summary>
        /// Each effect starts inactive until ShowLitFX turns it on.
        /// </summary>
        private void InitFX()
        {
            Transform parentTF = _transform.Find("Scene/fx");
            QFxManager.FxInfo fi = QFxManager.Instance.CreateFx("fx_xuanren01", 2, parentTF, Vector3.zero, Quaternion.identity);
            if (fi != null && fi.fxObject != null)
            {
                Fx_LitOnOff[ID_POS_UP] = fi.fxObject;
                Fx_LitOnOff[ID_POS_UP].SetActive(false);
            }

            fi = QFxManager.Instance.CreateFx("fx_xuanren02", 2, parentTF, Vector3.zero, Quaternion.identity);
            if (fi != null && fi.fxObject != null)
            {
                Fx_LitOnOff[ID_POS_DOWN] = fi.fxObject;
                Fx_LitOnOff[ID_POS_DOWN].SetActive(false);
            }
        }

        /// <summary>
        /// Returns true only when the move began, letting MoveCamera_Handler commit the step. Going
        /// forward stops any spin and plays the path at once. Going back waits goUpDelay seconds,
        /// handled in Update, and swaps the lit effect first.
        /// </summary>
        private bool ShowDetail(bool forward)
        {
            if (forward)
            {
                if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.Create))
                {
                    _idealAV = 0f;
                    LowerCamera(true);
                    return true;
                }
            }
            else
            {
                if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.CreateDetail))
                {
                    _goUpDelay = goUpDelay;
                    ShowLitFX(false);
                    return true;
                }
            }
            return false;
        }

        private void OnCharacterChanged(int pos, ProtoBuf.PlayerInfo pif)
        {
            // null marks a new character being created; an existing role gets the intro only when
            // its delete_time_left is zero or less.
            if (pif == null || pif.delete_time_left <= 0)  // null for new character in creating
            {
                ShowSpecialPos(pos, 0);
            }

            posRole[0].rotation = _initialRot;
        }

        /// <summary>
        /// Casts from Camera.main up to 200 units against the actor layer only. id is the index in
        /// targets of the transform whose collider was hit; a hit on any other collider, including
        /// a child's, returns false.
        /// </summary>
        private bool RayTest(Vector3 posScreen, List<Transform> targets, out int id)
        {
            id = 0;
            Ray ray = Camera.main.ScreenPointToRay(posScreen);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 200f, 1 << GameConfig.LAYER_Actor))
            {
                Transform targetTransform = hit.collider.transform;
                foreach (Transform tf in targets)
                {
                    if (targetTransform == tf)
                    {
                        return true;
                    }
                    id++;
                }
            }
            return false;
        }

        #endregion

        #region Gesture
        /// <summary>
        /// Only acts when gesture.Down is false, the pointer is not over the UI, and the screen is
        /// at rest (Create, Select or CreateDetail), so taps during camera moves are ignored.
        /// </summary>
        private void OnTap(TapGesture gesture)
        {
            if (null == gesture)
                return;
            if (!gesture.Down && !UICamera.isOverUI)
            {
                if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.Create)
                     || _logic.IsInControlStep(QChangeProfileLogic.ControlStep.Select)
                     || _logic.IsInControlStep(QChangeProfileLogic.ControlStep.CreateDetail))
                {
                    List<Transform> targetTransformArr = new List<Transform>();
                    if (characterModels[0] != null)
						 targetTransformArr.Add(characterModels[0].Instance.transform);
					if(characterModels[1] != null)
						 targetTransformArr.Add(characterModels[1].Instance.transform);

                    int posID;
					if (RayTest(gesture.Position, targetTransformArr, out posID))
					{
						ShowSpecialPosRnd(posID);
					}
                }
            }
        }

        private void OnDrag(DragGesture gesture)
        {
            if (null == gesture)
                return;
            // A drag only starts rotating when it begins on slot 0's hero. Later phases keep
            // feeding the spin until Ended, and then Update lets it coast to a stop.
            if (gesture.Phase == ContinuousGesturePhase.Started)
            {
                if (!UICamera.isOverUI)
                {
                    // Attach handle if tap on Actor
                    List<Transform> targetTransformArr = new List<Transform>();
                    if (characterModels[0] != null && characterModels[0].Instance != null)
                        targetTransformArr.Add(characterModels[0].Instance.transform);

                    int posID;
                    if (RayTest(gesture.Position, targetTransformArr, out posID))
                    {
                        _dragging = true;
                        ProcessDrag(gesture.DeltaMove.x);
                    }
                    else
                    {
                        _dragging = false;
                    }
                }
            }
            else if (_dragging)
            {
                if (gesture.Phase != ContinuousGesturePhase.Ended)
                {
                    _dragging = true;
                    ProcessDrag(gesture.DeltaMove.x);
                }
                else
                {
                    _dragging = false;
                }
            }
        }

        /// <summary>
        /// Eases the speed toward -deltaX * 8. Starting from 0 with deltaX 10, the target is -80,
        /// so this call gives -40 and a second identical call gives -60.
        /// </summary>
        private void ProcessDrag(float deltaX)
        {
            _idealAV = Mathf.Lerp(_idealAV, -deltaX * rotateCHScale, rotateCHDampIn);
        }
        #endregion


        #region Auxiliary Pet

        private ActorBase _auxPetBase;
        /// <summary>
        /// Any previous pet is released first. The pet is parented to the anchor's parent with a
        /// fixed offset, so it does not spin with the hero.
        /// </summary>
        private void CreateAuxiliaryPet(int cfgID)
        {
            ReleaseAuxiliaryPet();

            if (posRole[0] == null)
            {
                Debug.LogWarning("Upper Actor Transform not found!");
                return;
            }
            _auxPetBase = QAuxiliaryEquipment.CreateAuxPetOnUI(cfgID, posRole[0].parent, GameConfig.ChangeProfile_AuxPet_Offset);
        }

        private void ReleaseAuxiliaryPet()
        {
            if (_auxPetBase != null)
            {
                QActorManager.Instance.ReleaseActor(_auxPetBase, true);
                _auxPetBase = null;
            }
        }

        #endregion

        #region Wing
        private ActorBase _wingBase;
        /// <summary>
        /// Needs a live hero in slot 0, because the wing is attached to that hero's transform and
        /// so turns with it. Any previous wing is released first.
        /// </summary>
        private void CreateWing(int cfgID)
        {
            ReleaseWing();

            ActorBase upper = characterModels[0];
            if (upper == null || upper.Instance == null)
            {
                Debug.LogWarning("Upper Actor not found!");
                return;
            }

            if (posRole[0] == null)
            {
                Debug.LogWarning("Upper Actor Transform not found!");
                return;
            }
            _wingBase = QAuxiliaryEquipment.CreateWingOnUI(cfgID, upper.Instance.transform, (ProfessionCfg)upper.Config);
        }

        private void ReleaseWing()
        {
            if (_wingBase != null)
            {
                QActorManager.Instance.ReleaseActor(_wingBase, true);
                _wingBase = null;
            }            
        }
        #endregion
    }
}
