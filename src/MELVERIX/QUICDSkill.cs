/*
 * Runs one active-skill button in the fight HUD. It loads the skill's config from the number at
 * the end of the object's name, keeps a SkillState, and drives a cooldown mask. Real cooldown is
 * ticked from outside through UpdateCD while the actor is in state 1; the 0.5 s fake cooldown is
 * ticked every frame by Update. When the cooldown reaches zero the state becomes ENABLED or
 * DISABLED depending on energy. A short tap on a ready ENABLED button spends energy, enters
 * IN_SELECTED and sends a select event, while a hold past 0.5 s opens a tips popup.
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// 主动技能
    /// </summary>
    public class QUICDSkill : QBaseController
    {
        /// <summary>
        /// 技能状态
        /// </summary>
        public enum SkillState
        {
            /// <summary>
            /// 准备激活(假冷却)
            /// </summary>
            IN_PREPARE,

            /// <summary>
            /// 可用
            /// </summary>
            ENABLED,

            /// <summary>
            /// 不可用
            /// </summary>
            DISABLED,

            /// <summary>
            /// 选中
            /// </summary>
            IN_SELECTED,

            /// <summary>
            /// 冷却中
            /// </summary>
            IN_CD
        }

        /// <summary>
        /// 残血容差数
        /// </summary>
        const int TOLERANCE_NUM = 5;

        /// <summary>
        /// 显示图标时间
        /// </summary>
        const float HighLightDuration = 0.4f;

        /// <summary>
        /// 图标Image
        /// </summary>
        UISprite ImgIcon;

        /// <summary>
        /// 遮罩Image
        /// </summary>
        UISprite ImgMask;
         /// <summary>
        /// 遮罩Top Sprite
        /// </summary>
        UISprite ImgMaskTop;

        /// <summary>
        /// 消耗值距离
        /// </summary>
        UILabel Cost;

        /// <summary>
        /// 残血容差显示依赖
        /// </summary>
        Transform Tolerance;

        /// <summary>
        /// 残血容差显示图片数组
        /// </summary>
        UISprite[] ToleranceImgs = new UISprite[TOLERANCE_NUM];

        /// <summary>
        /// 点击指示闪烁效果依赖
        /// </summary>
        Transform HighLight;


        /// <summary>
        /// 技能ID
        /// </summary>
        int _skillId = 0;

        public int skillId
        {
            get
            {
                return _skillId;
            }
            set
            {
                _skillId = value;
            }
        }

        /// <summary>
        /// 技能真冷却或假冷却状态
        /// </summary>
        bool isFakeCD = false;

        /// <summary>
        /// 是否启用技能
        /// </summary>
        bool isEnabled = false;

        /// <summary>
        /// The setter always stores the flag but only switches the state between ENABLED and
        /// DISABLED. In IN_PREPARE, IN_SELECTED or IN_CD the state is left alone until
        /// CoolingDownCD or an event picks a new one.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }

            set
            {
                isEnabled = value;

                if (skillState == SkillState.ENABLED)
                {
                    if (!isEnabled)
                    {
                        SetSkillState(SkillState.DISABLED);
                    }
                }
                else if (skillState == SkillState.DISABLED)
                {
                    if (isEnabled)
                    {
                        SetSkillState(SkillState.ENABLED);
                    }
                }
            }
        }

        /// <summary>
        /// 技能的索引
        /// </summary>
        public int skillIndex = 0;

        /// <summary>
        /// 新手引导的索引
        /// </summary>
        public int frontSkillCount = 0;

        /// <summary>
        /// 移动粒子特效
        /// </summary>
        QParticleMoveQuardEffect particleMoveEffect;

        /// <summary>
        /// 对应角色控制器
        /// </summary>
        QFightActorController actorController;

        /// <summary>
        /// 战斗数据
        /// </summary>
        QFightData fightData;

        /// <summary>
        /// 技能CD
        /// </summary>
        float skillCD = 0f;

        /// <summary>
        /// 技能配置
        /// </summary>
        SkillCfg skillCfg;

        /// <summary>
        /// Reduces the config Cd by the actor's percentage: Cd 10 with FixedSkillCDRate 20 gives 10
        /// - 2 = 8. A rate of 100 or more clamps to 0, which makes IN_CD use the fake cooldown.
        /// Without an actor, the unreduced Cd set in InitUI stays.
        /// </summary>
        public void SetActorController(QFightActorController actor)
        {
            actorController = actor;
            if(skillCfg != null && actorController != null)
            {
                skillCD = Mathf.Max(skillCfg.Cd - (skillCfg.Cd * actorController.FixedSkillCDRate * 0.01f),0f);
            }
        }

        /// <summary>
        /// Multiplies skillCD when IN_CD starts without a server value; 1 leaves it unchanged.
        /// </summary>
        float _cdRate = 1f;
        public float cdRate
        {
            get
            {
                return _cdRate;
            }
            set
            {
                _cdRate = value;
            }
        }

        /// <summary>
        /// 技能状态
        /// </summary>
        SkillState skillState = SkillState.DISABLED;


        /// <summary>
        /// 是否按下
        /// </summary>
        bool isPress = false;

        /// <summary>
        /// 按下时间
        /// </summary>
        float pressTime = 0;

        /// <summary>
        /// 是否冷却中
        /// </summary>
        bool isCoolingDown = false;

        /// <summary>
        /// 冷却总时间
        /// </summary>
        float cdTime = 0f;

        /// <summary>
        /// 剩余冷却时间
        /// </summary>
        float cdLeftTime = 0f;

        /// <summary>
        /// InitUI loads skillCfg and the widgets, which the handlers and SetSkillState then
        /// dereference.
        /// </summary>
        protected override void PreInit()
        {
            fightData = QFightData.Instance;
            InitUI();
        }

        protected override void DoDestroy()
        {
        }

        protected override void RegisterEvent()
        {
            UIEventListener.Get(gameObject).onPress = OnPress_BtnSkill;

            QEventCenter eventCenter = QEventCenter.Instance;
            eventCenter.RegisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_TOLERANCE, UpdateActorTolerance_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_FIRST_COMBAT_SHOW_SKILL_ICON, ShowSkillIcon_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_FIGHT_USE_SKILL_FAILED, UseSkillFail_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_STATE, UpdateActorState_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter eventCenter = QEventCenter.Instance;
            eventCenter.UnregisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_TOLERANCE, UpdateActorTolerance_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_FIRST_COMBAT_SHOW_SKILL_ICON, ShowSkillIcon_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_FIGHT_USE_SKILL_FAILED, UseSkillFail_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_STATE, UpdateActorState_Handler);
        }

        void InitUI()
        {
            // The skill id is the trailing number of the object's name; it is used for the config
            // lookup, the event payloads and matching server replies.
            _skillId = QCommon.GetIntFromStringEnding(gameObject.name);

            skillCfg = CfgManager.GetConfigById<SkillCfg>(_skillId);
            skillCD = skillCfg.Cd;

            ImgIcon = transform.Find("img_icon").GetComponent<UISprite>();
            ImgIcon.spriteName = "icon" + skillCfg.Icon;

            ImgMask = transform.Find("img_mask").GetComponent<UISprite>();
            ImgMaskTop = transform.Find("img_mask_top").GetComponent<UISprite>();
            ImgMask.alpha = 0.8f;
            ImgMaskTop.alpha = 0.8f;
            HighLight = transform.Find("Panel");

            Cost = transform.Find("Cost").GetComponent<UILabel>();

            Tolerance = transform.Find("Tolerance");
            for (int i = 0; i < ToleranceImgs.Length; i++)
            {
                ToleranceImgs[i] = Tolerance.Find("Tolerance" + (i + 1)).GetComponent<UISprite>();
            }

            // A positive cost shows as a red minus and a negative one as a green plus: 3 gives
            // "-3" and -2 gives "+2"; 0 shows nothing.
            if (skillCfg.EnegyCost == 0)
            {
                Cost.text = string.Empty;
            }
            else
            {
                Cost.text = (skillCfg.EnegyCost > 0 ? "-" : "+") + Mathf.Abs(skillCfg.EnegyCost);
                Cost.color = skillCfg.EnegyCost > 0 ? Color.red : Color.green;
            }

            Tolerance.gameObject.SetActive(false);

            particleMoveEffect = transform.Find("ParticleMoveEffect").GetComponent<QParticleMoveQuardEffect>();
            particleMoveEffect.InitParticle("8_Common_Rotation", 82, 82, 160,1);

            SetSkillState(SkillState.DISABLED);

            isFakeCD = false;

            // In the first combat the button stays hidden until ShowSkillIcon_Handler shows it and
            // enters IN_PREPARE.
            if (QFirstCombat.CombatInstance != null)
            {
                ImgMask.gameObject.SetActive(false);
                ImgMaskTop.gameObject.SetActive(false);
                Cost.gameObject.SetActive(false);
                ImgIcon.gameObject.SetActive(false);
            }
        }

        void UpdateActorTolerance_Handler(object param)
        {
            // Tolerance pips are shown only for skill type 2.
            if (skillCfg.SkillType == 2)
            {
                Tolerance.gameObject.SetActive(true);

                int tolerance = (int)param;

                for (int i = 0; i < ToleranceImgs.Length; i++)
                {
                    // The first tolerance pips are lit: 3 lights pips 1 to 3 and leaves 4 and 5
                    // off, and any value of 5 or more lights all five.
                    ToleranceImgs[i].spriteName = i < tolerance ? "tolerance2" : "tolerance1";
                }

                IsEnabled = true;
            }
        }

        void ShowSkillIcon_Handler(object param)
        {
            ImgMask.gameObject.SetActive(true);
            ImgMaskTop.gameObject.SetActive(true);
            Cost.gameObject.SetActive(true);
            ImgIcon.gameObject.SetActive(true);
            // IN_PREPARE starts the 0.5 s fake cooldown before the skill can be used.
            SetSkillState(SkillState.IN_PREPARE);
        }

        /// <summary>
        /// 设置技能状态
        /// </summary>
        /// <param name="state"></param>
        public void SetSkillState(SkillState state, float initCD = 0)
        {
            skillState = state;

            switch (state)
            {
                case SkillState.IN_PREPARE:
                    {
                        BeginFakeCd();
                        PlayParticleMoveEffect(false);
                        break;
                    }
                case SkillState.ENABLED:
                    {

                        break;
                    }
                case SkillState.DISABLED:
                    {
                        PlayParticleMoveEffect(false);
                        break;
                    }
                case SkillState.IN_SELECTED:
                    {
                        break;
                    }
                case SkillState.IN_CD:
                    {
                        PlayParticleMoveEffect(false);
                        // An initCD of zero means the local cooldown is used, for example skillCD
                        // 8 with cdRate 0.5 gives 4 s; a nonzero value, such as the server's
                        // remaining time, is used as given.
                        if (Mathf.Abs(initCD) < float.Epsilon)
                        {
                            if (skillCD > 0)
                            {
                                BeginCd(skillCD * _cdRate);
                            }
                            else
                            {
                                BeginFakeCd();
                            }
                        }
                        else
                        {
                            BeginCd(initCD);
                        }

                        break;
                    }
            }
        }

        public void UpdateSkillState()
        {
            if (actorController == null)
            {
                return;
            }

            // Too little energy darkens the icon and disables the button; the guide is offered
            // only when the skill is affordable.
            if (actorController.Energy < skillCfg.EnegyCost)
            {
                ImgIcon.color = Color.black;
                IsEnabled = false;
            }
            else
            {
                ImgIcon.color = Color.white;
                IsEnabled = true;

                if (fightData.HasGuide(QFightGuideType.SKILL))
                {
                    ShowGuide();
                }
            }
        }

        /// <summary>
        /// 开始冷却
        /// </summary>
        void BeginCd(float time)
        {

            // 无CD不开始冷却
            if (time <= 0f) return;
            // 如果当前是在假冷却中，那就去掉假冷却后再开始真冷却吧 ^-^
            float cdLeft = isFakeCD ? cdLeftTime : 0f;
            // While a fake cooldown runs, the real one waits until the fake ends and is shortened
            // by the same amount, so the total stays at time. For example, time 8 with 0.3 s of
            // fake left starts a 7.7 s cooldown after 0.3 s. Leftovers of 0.01 s or less start it
            // at once.
            if (cdLeft > 0.01f)
            {
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DoBeginRealCd, time - cdLeft, cdLeft);
            }
            else
            {
                DoBeginRealCd((object)(time - cdLeft));
            }
        }

        void DoBeginRealCd(object param)
        {
            // The parameter is the cooldown length as a boxed float.
            float time = (float)param;

            isCoolingDown = true;

            cdTime = time;

            cdLeftTime = cdTime;

            ImgMask.fillAmount = 1.0f;
            ImgMaskTop.gameObject.SetActive(true);
        }

        /// <summary>
        /// 开始假冷却0.5秒（唤技能准备出来时候）
        /// </summary>
        void BeginFakeCd()
        {
            // The fake cooldown is a fixed 0.5 s; the null checks let it run before the masks are
            // found.
            float time = 0.5f;
            isCoolingDown = true;
            cdTime = time;

            cdLeftTime = time;

            if (ImgMask != null)
            {
                ImgMask.fillAmount = 1.0f;
            }
            if (ImgMaskTop != null)
            {
                ImgMaskTop.gameObject.SetActive(true);
            }
            isFakeCD = true;
        }

        /// <summary>
        /// 清除CD
        /// </summary>
        public void ClearCd()
        {
            // Replaces any remaining cooldown with the 0.5 s fake one instead of ending it at
            // once.
            BeginFakeCd();
        }

        /// <summary>
        /// 使用技能失败
        /// </summary>
        /// <param name="param"></param>
        void UseSkillFail_Handler(object param)
        {
            UseSkillResponse resp = (UseSkillResponse)param;

            // Only the reply for this button's skill is handled. Result 1 syncs energy from the
            // server and disables the button; result 2 restarts the cooldown with the server's
            // remaining time.
            if (_skillId == resp.skill_id)
            {
                switch (resp.result)
                {
                    case 1:// 消耗能量不足
                        {
                            actorController.Energy = resp.left_energy;
                            SetSkillState(SkillState.DISABLED);
                            break;
                        }
                    case 2:// cd时间没到
                        {
                            SetSkillState(SkillState.IN_CD, resp.skill_cd);
                            PlayParticleMoveEffect(false);
                            break;
                        }
                }
            }
        }

        void UpdateActorState_Handler(object param)
        {
            if (actorController == null || skillCfg == null) return;

            // Actor states 2 and 3 end a pending selection and return the state to ENABLED or
            // DISABLED by energy.
            if (actorController.ActorState == 2 || actorController.ActorState == 3)
            {
                if (skillState == SkillState.IN_SELECTED)
                {
                    if (HasEnoughEnergy())
                    {
                        SetSkillState(SkillState.ENABLED);
                    }
                    else
                    {
                        SetSkillState(SkillState.DISABLED);
                    }
                    PlayParticleMoveEffect(false);
                }
            }
        }

        /// <summary>
        /// 按钮点击
        /// </summary>
        void OnPress_BtnSkill(GameObject obj, bool ispress)
        {
            isPress = ispress;

            if (ispress)
            {
                pressTime = 0;
            }
            else
            {
                // A release before 0.5 s is a tap; a later release closes the popup. At exactly
                // 0.5 s the release takes the close branch, although Update opens tips only after
                // more than 0.5 s.
                if (pressTime < 0.5f)
                {
                    // A tap acts only when the state is ENABLED, hosting is off, energy covers the
                    // cost and no cooldown runs.
                    if (skillState == SkillState.ENABLED && !QYGlobalData.Instance.IsHosting)
                    {
                        if (actorController.Energy >= skillCfg.EnegyCost)
                        {
                            if (!isCoolingDown)
                            {
                                DoPressSkill();

                                // In the first combat a UseSkillPush is sent back as if received;
                                // otherwise the guide is hidden and the selection goes out as an
                                // event.
                                if (QFirstCombat.CombatInstance != null)
                                {

                                    UseSkillPush push = new UseSkillPush
                                    {
                                        skill_id = _skillId,
                                        position_id = actorController.PositionId
                                    };
                                    QEventCenter.Instance.SendEvent(QEventType.EVENT_FIGHT_RECEIVE_SKILL, push);
                                }
                                else
                                {
                                    if (QFightData.Instance.HasGuide(QFightGuideType.SKILL))
                                    {
                                        HideGuide();
                                    }

                                    QEventCenter.Instance.SendEvent(QEventType.EVENT_FIGHT_SELECT_SKILL, _skillId);
                                }
                            }
                        }
                    }
                }
                else
                {
                    QUIManager.Instance.RemovePopupUI();
                }
            }
        }

        public void DoPressSkill()
        {
            SetSkillState(SkillState.IN_SELECTED);

            // Skill type 6 drains all remaining energy whatever its cost.
            if (skillCfg.SkillType == 6)
            {
                actorController.Energy = 0;
            }
            else
            {
                actorController.Energy -= skillCfg.EnegyCost;
            }

            if (!QYGlobalData.Instance.IsHosting)
            {
                PlayHightLightEffect();
            }
            // Refreshes the icon colour for the new energy; the state stays IN_SELECTED because
            // IsEnabled only swaps ENABLED and DISABLED.
            UpdateSkillState();
        }



        void PlayHightLightEffect()
        {
            HighLight.gameObject.SetActive(true);
            TweenPosition tp = HighLight.Find("hightLightSprite").gameObject.GetComponent<TweenPosition>();
            tp.ResetToBeginning();

            tp.duration = HighLightDuration;
            tp.PlayForward();
            // The finish handler runs after the 0.4 s highlight and decides whether the particle
            // effect starts.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, PlayHightLightEffect_Finished, null, HighLightDuration);
        }

        void PlayHightLightEffect_Finished(object param)
        {
            // The particle effect starts only if the skill is still selected, no cooldown runs,
            // and this is not the first combat.
            if (!isCoolingDown && QFirstCombat.CombatInstance == null)
            {
                if (skillState == SkillState.IN_SELECTED)
                {
                    PlayParticleMoveEffect(true);
                }
            }
            HighLight.gameObject.SetActive(false);
        }

        void PlayParticleMoveEffect(bool state)
        {
            if (particleMoveEffect != null)
            {
                if (state)
                {
                    particleMoveEffect.Play();
                }
                else
                {
                    particleMoveEffect.Stop();
                }
            }
        }

        bool HasEnoughEnergy()
        {
            return skillCfg.EnegyCost <= actorController.Energy;
        }

        public void UpdateCD(float deltaTime)
        {
            // The real cooldown ticks only while the actor state is 1, using the caller's
            // deltaTime.
            if (actorController != null && actorController.ActorState == 1)
            {
                CoolingDownCD(deltaTime);
            }
        }

        void FakeCD(float deltaTime)
        {
            // Update calls this every frame, so the fake cooldown runs whatever the actor state.
            if (isFakeCD)
            {
                CoolingDownCD(deltaTime);
            }
        }

        void CoolingDownCD(float deltaTime)
        {
            if (isCoolingDown)
            {
                cdLeftTime -= deltaTime;
                // At zero both flags are cleared, the state is chosen by energy, and the ready
                // effect plays only if the skill is enabled.
                if (cdLeftTime <= 0)
                {
                    ImgMask.fillAmount = 0f;
                    ImgMaskTop.gameObject.SetActive(false);
                    isFakeCD = false;
                    isCoolingDown = false;

                    if (HasEnoughEnergy())
                    {
                        SetSkillState(SkillState.ENABLED);
                        QFxManager.Instance.CreateFx("8_HUD_CDshijian_01", 3, transform, Vector3.zero, Quaternion.identity, true, 5);
                    }
                    else
                    {
                        SetSkillState(SkillState.DISABLED);
                    }

                    UpdateSkillState();
                }
                else
                {
                    // The mask fill is the remaining fraction: cdTime 8 with 2 s left gives 0.25.
                    ImgMask.fillAmount = cdLeftTime / cdTime;
                }
            }
        }

        public void Update()
        {
            float deltaTime = Time.deltaTime;

            if (isPress)
            {
                pressTime += deltaTime;

                // Clearing isPress stops the timer, so the tips open once per hold.
                if (pressTime > 0.5f)
                {
                    isPress = false;

                    // The icon size is passed as a Vector3 with z set to 0.
                    Vector3 pos = new Vector2(ImgIcon.width, ImgIcon.height);
                    QUIManager.Instance.CreateCommonSkillTipsUI(transform, pos, 0, _skillId);
                }
            }

            FakeCD(deltaTime);
        }

        void ShowGuide()
        {
            // The guide shows only on the button at index frontSkillCount - 1 while it is ENABLED;
            // HideGuide sends the hide event only from index 0.
            if (skillIndex == frontSkillCount - 1 && skillState == SkillState.ENABLED)
            {
                var param = new QFightGuideParam();
                param.type = QFightGuideType.SKILL;
                param.trans = transform;
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_SHOW_GUIDE, param);
            }
        }

        void HideGuide()
        {
            if (skillIndex == 0)
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_HIDE_GUIDE, QFightGuideType.SKILL);
            }
        }
    }
}
