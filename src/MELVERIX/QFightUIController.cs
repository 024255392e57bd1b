/*
 * Runs the battle HUD. InitUI builds the widgets from template children in the prefab, and the
 * handlers registered with QEventCenter then keep them in step with the fight: skill cooldown
 * buttons, energy, anger, boss health bars, buffs, skill-name banners, warnings, guides and the
 * countdown. HideUI pushes each anchor off screen and stores the tweens that
 * PlayStartAnimation_Handler later plays back, so HideUI must run before that event arrives. Skill
 * buttons and buff slots carry ids at the end of their object names, and the handlers parse them
 * back, so naming and parsing must stay in step. Timed follow-ups such as banner collapse, barrage
 * legs and the energy fly-in are chained through QEventCenter timer events, and Update drives the
 * per-frame countdown, barrage queue, chat ticks and final-rage readout.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;

// 战斗UI控制器

namespace MELVERIX
{
    public class QFightUIController : QBaseController
    {
        // 游戏数据
        private QFightData fightData;
        private QYGlobalData globalData;
        /// <summary>
        /// Number of skill slots laid out in the skill grid; InitUI always creates this many slots
        /// and fills only the first ACTOR_SKILL_NUM of them with real skills.
        /// </summary>
        private const int MAX_SKILL_NUM = 5;
        /// <summary>
        /// Replaced in InitUI by the real skill count. The skill handlers loop up to this value
        /// over BtnSkills and UiCdSkills, which are allocated with exactly this length.
        /// </summary>
        private int ACTOR_SKILL_NUM = 5;
        /// <summary>
        /// Buff slots for the left boss of the double health bar. They are sized by MAX_SKILL_NUM,
        /// which is five like BOSS_BUFF_DISPLAY_NUM, so the display cap in UpdateBuffState_Handler
        /// fits these arrays too.
        /// </summary>
        private Transform[] LeftBossBuffs = new Transform[MAX_SKILL_NUM];
        private UISprite[] LeftBossBuffIcons = new UISprite[MAX_SKILL_NUM];
        private Transform[] RightBossBuffs = new Transform[MAX_SKILL_NUM];
        private UISprite[] RightBossBuffIcons = new UISprite[MAX_SKILL_NUM];
        private const int PLAYER_BUFF_DISPLAY_NUM = 8;
        /// <summary>
        /// Eight buff slots for the player's own actor, filled by InitBossBuffsUI under the left
        /// anchor. They exist only outside watching mode.
        /// </summary>
        private Transform[] PlayerBuffs = new Transform[PLAYER_BUFF_DISPLAY_NUM];
        private UISprite[] PlayerBuffIcons = new UISprite[PLAYER_BUFF_DISPLAY_NUM];

        // 中间能量条
        private UIProgressBar bar_enegy;
        private Transform EnergyPos;
        private UILabel Label_Enegy;

        // 右边技能列表
        private Transform[] BtnSkills;
        /// <summary>
        /// Parallel to BtnSkills by index. Each entry is the cooldown component added to the button
        /// with the same index.
        /// </summary>
        private QUICDSkill[] UiCdSkills;        // 技能图标上的冷却CD
        private Transform BtnSpeedUp;
        private UISprite ImgSpeedUp;

        // 右上血量条
        private Transform BossHp;
        private UIProgressBar BossHpProgressBar;
        private UILabel BossName;
        private const int BOSS_BUFF_DISPLAY_NUM = 5;
        /// <summary>
        /// Buff slots under the single boss bar. GetBuffTrans also falls back to these for any boss
        /// health type it does not recognise.
        /// </summary>
        private Transform[] BossBuffs = new Transform[BOSS_BUFF_DISPLAY_NUM];
        private UISprite[] BossBuffIcons = new UISprite[BOSS_BUFF_DISPLAY_NUM];

        private Transform DoubleBossHp;
        private UIProgressBar LeftBossHpProgressBar;
        private UILabel LeftBossName;
        private UIProgressBar RightBossHpProgressBar;
        private UILabel RightBossName;

        // 右下怒气条
        private QYGuageLevelFx ProgressBar_Anger;
        private Transform AngerTrans;
        private Transform AngerTop;

        // 技能名称
        private Vector3 SkillNameL_Pos = Vector3.zero;
        /// <summary>
        /// Resting local positions of the two skill-name banners, captured in InitUI.
        /// UpdateActorSkillName_Handler slides a banner in from x = +1000 or -1000, choosing by the
        /// sign of the stored x.
        /// </summary>
        private Vector3 SkillNameR_Pos = Vector3.zero;
        private Transform SkillNameL;
        private Transform SkillNameR;

        private Transform BtnEscape;                  // 逃跑按钮
        private Transform BtnBarrage;                 // 弹幕按钮

        private UILabel WaveLabel;           // 第几波
        /// <summary>
        /// Number of combat-item slots created whenever at least one usable item exists. Slots
        /// without an item are still created and named "0".
        /// </summary>
        private const int COMBAT_ITEM_DIS_NUM = 3;
        /// <summary>
        /// One QUICombatItem per created slot. It is ticked by UpdateSkillCD, bound to the actor in
        /// InitFightActorController_Handler and started in StartSelectSkill_Handler.
        /// </summary>
        private List<QUICombatItem> commonUICombatItemList = new List<QUICombatItem>();
        private UIGrid CombatItemGrid;

        // 显示警告
        private Transform Warning;
        // 特殊副本白屏提示
        private Transform SpecialPrologue;

        private string[] shortcutIconName;
        private string[] shortcutName;

        // 快捷
        private int[] shortcutId = {
            210025, //攻略
            210016, //公会
            210026, //教学
            210010, //挂机
            210027, //养成
            210063, //本周任务
            211001, //征讨
            210042, //剧情
            210017, //聚奇阁-采集
            210015, //竞技场
            210024, //团队副本  
            210031  //世界boss
        };

        // 聊天
        private QChatPopManager _chatPopManager;
        private QBigExpressionManager _bigExpressionMgr;
        private UILabel lblPrivateChat;
        private Transform _chatFlex;
        private Transform _btnBigEmo;

        private UISprite ImgBgTL;
        private Transform BtnHosting;
        private UISprite ImgHosting;
        private UILabel LabelForbidSkill;

        // 倒计时
        private GameObject CountDown;
        private UILabel CountDownTimeLabel;

        private Camera Camera_UI;
        private UICamera MainUICamera;

        private Transform MaskBg;
        private Transform GuidePrefab;
        private Transform HeadInfo;
        /// <summary>
        /// Energy granted per kill, read once in PreInit. OnFlyEnergy_Finished sends it with
        /// FIGHT_EVENT_DO_ENERGY after the fly-in effect lands.
        /// </summary>
        private int KillRecoveryEnergy;

        // 系统信息
        private UISprite m_SystemSignal;
        private UIProgressBar m_SystemElectricity;
        private UILabel m_SystemTime;

        private Transform BtnShortcut;
        private Transform startFxTrans;

        // 狂暴
        private Transform FinalRageTrans;
        private UILabel FinalRageDesc;
        private UILabel FinalRagePercent;
        /// <summary>
        /// Stays null until the first ShowFinalRageRate call. Being null is what makes that call
        /// load the four parameters and spawn the rage panel effect exactly once.
        /// </summary>
        private List<float> finalRageParm;

        /// <summary>
        /// Home position of the shortcut panel, saved by InitShorcutUI. OnClick_BtnShortcut slides
        /// the panel between this point and 300 units to its left.
        /// </summary>
        private Vector3 shortcutOriPos;
        private Transform shortcutTrans;
        private bool showShortcut;

        /// <summary>
        /// Filled in HideUI with each anchor's layout position as "to" and its off-screen position
        /// as "from", and played by PlayStartAnimation_Handler. They are null until HideUI has run.
        /// </summary>
        private TweenPosition tweenBL;
        private TweenPosition tweenBR;
        private TweenPosition tweenTL;
        private TweenPosition tweenTR;
        private TweenPosition tweenTop;
        private TweenPosition tweenLeft;

        /// <summary>
        /// Set when the battle ready countdown starts. A later non-battle countdown then skips its
        /// own "8_zhunbei_03" effect, because the timed follow-up already plays it.
        /// </summary>
        private bool needPlayCombatReady;
        private QFxManager.FxInfo startFx;
        private QFxManager.FxInfo Fx_Warning;
        /// <summary>
        /// Four reusable banner effects. Slots 0 and 1 belong to the left banner and slots 2 and 3
        /// to the right one; the second of each pair is used only for skills that are not
        /// SKILL_NORMAL.
        /// </summary>
        private QFxManager.FxInfo[] Fx_SkillNameArray = new QFxManager.FxInfo[4];
        /// <summary>
        /// Once set, DoEscape sends no further escape request for the rest of this controller's
        /// life.
        /// </summary>
        private bool hasPressedBtnEscape;
        /// <summary>
        /// Last beast id received by UpdateBeastIcon_Handler. While it is zero or negative,
        /// UpdateAnger_Handler ignores anger updates.
        /// </summary>
        private int BeastId;

        private Transform skill_name_transform;
        /// <summary>
        /// The effects attached to the banner shown last. TweenEnd hides them when the banner
        /// finishes.
        /// </summary>
        private List<Transform> skill_fx;
        private Vector3 skill_name_pos;
        /// <summary>
        /// Accumulated scaled frame time used as elapsed combat time when speed-up is possible. It
        /// advances only while UpdateBattleCountDown runs.
        /// </summary>
        private float combatedTime;

        // 弹幕
        private Transform barrageTrans;
        private Transform barrageTemplate;
        /// <summary>
        /// Lane indices from -3 to 4 currently used by moving barrage messages. At most eight can
        /// be used, and RemoveBarrage frees a lane when its message leaves.
        /// </summary>
        private List<int> lineList = new List<int>();

        /// <summary>
        /// One guide instance per guide type, cloned from GuidePrefab the first time and reused.
        /// HideGuide_Handler finds it here to hide it.
        /// </summary>
        private Dictionary<QFightGuideType, Transform> FightGuideDic = new Dictionary<QFightGuideType, Transform>();

        public QFightActorController myActorController { get; set; }
        public QFightController fightController { get; set; }

        public QFightUIController() { }

        protected override void PreInit()
        {
            // Icon and name arrays match shortcutId by index. A config row whose Para1 is not an
            // integer makes int.Parse throw here, which aborts PreInit.
            shortcutName = new string[shortcutId.Length];
            shortcutIconName = new string[shortcutId.Length];

            for (int i = 0; i < shortcutName.Length; i++)
            {
                MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(shortcutId[i]);
                // Parsing and reprinting Para1 normalises it, so "07" becomes "main_hud_tab_7".
                shortcutIconName[i] = "main_hud_tab_" + int.Parse(cfg.Para1);
                shortcutName[i] = QLanguage.GetLang(LangConfig.MISC_DESC, shortcutId[i]);
            }

            fightData = QFightData.Instance;
            globalData = QYGlobalData.Instance;

            Camera_UI = transform.Find("Root/Camera").GetComponent<Camera>();
            MainUICamera = transform.Find("Root/Camera").GetComponent<UICamera>();
            // The UI event camera stays disabled until skill selection starts.
            // StartSelectSkill_Handler or InitSkillState_Handler switches it back on.
            MainUICamera.enabled = false;

            MiscCfg kill_recovery_cfg = CfgManager.GetConfigById<MiscCfg>(100011);
            KillRecoveryEnergy = int.Parse(kill_recovery_cfg.Para1);

            // Runs last because InitUI reads fightData, globalData and the shortcut arrays filled
            // above.
            InitUI();
        }

        protected override void PostInit()
        {
            // HideUI records the tweens for the entrance animation. CreateSkillNameEffect preloads
            // the four banner effects, which start inactive.
            HideUI();
            CreateSkillNameEffect();

            QUIManager.Instance.FadeScreen(QUIManager.FadeType.FadeIn, 1f, 0f, false);

            SetSystemInfo();
            // Starts a repeating 60-second UI_UPDATE_SYSTEM_TIME timer that
            // UpdateSystemTime_Handler answers by calling SetSystemInfo again. DoDestroy removes
            // this timer.
            QEventCenter.Instance.SendTimerEvent(QEventType.UI_UPDATE_SYSTEM_TIME, null, 60f, false, -1);
        }

        void SetSystemInfo()
        {
            // Battery level arrives on a 0–100 scale and the progress bar takes 0–1, so 75 becomes
            // 0.75.
            m_SystemElectricity.value = (float)SDKManager.batteryState / 100f;

            // Only network states 1 and 2 have signal sprites. Any other value clears the sprite
            // name, which leaves the signal icon without a sprite.
            switch (SDKManager.networkState)
            {
                case 1:
                    m_SystemSignal.spriteName = "xinhao03";
                    break;
                case 2:
                    m_SystemSignal.spriteName = "xinhao01";
                    break;
                default:
                    m_SystemSignal.spriteName = string.Empty;
                    break;
            }

            m_SystemTime.text = System.DateTime.Now.ToShortTimeString();
        }

        /// <summary>
        /// 创建技能名称特效
        /// </summary>
        private void CreateSkillNameEffect()
        {
            for (int i = 0; i < Fx_SkillNameArray.Length; i++)
            {
                // Rebuilds a slot that was never created or whose effect object has been
                // destroyed. GetSkillNameFx calls this method each time, so lost effects are
                // recreated on demand.
                if (Fx_SkillNameArray[i] == null || Fx_SkillNameArray[i].fxObject == null)
                {
                    string fx_file_name = null;
                    switch (i)
                    {
                        case 0:
                            fx_file_name = "8_uiskill03";
                            break;
                        case 1:
                            fx_file_name = "8_uiskill05";
                            break;
                        case 2:
                            fx_file_name = "8_uiskill04";
                            break;
                        case 3:
                            fx_file_name = "8_uiskill06";
                            break;
                    }
                    // Effects are created inactive under this controller.
                    // UpdateActorSkillName_Handler later reparents them under the banner.
                    Fx_SkillNameArray[i] = QFxManager.Instance.CreateFx(fx_file_name, QFxType.UI, transform, Vector3.zero, Quaternion.identity, false, 0f);
                    Fx_SkillNameArray[i].fxObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 根据主角位置返回技能名称特效
        /// </summary>
        /// <param name="left"></param>
        /// <returns></returns>
        private List<Transform> GetSkillNameFx(bool left, int skill_type)
        {
            // For example, a right-side skill that is not SKILL_NORMAL gets slots 2 and 3, while a
            // left-side normal attack gets only slot 0.
            CreateSkillNameEffect();
            List<Transform> list = new List<Transform>();
            if (left)
            {
                list.Add(Fx_SkillNameArray[0].fxObject.transform);
                if (skill_type != (int)QSkillType.SKILL_NORMAL)
                {
                    list.Add(Fx_SkillNameArray[1].fxObject.transform);
                }
            }
            else
            {
                list.Add(Fx_SkillNameArray[2].fxObject.transform);
                if (skill_type != (int)QSkillType.SKILL_NORMAL)
                {
                    list.Add(Fx_SkillNameArray[3].fxObject.transform);
                }
            }
            return list;
        }

        protected override void DoDestroy()
        {
            // The chat and big-expression managers are created in InitUI, so they are null only if
            // InitUI did not get that far.
            if (_chatPopManager != null)
            {
                _chatPopManager.CleanUp();
            }

            if (_bigExpressionMgr != null)
            {
                _bigExpressionMgr.CleanUp();
            }
            // Both timers are removed so that neither fires after this controller is gone. The
            // special prologue timer exists only if ShowSpecialPrologue_Handler ran.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.UI_UPDATE_SYSTEM_TIME);
            QEventCenter.Instance.RemoveTimerEvent(QEventType.UI_HIDE_SPECIAL_PROLOGUE);
        }

        protected override void DoSleepUI()
        {
            // Drag is locked on the fight view while the UI sleeps and unlocked when it wakes.
            // Nothing happens while fightController is not set.
            if (fightController != null)
            {
                fightController.dragView.forbidDrag = true;
            }
        }

        protected override void DoAwakeUI()
        {
            if (fightController != null)
            {
                fightController.dragView.forbidDrag = false;
            }
        }

        /// <summary>
        /// 监听事件
        /// </summary>
        protected override void RegisterEvent()
        {
            // Every handler registered here has a matching UnregisterEvent call with the same
            // delegate, kept in the same order. A new subscription must be added to both methods.
            // Note that the wave counter listens on EventID_Text_Color.
            QEventCenter e = QEventCenter.Instance;
            e.RegisterEvent(QEventType.FIGHT_EVENT_READY_TO_FIGHT, PlayStartAnimation_Handler);						// 表现初始化完毕的回调
            e.RegisterEvent(QEventType.FIGHT_ACTOR_INIT, InitFightActorController_Handler);						    // 可以操作角色的回调
            e.RegisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_STATE, UpdateActorState_Handler);
            e.RegisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_EP, UpdateActorEp_Handler);	                                // 更新能量
            e.RegisterEvent(QEventType.EVENT_SHOW_SKILL_NAME, UpdateActorSkillName_Handler);	                        // 技能
            e.RegisterEvent(QEventType.EventID_FightRoundScript_StartSelectSkill, StartSelectSkill_Handler);
            e.RegisterEvent(QEventType.SKILL_CLEAR_CD, ClearSkillCD_Handler);						        // 清除技能CD
            e.RegisterEvent(QEventType.FIGHT_EVENT_EMIT_SKILL, StartEmitSkill_Handler);							        // 释放技能
            e.RegisterEvent(QEventType.EVENT_UI_FIGHT_LIMIT_SKILL, LimitSkill_Handler);
            e.RegisterEvent(QEventType.EVENT_UI_FIGHT_DISPLAY_BOSS_HP, DisplayBossHp_Handler);						    // 是否是boss
            e.RegisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_BOSS_HP, UpdateBossHp_Handler);						        // boss血量
            e.RegisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_BOSS_HP_STAGE, UpdateBossHpStage_Handler);
            e.RegisterEvent(QEventType.FIGHT_ACTOR_ANGER_UPDATE, UpdateAnger_Handler);							                    // 更新怒气
            e.RegisterEvent(QEventType.FIGHT_EVENT_BUFF_STATE_UPDATE, UpdateBuffState_Handler);
            e.RegisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_BEAST_ICON, UpdateBeastIcon_Handler);
            e.RegisterEvent(QEventType.FIGHT_EVENT_BEAST, BeastAction_Handler);                                        // 怪兽表现
            e.RegisterEvent(QEventType.CS_PUSH_SKILL, OnReceivePushSkill_Handler);                           // 回撤技能
            e.RegisterEvent(QEventType.FIGHT_EVENT_BATTLEOVER, OnBattleOver_Handler);                                    // 战斗结束
            e.RegisterEvent(QEventType.EventID_Text_Color, UpdateWaveIndex_Handler);                                         // 刷新第几波    

            e.RegisterEvent(QEventType.EVENT_UI_FIGHT_SHOW_WARNING, ShowWarning_Handler);                                     // 显示警告  
            e.RegisterEvent(QEventType.EVENT_UI_FIGHT_SHOW_SPECIAL_PROLOGUE, ShowSpecialPrologue_Handler);                                     // 显示特殊副本白屏提示  
            e.RegisterEvent(QEventType.EVENT_UI_FIGHT_SHOW_GUIDE, ShowGuide_Handler);					        // 战斗引导
            e.RegisterEvent(QEventType.FIGHT_EVENT_HIDE_CONTROLLER_GUIDE, HideGuide_Handler);
            e.RegisterEvent(QEventType.EVENT_UI_FIGHT_KILL_TARGET_ADD_ENERGY, KillTargetAddEnergy_Handler);		        // 击杀回复
            e.RegisterEvent(QEventType.FIGHT_EVENT_INIT_SKILL_STATE, InitSkillState_Handler);

            e.RegisterEvent(QEventType.UI_UPDATE_SYSTEMINFO, UpdateSystemInfo_Handler);
            e.RegisterEvent(QEventType.UI_UPDATE_SYSTEM_TIME, UpdateSystemTime_Handler);
            e.RegisterEvent(QEventType.SHOW_READY_COUNTDOWN, PlayReadyCountdown_Handler);
            e.RegisterEvent(QEventType.NOTICE_CHAT_PRIVATE_ALL_REFRESH, RefreshPrivateChatCount_Handler);
        }

        protected override void UnregisterEvent()
        {
            // Mirrors RegisterEvent entry for entry. Leaving a handler out here would keep that
            // handler subscribed after the controller goes away.
            QEventCenter e = QEventCenter.Instance;
            e.UnregisterEvent(QEventType.FIGHT_EVENT_READY_TO_FIGHT, PlayStartAnimation_Handler);
            e.UnregisterEvent(QEventType.FIGHT_ACTOR_INIT, InitFightActorController_Handler);
            e.UnregisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_STATE, UpdateActorState_Handler);
            e.UnregisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_EP, UpdateActorEp_Handler);	                                // 更新能量
            e.UnregisterEvent(QEventType.EVENT_SHOW_SKILL_NAME, UpdateActorSkillName_Handler);	                        // 技能
            e.UnregisterEvent(QEventType.EventID_FightRoundScript_StartSelectSkill, StartSelectSkill_Handler);
            e.UnregisterEvent(QEventType.SKILL_CLEAR_CD, ClearSkillCD_Handler);						        // 清除技能CD
            e.UnregisterEvent(QEventType.FIGHT_EVENT_EMIT_SKILL, StartEmitSkill_Handler);							        // 释放技能
            e.UnregisterEvent(QEventType.EVENT_UI_FIGHT_LIMIT_SKILL, LimitSkill_Handler);
            e.UnregisterEvent(QEventType.EVENT_UI_FIGHT_DISPLAY_BOSS_HP, DisplayBossHp_Handler);						    // 是否是boss
            e.UnregisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_BOSS_HP, UpdateBossHp_Handler);						        // boss血量
            e.UnregisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_BOSS_HP_STAGE, UpdateBossHpStage_Handler);
            e.UnregisterEvent(QEventType.FIGHT_ACTOR_ANGER_UPDATE, UpdateAnger_Handler);							                    // 更新怒气
            e.UnregisterEvent(QEventType.FIGHT_EVENT_BUFF_STATE_UPDATE, UpdateBuffState_Handler);
            e.UnregisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_BEAST_ICON, UpdateBeastIcon_Handler);
            e.UnregisterEvent(QEventType.FIGHT_EVENT_BEAST, BeastAction_Handler);                                        // 怪兽表现
            e.UnregisterEvent(QEventType.CS_PUSH_SKILL, OnReceivePushSkill_Handler);                           // 回撤技能
            e.UnregisterEvent(QEventType.FIGHT_EVENT_BATTLEOVER, OnBattleOver_Handler);                                    // 战斗结束
            e.UnregisterEvent(QEventType.EventID_Text_Color, UpdateWaveIndex_Handler);                                         // 刷新第几波    

            e.UnregisterEvent(QEventType.EVENT_UI_FIGHT_SHOW_WARNING, ShowWarning_Handler);                                     // 显示警告     
            e.UnregisterEvent(QEventType.EVENT_UI_FIGHT_SHOW_SPECIAL_PROLOGUE, ShowSpecialPrologue_Handler);      // 显示特殊副本白屏提示                        
            e.UnregisterEvent(QEventType.EVENT_UI_FIGHT_SHOW_GUIDE, ShowGuide_Handler);					        // 战斗引导
            e.UnregisterEvent(QEventType.FIGHT_EVENT_HIDE_CONTROLLER_GUIDE, HideGuide_Handler);
            e.UnregisterEvent(QEventType.EVENT_UI_FIGHT_KILL_TARGET_ADD_ENERGY, KillTargetAddEnergy_Handler);		        // 击杀回复
            e.UnregisterEvent(QEventType.FIGHT_EVENT_INIT_SKILL_STATE, InitSkillState_Handler);

            e.UnregisterEvent(QEventType.UI_UPDATE_SYSTEMINFO, UpdateSystemInfo_Handler);
            e.UnregisterEvent(QEventType.UI_UPDATE_SYSTEM_TIME, UpdateSystemTime_Handler);
            e.UnregisterEvent(QEventType.SHOW_READY_COUNTDOWN, PlayReadyCountdown_Handler);
            e.UnregisterEvent(QEventType.NOTICE_CHAT_PRIVATE_ALL_REFRESH, RefreshPrivateChatCount_Handler);
        }

        private void UpdateSystemTime_Handler(object param)
        {
            // Fired by the 60-second timer set up in PostInit.
            SetSystemInfo();
        }

        private void UpdateSystemInfo_Handler(object param)
        {
            SetSystemInfo();
        }
        //////////////////////////////////////////////////////////////////////////////////////////
        private void InitUI()
        {
            // Counts the buttons made visible in the top-left grid. The switch near the end sizes
            // ImgBgTL from this count.
            int uiNum = 0;

            // 根节点
            Transform mPanel = transform.Find("Root/Panel");
            // 顶部遮罩
            MaskBg = mPanel.Find("MaskBg");
            // The top mask is shown only in the first combat.
            MaskBg.gameObject.SetActive(QFirstCombat.CombatInstance != null);
            // 七彩弹幕
            barrageTrans = mPanel.Find("BarragePos");
            barrageTemplate = barrageTrans.Find("Template");
            barrageTemplate.gameObject.SetActive(false);

            // 引导预制体
            GuidePrefab = mPanel.Find("Guide");
            GuidePrefab.gameObject.SetActive(false);

            Transform topTrans = mPanel.Find("Anchor_Top");
            Transform topLTrans = mPanel.Find("Anchor_TL");
            Transform btmRTrans = mPanel.Find("Anchor_BR");
            Transform btmLTrans = mPanel.Find("Anchor_BL");
            Transform topRTrans = mPanel.Find("Anchor_TR");
            Transform leftTrans = mPanel.Find("Anchor_Left");
            Transform btmTrans = mPanel.Find("Anchor_Bottom");

            FinalRageTrans = topTrans.Find("FinalRage");
            FinalRageDesc = FinalRageTrans.Find("Panel/Desc").GetComponent<UILabel>();
            FinalRagePercent = FinalRageTrans.Find("Panel/Percent").GetComponent<UILabel>();
            FinalRageTrans.gameObject.SetActive(false);

            // 开场动画
            startFxTrans = topTrans.Find("StartFx");

            // 时间
            Transform sysInfo = topLTrans.Find("Signal");
            m_SystemTime = sysInfo.Find("time").GetComponent<UILabel>();
            m_SystemSignal = sysInfo.Find("Signal").GetComponent<UISprite>();
            m_SystemElectricity = sysInfo.Find("Battery").GetComponent<UIProgressBar>();

            // 左上
            ImgBgTL = topLTrans.Find("BgTL").GetComponent<UISprite>();
            UIGrid grid_TL = ImgBgTL.transform.Find("Grid").GetComponent<UIGrid>();
            // The skill count comes from the first-combat list if there is one, otherwise from the
            // front skill list indexed by talent_type minus one. The loop further down reads skill
            // ids from the same source, so both must agree.
            QFirstCombat mCombatInstance = QFirstCombat.CombatInstance;
            if (mCombatInstance != null)
            {
                ACTOR_SKILL_NUM = mCombatInstance.playerSkillIdList.Count;
            }
            else
            {
                ACTOR_SKILL_NUM = QSkillData.Instance.GetFrontSkillList(((int)QSkillData.Instance.SkillInfo.talent_type) - 1).Count;
            }

            BtnSkills = new Transform[ACTOR_SKILL_NUM];
            UiCdSkills = new QUICDSkill[ACTOR_SKILL_NUM];

            // 倒计时
            CountDown = topTrans.Find("CountDown").gameObject;
            CountDownTimeLabel = CountDown.transform.Find("Time").GetComponent<UILabel>();
            CountDownTimeLabel.text = string.Empty;

            // 警告
            Warning = btmTrans.Find("Warning");
            Warning.gameObject.SetActive(false);

            // 特殊副本提示
            SpecialPrologue = btmTrans.Find("SpecialPrologue");
            SpecialPrologue.gameObject.SetActive(false);
            // 技能名字
            SkillNameL = topTrans.Find("SkillNameL");
            SkillNameL_Pos = SkillNameL.transform.localPosition;
            // Rebuilds the vector from x and y only, so the stored resting position always has z =
            // 0.
            SkillNameL_Pos = new Vector3(SkillNameL_Pos.x, SkillNameL.transform.localPosition.y);
            SkillNameR = topTrans.Find("SkillNameR");
            SkillNameR_Pos = SkillNameR.transform.localPosition;
            SkillNameR_Pos = new Vector3(SkillNameR_Pos.x, SkillNameR.transform.localPosition.y);
            SkillNameL.gameObject.SetActive(false);
            SkillNameR.gameObject.SetActive(false);

            // 聊天
            _chatFlex = btmLTrans.Find("ChatFlex");
            _chatFlex.gameObject.SetActive(false);
            _btnBigEmo = _chatFlex.Find("BigEmotion");
            // The big-emoji button and its ChatFlex parent stay hidden until
            // PlayStartAnimation_Handler shows them outside the first combat.
            UIEventListener.Get(_btnBigEmo.gameObject).onClick = OnClick_BtnBigEmo;
            _btnBigEmo.gameObject.SetActive(false);

            var goPrivatechat = _chatFlex.Find("PrivateChat");
            UIEventListener.Get(goPrivatechat.gameObject).onClick = OnClick_GoPrivateChat;
            lblPrivateChat = goPrivatechat.Find("Count").GetComponent<UILabel>();
            // Seeds the private-chat badge with the current unread count. Later changes arrive
            // through RefreshPrivateChatCount_Handler.
            QFriendData.RefreshPrivateChatCount(lblPrivateChat, QFriendData.Instance.numNotRead);
            // Boss单血条
            BossHp = topRTrans.Find("BossHp");
            BossHpProgressBar = BossHp.GetComponent<UIProgressBar>();
            BossName = BossHp.Find("Name").GetComponent<UILabel>();
            // Builds the five buff slots of the single boss bar. The bar itself stays hidden until
            // DisplayBossHp_Handler reports a boss.
            InitBossBuffsUI(BossHp, BossBuffs, BossBuffIcons, OnPress_BossBuff);
            BossHp.gameObject.SetActive(false);
            // Boss双血条
            DoubleBossHp = topRTrans.Find("DoubleBossHp");
            Transform tBossLeft = DoubleBossHp.Find("BossLeft");
            LeftBossHpProgressBar = tBossLeft.GetComponent<UIProgressBar>();
            LeftBossName = tBossLeft.Find("Name").GetComponent<UILabel>();
            // The left and right halves of the double boss bar each get their own buff slots.
            // GetBuffTrans picks between them by the actor's BossHpType.
            InitBossBuffsUI(tBossLeft, LeftBossBuffs, LeftBossBuffIcons, OnPress_BossBuff);

            Transform tBossRight = DoubleBossHp.Find("BossRight");
            RightBossHpProgressBar = tBossRight.GetComponent<UIProgressBar>();
            RightBossName = tBossRight.Find("Name").GetComponent<UILabel>();
            InitBossBuffsUI(tBossRight, RightBossBuffs, RightBossBuffIcons, OnPress_BossBuff);
            DoubleBossHp.gameObject.SetActive(false);

            // The banner reference assigned here is replaced by SkillNameL or SkillNameR on every
            // banner event.
            skill_name_transform = mPanel.Find("Component/SkillName");

            QCombatInfo info = globalData.CombatInfo;

            // 第几波
            WaveLabel = topTrans.Find("Wave").GetComponent<UILabel>();
            // The wave label is shown only for fights with more than one wave.
            WaveLabel.gameObject.SetActive(info.waveCount > 1);
            bool isAlwaysCountDown = QYGlobalData.Instance.CombatInfo.isAlwaysShowCountdown;
            CountDown.SetActive(isAlwaysCountDown);

            //进入战斗时默认为第一波
            int waveIndex = fightData.WaveIndex;
            // Passed as a string because UpdateWaveIndex_Handler casts its parameter to string.
            UpdateWaveIndex_Handler(waveIndex.ToString());


            BtnBarrage = grid_TL.transform.Find("BtnBarrage");
            // The barrage button is counted toward the grid width only when it is visible, which
            // means outside the first combat.
            if (QFirstCombat.CombatInstance != null)
            {
                BtnBarrage.gameObject.SetActive(false);
            }
            else
            {
                uiNum++;
                BtnBarrage.gameObject.SetActive(true);
            }

            UIEventListener.Get(BtnBarrage.gameObject).onClick = OnClick_BtnBarrage;

            BtnHosting = grid_TL.transform.Find("BtnHosting");
            BtnSpeedUp = grid_TL.transform.Find("BtnSpeedUp");

            BtnShortcut = grid_TL.transform.Find("BtnShortcut");
            BtnShortcut.gameObject.SetActive(false);
            UIEventListener.Get(BtnShortcut.gameObject).onClick = OnClick_BtnShortcut;

            BtnEscape = topRTrans.Find("Escape");
            BtnEscape.gameObject.SetActive(true);
            UIEventListener.Get(BtnEscape.gameObject).onClick = OnClick_BtnEscape;

            ImgSpeedUp = BtnSpeedUp.GetComponent<UISprite>();
            // The speed-up button appears whenever speed-up is possible. Below level 15 it is
            // tinted black but still clickable; OnClick_SpeedUp then shows the level tip instead
            // of changing speed.
            if (fightData.CanSpeedUp())
            {
                uiNum++;
                BtnSpeedUp.gameObject.SetActive(true);
                var show_speed_down = QYPlayerInfoData.Instance.Level >= 15;
                ImgSpeedUp.color = show_speed_down ? Color.white : Color.black;
                SetSpeedSprite();
                UIEventListener.Get(BtnSpeedUp.gameObject).onClick = OnClick_SpeedUp;

                // 加速引导
                if (show_speed_down && fightData.HasGuide(QFightGuideType.SPEED_UP) && QYGlobalData.Instance.CombatSpeedUpIndex == 0)
                {
                    QFightGuideParam param = new QFightGuideParam();
                    param.type = QFightGuideType.SPEED_UP;
                    ShowGuide_Handler(param);
                }
            }
            else
            {
                BtnSpeedUp.gameObject.SetActive(false);
            }

            // Anger, energy, skill slots, escape timing, hosting and the shortcut button are built
            // only outside watching mode. In watching mode those fields stay null, and the
            // handlers that touch anger or skills return early in that mode.
            if (fightData.IsWatchingMode() == false)
            {
                // 右下 怒气
                ProgressBar_Anger = btmRTrans.Find("Anger/Bg/GuageLevelFx").GetComponent<QYGuageLevelFx>();
                ProgressBar_Anger.UICamera = this.Camera_UI;

                AngerTrans = btmRTrans.Find("Anger");
                AngerTop = btmRTrans.Find("Anger/AngerTop");
                LabelForbidSkill = btmRTrans.Find("LabelForbidSkill").GetComponent<UILabel>();
                LabelForbidSkill.gameObject.SetActive(false);

                UILabel angerName = btmRTrans.Find("Anger/AngerName").GetComponent<UILabel>();
                ProtoBuf.CombatDto combat_dto = globalData.CombatInfo.combatDto;
                // When the view is switched, the anger bar is titled with the guest's beast
                // instead of the host's. A beast id of zero or less leaves the label unchanged.
                int beast_id = fightData.NeedSwitchView ? combat_dto.guest_beast_id : combat_dto.host_beast_id;
                if (beast_id > 0)
                {
                    BeastCfg beast_cfg = CfgManager.GetConfigById<BeastCfg>(beast_id);
                    angerName.text = QLanguage.GetLang(LangConfig.BEAST_NAME, beast_cfg.Id);
                }

                // Player buffs reuse the boss-buff builder with eight slots under the left anchor
                // and the player's press handler.
                InitBossBuffsUI(leftTrans, PlayerBuffs, PlayerBuffIcons, OnPress_PlayerBuff);
                // 下方 技能列表
                bar_enegy = btmRTrans.Find("bar_energy").GetComponent<UIProgressBar>();
                bar_enegy.value = (0f);
                EnergyPos = bar_enegy.transform.Find("Pos");
                Label_Enegy = btmRTrans.Find("bar_energy/Value").GetComponent<UILabel>();
                UIGrid grid_Skill = btmRTrans.Find("SkillGrid").GetComponent<UIGrid>();
                Transform skillItem = grid_Skill.transform.Find("TemplateItem");

                // Creates exactly MAX_SKILL_NUM slots: four clones, and on the last pass the
                // template itself, so no unused template is left behind.
                for (int i = 0; i < MAX_SKILL_NUM; i++)
                {
                    Transform sk = i == MAX_SKILL_NUM - 1 ? skillItem : ((GameObject)UnityEngine.Object.Instantiate(skillItem.gameObject)).transform;
                    sk.parent = grid_Skill.transform;
                    sk.LocalNormalize();

                    // 要显示的技能图标
                    if (i < ACTOR_SKILL_NUM)
                    {
                        // Both branches read the skill id from the same list that set
                        // ACTOR_SKILL_NUM, so index i is always in range here.
                        int skill_id = mCombatInstance != null ? mCombatInstance.playerSkillIdList[i] : QSkillData.Instance.GetFrontSkillList(((int)QSkillData.Instance.SkillInfo.talent_type) - 1)[i];
                        SkillCfg skillCfg = CfgManager.GetConfigById<SkillCfg>(skill_id);

                        BtnSkills[i] = sk;
                        // StartEmitSkill_Handler, ClearSkillCD_Handler and
                        // OnReceivePushSkill_Handler recover the skill id from the end of this
                        // name with QCommon.GetIntFromStringEnding, so the name must keep ending
                        // in the id.
                        BtnSkills[i].name = "Skill_" + skillCfg.Id;

                        UiCdSkills[i] = BtnSkills[i].gameObject.AddComponent<QUICDSkill>();
                        // The cooldown component learns its slot index and the total skill count
                        // here. It is bound to the actor later, in
                        // InitFightActorController_Handler.
                        UiCdSkills[i].skillIndex = i;
                        UiCdSkills[i].frontSkillCount = ACTOR_SKILL_NUM;
                    }
                    else // 不显示的技能图标， 隐藏相应控件
                    {
                        // An unused slot keeps its frame in the grid so the layout does not shift,
                        // but its icon, masks, cost and tolerance children are hidden.
                        Transform tCost = sk.Find("Cost");
                        Transform tTolerance = sk.Find("Tolerance");
                        Transform tMask = sk.Find("img_mask");
                        Transform tMaskTop = sk.Find("img_mask_top");
                        Transform skillIcon = sk.Find("img_icon");

                        skillIcon.gameObject.SetActive(false);
                        tMask.gameObject.SetActive(false);
                        tMaskTop.gameObject.SetActive(false);
                        tCost.gameObject.SetActive(false);
                        tTolerance.gameObject.SetActive(false);
                    }
                }

                grid_Skill.repositionNow = true;

                BtnEscape.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Btn_Escape");

                bool canEscape = fightData.CanEscape();
                BtnEscape.gameObject.SetActive(canEscape);

                if (canEscape)// 可以逃跑
                {
                    CombatDescCfg cfg = QYGlobalData.Instance.CombatInfo.combatCfg;
                    // When the combat config sets an escape delay, the button starts disabled and
                    // a countdown component re-enables it through ShowBtnEscape once the time runs
                    // out.
                    if (cfg != null && cfg.EscapeTime > 0)
                    {
                        QCommon.SetBtnEnabled(BtnEscape, false);
                        Transform descCountdown = BtnEscape.Find("Countdown");
                        QUICountdown scriptCountdown = descCountdown.gameObject.AddComponent<QUICountdown>();
                        scriptCountdown.StartCountdown(cfg.EscapeTime, ShowBtnEscape);
                    }
                }

                // 托管等级
                ImgHosting = BtnHosting.GetComponent<UISprite>();
                // Hosting is hidden below level 15. From 15 to 19 it is shown tinted black, and
                // clicking it only shows the level-20 tip from OnClick_BtnHosting.
                if (QYPlayerInfoData.Instance.Level < 15)
                {
                    BtnHosting.gameObject.SetActive(false);
                }
                else
                {
                    uiNum++;
                    BtnHosting.gameObject.SetActive(true);
                    UIEventListener.Get(BtnHosting.gameObject).onClick = OnClick_BtnHosting;
                    if (QYPlayerInfoData.Instance.Level < 20)
                    {
                        ImgHosting.color = Color.black;
                    }
                }

                // The shortcut button becomes visible once the player reaches the level read from
                // this config row.
                MiscCfg cfg_showDesc = CfgManager.GetConfigById<MiscCfg>(220019);
                int level = int.Parse(cfg_showDesc.Para1);
                if (QYPlayerInfoData.Instance.Level >= level)
                {
                    uiNum++;
                    BtnShortcut.gameObject.SetActive(true);
                }
            }
            else // 观战
            {
                btmRTrans.gameObject.SetActive(false);
                leftTrans.gameObject.SetActive(false);
                BtnHosting.gameObject.SetActive(false);
                BtnEscape.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Btn_Leave");
            }

            grid_TL.repositionNow = true;

            HeadInfo = transform.Find("Root/HeadInfo");
            // With zero or one visible button the background is turned off. Otherwise it grows 80
            // units per extra button: three buttons give 80 × 2 + 40 = 200.
            switch (uiNum)
            {
                case 0:
                case 1:
                    ImgBgTL.enabled = false;
                    break;
                default:
                    ImgBgTL.width = 80 * (uiNum - 1) + 40;
                    break;
            }

            // 聊天气泡
            _chatPopManager = new QChatPopManager();
            // Chat bubbles are parented to HeadInfo and cloned from the ChatPopPerfab template.
            // Update ticks both managers with unscaled time.
            _chatPopManager.Init(QChatPopManager.WorkingType.Battle, this.HeadInfo, mPanel.Find("Component/ChatPopPerfab").gameObject);
            _bigExpressionMgr = new QBigExpressionManager();
            _bigExpressionMgr.Init(QBigExpressionManager.WorkingType.Battle);

            // Builds the shortcut panel from shortcutName and shortcutIconName, which PreInit
            // filled.
            InitShorcutUI();

            CombatItemGrid = btmRTrans.Find("CombatItemGrid").GetComponent<UIGrid>();
            InitCombatItemUI();

            // Labels are set from language keys after the layout is built.
            UILabel barrageLabel = BtnBarrage.Find("Label").GetComponent<UILabel>();
            barrageLabel.text = QLanguage.GetLangCustom("Battle_TuCao");
            UILabel escapeLabel = BtnEscape.Find("Label").GetComponent<UILabel>();
            escapeLabel.text = QLanguage.GetLangCustom("Btn_Escape");
            UILabel countDownLabel = CountDown.transform.Find("Text").GetComponent<UILabel>();
            countDownLabel.text = QLanguage.GetLangCustom("Common_LeftTime") + ":";
            FinalRageDesc.text = QLanguage.GetLangCustom("FinalRageDesc");
            UILabel shortcutLabel = BtnShortcut.Find("Label").GetComponent<UILabel>();
            shortcutLabel.text = QLanguage.GetLangCustom("CHATSHAREWINDOW_TAB_5");
            UILabel speedUpLabel = BtnSpeedUp.Find("Label").GetComponent<UILabel>();
            speedUpLabel.text = QLanguage.GetLangCustom("Battle_JiaSu");
        }

        /// <summary>
        /// 设置战斗Buff
        /// </summary>
        private void InitCombatItemUI()
        {
            List<CombatItemDto> list = new List<CombatItemDto>();
            // Items are listed only outside the first combat and not to a watcher (whose bottom-right
            // anchor is hidden); otherwise the list stays empty and the grid is hidden.
            if (QFirstCombat.CombatInstance == null && !fightData.IsWatchingMode())
            {
                List<int> itemTypeList = new List<int>();
                // The time-limit config row is combatType + 1. Its AvailableCombatitem value is a
                // semicolon list of item types, so "2;5" yields the types 2 and 5.
                CombatTimeLimitCfg timeCfg = CfgManager.GetConfigById<CombatTimeLimitCfg>((int)QYGlobalData.Instance.CombatInfo.combatType + 1);
                if (!string.IsNullOrEmpty(timeCfg.AvailableCombatitem))
                {
                    string[] ss = timeCfg.AvailableCombatitem.Split(';');
                    if (ss.Length > 0)
                    {
                        for (int i = 0; i < ss.Length; i++)
                        {
                            itemTypeList.Add(int.Parse(ss[i]));
                        }
                    }
                }
                for (int i = 0; i < QYBagData.Instance.BagGoods.CombatItemList.Count; i++)
                {
                    CombatItemDto item = QYBagData.Instance.BagGoods.CombatItemList[i];
                    CombatItemCfg cfg = CfgManager.GetConfigById<CombatItemCfg>(item.config_id);
                    // Only bag items flagged is_common whose config type is in the allowed list
                    // are shown.
                    if (itemTypeList.Contains(cfg.Type) && item.is_common)
                    {
                        list.Add(item);
                    }
                }
            }
            if (list.Count > 0)
            {
                Transform skillItem = CombatItemGrid.transform.Find("TemplateItem");
                skillItem.gameObject.SetActive(false);
                // Always creates COMBAT_ITEM_DIS_NUM slots. With two usable items, the slots are
                // named after those two config ids and the third is named "0".
                for (int i = 0; i < COMBAT_ITEM_DIS_NUM; i++)
                {
                    Transform sk = ((GameObject)UnityEngine.Object.Instantiate(skillItem.gameObject)).transform;
                    sk.parent = CombatItemGrid.transform;
                    sk.gameObject.SetActive(true);
                    sk.name = i < list.Count ? list[i].config_id.ToString() : "0";
                    sk.LocalNormalize();
                    QUICombatItem uiItemCD = sk.gameObject.AddComponent<QUICombatItem>();
                    commonUICombatItemList.Add(uiItemCD);
                }
                CombatItemGrid.repositionNow = true;
            }
            else
            {
                // With no usable item, the whole item grid is hidden and commonUICombatItemList
                // stays empty.
                CombatItemGrid.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 显示逃跑按钮
        /// </summary>
        private void ShowBtnEscape()
        {
            // Called by the escape countdown that InitUI starts when the combat config sets an
            // escape delay.
            QCommon.SetBtnEnabled(BtnEscape, true);
        }

        /// <summary>
        /// 设置Buff
        /// </summary>
        private void InitBossBuffsUI(Transform parent, Transform[] buff_trans, UISprite[] buff_icons, UIEventListener.BoolDelegate callback)
        {
            // Shared by the boss, left-boss, right-boss and player buff rows. Like the skill grid,
            // the last slot reuses the template itself.
            UIGrid grid = parent.Find("BuffGrid").GetComponent<UIGrid>();
            Transform buff = grid.transform.Find("TemplateItem");
            buff.gameObject.SetActive(false);
            for (int i = 0; i < buff_trans.Length; i++)
            {
                Transform tan = i == buff_trans.Length - 1 ? buff : ((GameObject)UnityEngine.Object.Instantiate(buff.gameObject)).transform;
                // The index name is only a placeholder. UpdateBuffState_Handler renames each shown
                // slot to "buff_<id>", which the press handlers parse.
                tan.name = i.ToString();
                tan.gameObject.SetActive(true);
                tan.parent = grid.transform;
                tan.LocalNormalize();
                buff_trans[i] = tan;
                buff_icons[i] = tan.Find("Icon").GetComponent<UISprite>();
                // The press callback fires on both press and release. The boss and player handlers
                // open the description popup on press and close it on release.
                UIEventListener.Get(tan.gameObject).onPress = callback;
            }
            grid.repositionNow = true;
            // All slots start hidden after the grid is flagged for repositioning.
            // UpdateBuffState_Handler turns on only as many as there are buffs with icons.
            for (int i = 0; i < buff_trans.Length; i++)
            {
                buff_trans[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 托管
        /// </summary>
        /// <param name="param"></param>
        private void OnClick_BtnHosting(object param)
        {
            // The %1 placeholder in the tip is replaced with the required level of 20.
            if (QYPlayerInfoData.Instance.Level < 20)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_HostLevelLimit").Replace("%1", 20.ToString()), QAutoTipType.AUTOTIP_WARNING, QAutoTipPos.AUTOTIP_POS_MESSAGEBOX, 0f);
                return;
            }

            // Toggles the global hosting flag through ChangeHosting, which ignores the request in
            // watching mode or before combat has started.
            ChangeHosting(!QYGlobalData.Instance.IsHosting);
        }

        /// <summary>
        /// 设置加速状态
        /// </summary>
        private void SetSpeedSprite()
        {
            // The sprite name is "x" followed by the speed step. Speed index 1 shows "x2", and
            // "x1" is shown whenever speed-up is still locked.
            ImgSpeedUp.spriteName = "x" + (fightData.IsSpeedUpUnlock() ? QYGlobalData.Instance.CombatSpeedUpIndex + 1 : 1);
        }

        /// <summary>
        /// 加速
        /// </summary>
        /// <param name="obj"></param>
        private void OnClick_SpeedUp(GameObject obj)
        {
            if (QYPlayerInfoData.Instance.Level < 15)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_SpeedUpLevelLimit").Replace("%1", 15.ToString()), QAutoTipType.AUTOTIP_WARNING, QAutoTipPos.AUTOTIP_POS_MESSAGEBOX, 0f);
            }
            else
            {
                fightData.AddSpeed();
                SetSpeedSprite();
            }

            // The speed-up guide is hidden on every click, even when the level tip was shown
            // instead.
            QEventCenter.Instance.SendEvent(QEventType.FIGHT_EVENT_HIDE_CONTROLLER_GUIDE, QFightGuideType.SPEED_UP);
        }

        /// <summary>
        /// 是否托管
        /// </summary>
        /// <param name="isHosting"></param>
        private void ChangeHosting(bool isHosting)
        {
            if (fightData.IsWatchingMode())
            {
                return;
            }

            // Before combat starts the request is dropped, so the global flag, the AI request and
            // the button image are all left unchanged.
            if (fightData.IsCombatStarted)
            {
                QYGlobalData.Instance.IsHosting = isHosting;
                fightData.RequestEnableAI(isHosting);
                SetHostImg(isHosting);
            }
        }

        /// <summary>
        /// 设置自动战斗图片
        /// </summary>
        /// <param name="isHosting"></param>
        private void SetHostImg(bool isHosting)
        {
            // The forbid-skill label is refreshed only while the player's actor is alive. For a
            // dead actor it keeps the death text that UpdateLabelForbidSkill set.
            if (myActorController != null && myActorController.ActorState == (int)QActorCombatState.ALIVE)
            {
                UpdateLabelForbidSkill();
            }

            UILabel label = BtnHosting.Find("Label").GetComponent<UILabel>();
            if (isHosting)
            {
                label.text = QLanguage.GetLangCustom("Hud_InHosting");
                ImgHosting.spriteName = "hosting2";
            }
            else
            {
                label.text = QLanguage.GetLangCustom("Hosting");
                ImgHosting.spriteName = "hosting1";
            }
        }

        /// <summary>
        /// 更新技能冷却
        /// </summary>
        /// <param name="deltaTime"></param>
        public void UpdateSkillCD(float deltaTime)
        {
            // Called from outside this class with the frame time. It ticks every skill slot and
            // combat-item slot, except in watching mode, where no skill slots exist.
            if (fightData.IsWatchingMode()) { return; }

            for (int i = 0; i < UiCdSkills.Length; i++)
            {
                if (UiCdSkills[i] != null)
                {
                    UiCdSkills[i].UpdateCD(deltaTime);
                }
            }
            for (int i = 0; i < commonUICombatItemList.Count; i++)
            {
                if (commonUICombatItemList[i] != null)
                    commonUICombatItemList[i].UpdateCD(deltaTime);
            }
        }

        private void InitShorcutUI()
        {
            // One button is created per shortcutId and named with that id. OnClick_ShortcutItem
            // parses the name back.
            Transform LeftTrans = transform.Find("Root/Panel/Anchor_Left");
            shortcutTrans = LeftTrans.Find("Shortcut");
            UIGrid grid = LeftTrans.Find("Shortcut/Grid").GetComponent<UIGrid>();

            Transform itemTemplate = grid.transform.Find("ItemTemplate");
            itemTemplate.gameObject.SetActive(false);
            for (int i = 0; i < shortcutId.Length; i++)
            {
                Transform tran = ((GameObject)UnityEngine.Object.Instantiate(itemTemplate.gameObject)).transform;
                tran.gameObject.SetActive(true);
                tran.parent = grid.transform;
                tran.name = shortcutId[i].ToString();
                tran.LocalNormalize();
                UIEventListener.Get(tran.gameObject).onClick = OnClick_ShortcutItem;

                UISprite sprite = tran.Find("Icon").GetComponent<UISprite>();
                sprite.spriteName = shortcutIconName[i];

                UILabel label = tran.Find("Label").GetComponent<UILabel>();
                label.text = shortcutName[i];
            }

            grid.repositionNow = true;
            // The home position is saved after the grid is flagged, and the panel starts hidden
            // until the shortcut button is clicked.
            shortcutOriPos = shortcutTrans.localPosition;
            shortcutTrans.gameObject.SetActive(false);
        }

        private void OnClick_ShortcutItem(GameObject obj)
        {
            // The name is the shortcut id set in InitShorcutUI. Id 210063 opens UI_Bag directly;
            // every other id goes to QTaskFunctionData.
            int param = int.Parse(obj.name);

            switch (param)
            {
                case 210063: //本周任务
                    {
                        QUIManager.Instance.CreateUI("UI_Bag");
                        break;
                    }
                default:
                    {
                        QTaskFunctionData.Instance.FunctionMethodById(param);
                        break;
                    }
            }
        }

        private void OnClick_BtnShortcut(GameObject obj)
        {
            // The panel is made active on both show and hide. When hidden it remains active but
            // sits 300 units left of its home.
            shortcutTrans.gameObject.SetActive(true);
            showShortcut = !showShortcut;
            var tween = shortcutTrans.GetComponent<TweenPosition>();
            if (tween == null)
                tween = shortcutTrans.gameObject.AddComponent<TweenPosition>();
            tween.ResetToBeginning();

            if (showShortcut)
            {
                // For a home position of (-500, 100), showing slides the panel from (-800, 100) to
                // (-500, 100). Hiding plays the reverse over 0.3 s.
                tween.from = new Vector3(shortcutOriPos.x - 300, shortcutOriPos.y, 0);
                tween.to = shortcutOriPos;
            }
            else
            {
                tween.from = shortcutOriPos;
                tween.to = new Vector3(shortcutOriPos.x - 300, shortcutOriPos.y, 0);
            }
            tween.duration = 0.3f;
            tween.PlayForward();
        }

        /// <summary>
        /// 隐藏界面
        /// </summary>
        private void HideUI()
        {
            Transform mPanel = transform.Find("Root/Panel");
            Transform topTrans = mPanel.Find("Anchor_Top");
            Transform topRTrans = mPanel.Find("Anchor_TR");
            Transform topLTrans = mPanel.Find("Anchor_TL");
            Transform btmRTrans = mPanel.Find("Anchor_BR");
            Transform leftTrans = mPanel.Find("Anchor_Left");
            Transform btmLTrans = mPanel.Find("Anchor_BL");

            tweenBR = btmRTrans.GetComponent<TweenPosition>();
            tweenTR = topRTrans.GetComponent<TweenPosition>();
            tweenTop = topTrans.GetComponent<TweenPosition>();
            tweenTL = topLTrans.GetComponent<TweenPosition>();
            tweenLeft = leftTrans.GetComponent<TweenPosition>();
            tweenBL = btmLTrans.GetComponent<TweenPosition>();

            // Each anchor's current position becomes the tween target before the anchor is moved
            // away, so the entrance animation ends exactly on the prefab layout.
            tweenBR.to = btmRTrans.localPosition;
            tweenBL.to = btmLTrans.localPosition;
            tweenTR.to = topRTrans.localPosition;
            tweenTop.to = topTrans.localPosition;
            tweenTL.to = topLTrans.localPosition;
            tweenLeft.to = leftTrans.localPosition;

            // Pushes each anchor off screen: top up 200, top-right right 1000, bottom-right down
            // 300, bottom-left down 200, top-left left 1000, left panel left 200. A top anchor at
            // (0, 320) therefore tweens back from (0, 520).
            topTrans.localPosition += new Vector3(0, 200);
            topRTrans.localPosition += new Vector3(1000, 0);
            btmRTrans.localPosition += new Vector3(0, -300);
            btmLTrans.localPosition += new Vector3(0, -200);
            topLTrans.localPosition += new Vector3(-1000, 0);
            leftTrans.localPosition += new Vector3(-200, 0);

            tweenBR.from = btmRTrans.localPosition;
            tweenBL.from = btmLTrans.localPosition;
            tweenTR.from = topRTrans.localPosition;
            tweenTop.from = topTrans.localPosition;
            tweenTL.from = topLTrans.localPosition;
            tweenLeft.from = leftTrans.localPosition;
        }

        private void PlayReadyCountdown_Handler(object param)
        {
            // The parameter must be a boxed bool. True starts the battle ready sequence; false
            // plays only the closing effect, and only when the battle sequence has not already
            // run.
            bool isBattle = (bool)param;
            if (isBattle)
            {
                needPlayCombatReady = true;
                // After the first effect's particle duration, a one-shot timer plays
                // "8_zhunbei_03" for 10 s. PlayStartFx returns 0 outside normal join, so the
                // follow-up is then scheduled at once.
                float fx_time = PlayStartFx("8_zhunbei_02");
                QEventCenter.Instance.SendTimerActionEvent(QEventType.UI_DESTROY_GAMEOBJECT, delegate (object newValue) {
                    PlayStartFx("8_zhunbei_03", 10f);
                }, null, fx_time, false, 1);
            }
            else if (!needPlayCombatReady)
            {
                PlayStartFx("8_zhunbei_03", 10f);
            }
        }

        /// <summary>
        /// 播放开场特效
        /// </summary>
        private float PlayStartFx(string fxName, float duration = 0)
        {
            float fx_time = 0;
            // Start effects play only for the NORMAL join type. For other join types nothing is
            // created and 0 is returned.
            if (globalData.CombatInfo.joinCombatType == ProtoBuf.JoinCombatType.NORMAL)
            {
                // 删除上次的特效
                if (startFx != null && startFx.fxObject != null)
                {
                    // Only one start effect exists at a time; a new one first releases the
                    // previous one.
                    QFxManager.Instance.ReleaseFx(startFx);
                    startFx = null;
                }
                // 创建新特效
                startFx = QFxManager.Instance.CreateFx(fxName, QFxType.UI, startFxTrans, Vector3.zero, Quaternion.identity, true, duration);       // 不需要手动销毁
                if (startFx != null && startFx.fxObject != null)
                {
                    Transform trans = startFx.fxObject.transform;
                    trans.LocalNormalize();
                    trans.localScale = Vector3.one * 200f;
                    // The returned particle duration lets callers chain the next effect, as
                    // PlayReadyCountdown_Handler does.
                    fx_time = QFxManager.GetParticleDuration(startFx.fxObject.transform);
                }
            }
            return fx_time;
        }

        private void PlayStartAnimation_Handler(object param)
        {
            // Chat and big-emoji buttons appear with the entrance animation, and only outside the
            // first combat.
            _chatFlex.gameObject.SetActive(QFirstCombat.CombatInstance == null);
            _btnBigEmo.gameObject.SetActive(QFirstCombat.CombatInstance == null);
            // Plays the six anchor tweens prepared by HideUI over 0.5 s. If HideUI has not run,
            // these fields are null.
            UITweener.Begin<TweenPosition>(tweenBR.gameObject, 0.5f);
            UITweener.Begin<TweenPosition>(tweenBL.gameObject, 0.5f);
            UITweener.Begin<TweenPosition>(tweenTL.gameObject, 0.5f);
            UITweener.Begin<TweenPosition>(tweenTR.gameObject, 0.5f);
            UITweener.Begin<TweenPosition>(tweenTop.gameObject, 0.5f);
            UITweener.Begin<TweenPosition>(tweenLeft.gameObject, 0.5f);
            // When other players must still join, a 15-second waiting effect plays through
            // PlayStartFx.
            if (fightData.NeedWaitOthers())
            {
                PlayStartFx("8_zhunbei_01", 15f);
            }
        }

        /// <summary>
        /// 把客户端Actor层和UI层关联起来
        /// </summary>
        /// <param name="param"></param>
        private void InitFightActorController_Handler(object param)
        {
            // Binds the player's actor to every skill slot and combat-item slot, so cooldowns can
            // read actor state from now on.
            myActorController = (QFightActorController)param;
            for (int i = 0; i < UiCdSkills.Length; i++)
            {
                if (UiCdSkills[i] != null)
                {
                    UiCdSkills[i].SetActorController(myActorController);
                }
            }

            for (int i = 0; i < commonUICombatItemList.Count; i++)
            {
                if (commonUICombatItemList[i] != null)
                    commonUICombatItemList[i].SetActorController(myActorController);
            }

            // 托管状态初始话
            if (BtnHosting != null && BtnHosting.gameObject.activeSelf)
            {
                SetHostImg(QYGlobalData.Instance.IsHosting);
            }
        }

        private void UpdateWaveIndex_Handler(object param)
        {
            if (WaveLabel != null)
            {
                // Activity and treasure-map fights show the wave number alone. Every other type
                // appends the total, so "2" with five waves becomes "2/5" in place of %1.
                string text = (string)param;
                QCombatInfo level = globalData.CombatInfo;
                switch (level.combatType)
                {
                    case ProtoBuf.CombatType.COMBAT_ACTIVITY:
                    case ProtoBuf.CombatType.COMBAT_TREASURE_MAP:
                        {
                            break;
                        }
                    default:
                        {
                            text = text + "/" + level.waveCount;
                            break;
                        }
                }
                WaveLabel.text = QLanguage.GetLangCustom("Fight_WaveNum").Replace("%1", text);
            }
        }

        /// <summary>
        /// 显示特殊副本提示
        /// </summary>
        /// <param name="param"></param>
        private void ShowSpecialPrologue_Handler(object param)
        {
            // Expects the keys "ctx" for the text and "duration" for a boxed float. A missing key
            // throws, and a boxed value of another numeric type fails the float cast.
            Dictionary<string, object> dict = param as Dictionary<string, object>;
            string text = dict["ctx"] as string;
            float show_time = (float)dict["duration"];

            SpecialPrologue.gameObject.SetActive(true);
            SpecialPrologue.Find("Label").GetComponent<UILabel>().text = text;

            // A one-shot timer receives SpecialPrologue as its argument and deactivates it after
            // the given duration. DoDestroy removes this timer.
            QEventCenter.Instance.SendTimerActionEvent(QEventType.UI_HIDE_SPECIAL_PROLOGUE, delegate (object o1) {
                Transform trans = (Transform)o1;
                trans.gameObject.SetActive(false);
            }, SpecialPrologue, show_time, false, 1);
        }

        /// <summary>
        /// 显示警告
        /// </summary>
        /// <param name="param"></param>
        private void ShowWarning_Handler(object param)
        {
            Dictionary<string, object> dict = param as Dictionary<string, object>;
            bool isShow = (bool)dict["is_show"];
            string desc = dict["desc"] as string;

            Warning.gameObject.SetActive(isShow);
            if (isShow)
            {
                // The warning effect is created once, at the Warning widget's world position, and
                // only toggled afterwards. Hiding before any show does nothing to it.
                if (Fx_Warning == null)
                {
                    Fx_Warning = QFxManager.Instance.CreateFx("8_boss_sg", QFxType.UI, transform, Vector3.zero, Quaternion.identity, false, 0f);
                    Fx_Warning.fxObject.transform.position = Warning.position;
                }
                Fx_Warning.fxObject.SetActive(true);
                Warning.Find("Label").GetComponent<UILabel>().text = desc;
            }
            else if (Fx_Warning != null)
            {
                Fx_Warning.fxObject.SetActive(false);
            }
        }

        /// <summary>
        /// 显示指引
        /// </summary>
        /// <param name="param"></param>
        private void ShowGuide_Handler(object param)
        {
            QFightGuideParam guide_param = (QFightGuideParam)param;
            Transform tGuide = null;
            // A guide type is cloned from GuidePrefab the first time it is requested and reused on
            // every later request.
            if (FightGuideDic.ContainsKey(guide_param.type))
                tGuide = FightGuideDic[guide_param.type];
            else
            {
                tGuide = ((GameObject)GameObject.Instantiate(GuidePrefab.gameObject)).transform;
                FightGuideDic.Add(guide_param.type, tGuide);
            }

            tGuide.gameObject.SetActive(true);
            UISprite sTex = tGuide.Find("Frame").GetComponent<UISprite>();
            Transform tFinger = tGuide.Find("Finger");
            Transform tDesc = tGuide.Find("Desc");

            switch (guide_param.type)
            {
                case QFightGuideType.SKILL: // 技能 
                    // The skill guide attaches to the transform given in the parameter: a 108×108
                    // frame with the finger flipped 180° and placed at (0, 54), on its top edge.
                    tGuide.parent = guide_param.trans;
                    tGuide.LocalNormalize();
                    tDesc.gameObject.SetActive(false);
                    tFinger.gameObject.SetActive(true);
                    sTex.width = 108; sTex.height = 108;
                    tFinger.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
                    tFinger.localPosition = new Vector3(0, sTex.height / 2f);
                    break;
                case QFightGuideType.BEAST: // 怒气条
                    // The beast guide sits on the anger bar and uses integer halves of a 120×140
                    // frame: frame at (55, 60), finger at (50, 140) and description at (120, 200).
                    tGuide.parent = AngerTrans;
                    tGuide.LocalNormalize();
                    tFinger.gameObject.SetActive(true);
                    tDesc.gameObject.SetActive(true);
                    UILabel lbl = tDesc.Find("Label").GetComponent<UILabel>();
                    lbl.text = QLanguage.GetLangCustom("Guide_FightBeast");
                    // Tapping the description hides this guide and asks for the beast description
                    // through FIGHT_EVENT_NOTIFY_BEAST_DESC.
                    UIEventListener.Get(tDesc.gameObject).onClick = OnClick_GuideBeast;
                    sTex.width = 120;
                    sTex.height = 140;
                    sTex.transform.localPosition = new Vector3(sTex.width / 2 - 5, sTex.height / 2 - 10);
                    tFinger.rotation = Quaternion.Euler(new Vector3(180f, 0, 0f));
                    tFinger.localPosition = new Vector3(sTex.width / 2 - 10, sTex.height);
                    tDesc.localPosition = new Vector3(sTex.width / 2 + 60, sTex.height + 60);
                    break;
                case QFightGuideType.SPEED_UP: // 加速按钮
                    // The speed-up guide puts a 90×90 frame on the button with an unrotated finger
                    // at (0, -45), below it.
                    tGuide.parent = BtnSpeedUp;
                    tGuide.LocalNormalize();
                    tDesc.gameObject.SetActive(false);
                    tFinger.gameObject.SetActive(true);
                    sTex.width = 90; sTex.height = 90;
                    tFinger.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                    tFinger.localPosition = new Vector3(0, -sTex.height / 2f);
                    break;
            }
        }

        private void OnClick_GuideBeast(GameObject obj)
        {
            HideGuide_Handler(QFightGuideType.BEAST);
            QEventCenter.Instance.SendEvent(QEventType.FIGHT_EVENT_NOTIFY_BEAST_DESC, null);
        }

        /// <summary>
        /// 隐藏指引
        /// </summary>
        /// <param name="param"></param>
        private void HideGuide_Handler(object param)
        {
            // The parameter arrives as a boxed QFightGuideType from OnClick_SpeedUp and
            // OnClick_GuideBeast. Unboxing it to int is allowed because int is the enum's
            // underlying type. Types that were never shown are ignored.
            QFightGuideType type = (QFightGuideType)(int)param;
            if (FightGuideDic.ContainsKey(type))
                FightGuideDic[type].gameObject.SetActive(false);
        }

        private void OnPress_PlayerBuff(GameObject obj, bool ispress)
        {
            if (ispress)
            {
                // The slot name is "buff_<id>", set by UpdateBuffState_Handler. Direction 0 places
                // the popup for the player's buffs, and the boss handler uses 1.
                int buff_id = QCommon.GetIntFromStringEnding(obj.name);
                ShowBuffDesc(obj, buff_id, 0);
            }
            else
            {
                QUIManager.Instance.RemovePopupUI();
            }
        }

        private void OnPress_BossBuff(GameObject obj, bool ispress)
        {
            if (ispress)
            {
                int buff_id = QCommon.GetIntFromStringEnding(obj.name);
                ShowBuffDesc(obj, buff_id, 1);
            }
            else
            {
                QUIManager.Instance.RemovePopupUI();
            }
        }

        private void ShowBuffDesc(GameObject obj, int buff_id, int direction)
        {
            string title = QLanguage.GetLang(LangConfig.BUFF_NAME, buff_id);
            string content = QLanguage.GetLang(LangConfig.BUFF_DESC, buff_id);
            // The popup gets the buff's localised name as its title, an empty second line and the
            // description as its body, offset by (50, 50) from the pressed slot.
            Dictionary<string, object> dict = new Dictionary<string, object>()
            {
                { "text1", title },
                { "text2", string.Empty },
                { "content", content }
            };
            QUIManager.Instance.CreatePopupUI(obj, direction, new Vector2(50, 50), dict);
        }
        /// <summary>
        /// 逃跑
        /// </summary>
        private void OnClick_BtnEscape(object param)
        {
            if (fightData.IsWatchingMode() == false)// 不是观战
            {
                // In a normal fight a confirmation popup appears and only its OK button calls
                // DoEscape. In watching mode the request goes out without confirmation.
                List<string> txtList = new List<string>() { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
                List<QCommonPopupUIController.Callback> cbList = new List<QCommonPopupUIController.Callback>() { null, DoEscape };
                QCommon.CreateCommonPopup(QLanguage.GetLangCustom("Fight_Escape_Desc"), txtList, cbList);
            }
            else
            {
                DoEscape();
            }
        }

        private void DoEscape()
        {
            if (!hasPressedBtnEscape)
            {
                hasPressedBtnEscape = true;
                fightData.RequestEscape();
            }
        }

        /// <summary>
        /// 打开弹幕
        /// </summary>
        /// <param name="obj"></param>
        private void OnClick_BtnBarrage(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_Barrage");
        }

        /// <summary>
        /// 控制技能是否可以点击
        /// </summary>
        /// <param name="param"></param>
        private void LimitSkill_Handler(object param)
        {
            // True disables every real skill slot and false enables them again. Watching mode has
            // no slots, so it returns early.
            if (fightData.IsWatchingMode())
            {
                return;
            }

            bool value = (bool)param;
            for (int i = 0; i < ACTOR_SKILL_NUM; i++)
            {
                UiCdSkills[i].IsEnabled = !value;
            }
        }

        private void UpdateAnger_Handler(object param)
        {
            if (fightData.IsWatchingMode()) { return; }

            if (BeastId > 0)
            {
                // Anger is scaled into the guage's range: 500 gives 0.35 and 1000 gives 0.7.
                int value = (int)param;
                float item_value = value * 0.7f / 1000f;  //怒气条分段有0.7是安全线；
                ProgressBar_Anger.SetValue(item_value);
            }
        }

        private void UpdateBeastIcon_Handler(object param)
        {
            if (fightData.IsWatchingMode()) { return; }

            // Stores the beast id for UpdateAnger_Handler. Zero or below clears and hides the
            // guage and shows the AngerTop cover instead.
            int value = BeastId = (int)param;
            if (value <= 0)
            {
                ProgressBar_Anger.SetValue(0);
                ProgressBar_Anger.gameObject.SetActive(false);
                this.AngerTop.gameObject.SetActive(true);
            }
            else
            {
                ProgressBar_Anger.gameObject.SetActive(true);
                this.AngerTop.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 更新角色Buff状态
        /// </summary>
        /// <param name="param"></param>
        private void UpdateBuffState_Handler(object param)
        {
            // Expects the keys "actor" and "buff_list". Boss actors get up to five visible slots
            // and the player up to eight.
            Dictionary<string, object> dict = param as Dictionary<string, object>;
            QFightActorController actor = (QFightActorController)dict["actor"];
            List<QBuffInfo> buff_list = (List<QBuffInfo>)dict["buff_list"];

            int buff_show_num = actor.IsBoss ? BOSS_BUFF_DISPLAY_NUM : PLAYER_BUFF_DISPLAY_NUM;

            Transform[] buff_trans_array = null;
            UISprite[] buff_icon_array = null;
            GetBuffTrans(actor, out buff_trans_array, out buff_icon_array);

            // hide first
            for (int i = 0; i < buff_trans_array.Length; i++)
            {
                // Every slot is hidden first, so buffs removed since the last update disappear.
                buff_trans_array[i].gameObject.SetActive(false);
            }

            int index = 0;
            for (int i = 0; i < buff_list.Count; i++)
            {
                QBuffInfo buff = buff_list[i];
                // Buffs whose icon is zero or below take no slot. With ten player buffs of which
                // two lack icons, the first eight with icons are shown, in list order.
                if (index < buff_show_num && buff.buffCfg.Icon > 0)
                {
                    buff_trans_array[index].gameObject.SetActive(true);
                    buff_trans_array[index].name = "buff_" + buff.buffCfg.Id;
                    buff_icon_array[index].spriteName = "icon" + buff.buffCfg.Icon;
                    index++;
                }
            }

            // remove desc popup
            QUIManager.Instance.RemovePopupUI();
        }

        private void GetBuffTrans(QFightActorController actor, out Transform[] buff_trans_array, out UISprite[] buff_icon_array)
        {
            if (actor.IsBoss)
            {
                switch (actor.BossHpType)
                {
                    case QBossHpType.COMMON:
                        buff_trans_array = BossBuffs;
                        buff_icon_array = BossBuffIcons;
                        break;
                    case QBossHpType.LEFT:
                        buff_trans_array = LeftBossBuffs;
                        buff_icon_array = LeftBossBuffIcons;
                        break;
                    case QBossHpType.RIGHT:
                        buff_trans_array = RightBossBuffs;
                        buff_icon_array = RightBossBuffIcons;
                        break;
                    default:
                        buff_trans_array = BossBuffs;
                        buff_icon_array = BossBuffIcons;
                        break;
                }
            }
            else
            {
                buff_trans_array = PlayerBuffs;
                buff_icon_array = PlayerBuffIcons;
            }
        }

        /// <summary>
        /// 显示Boss状态
        /// </summary>
        /// <param name="param"></param>
        private void DisplayBossHp_Handler(object param)
        {
            BossHp.gameObject.SetActive(false);
            DoubleBossHp.gameObject.SetActive(false);

            Dictionary<string, object> dict = param as Dictionary<string, object>;
            bool is_boss = (bool)dict["is_boss"];

            if (is_boss)
            {
                // Both bars were hidden above, so each call rebuilds one side. Showing two bosses
                // takes two calls, one LEFT and one RIGHT, and each call re-opens the shared
                // double-bar container.
                QBossHpType hp_type = (QBossHpType)((int)dict["boss_hp_type"]);
                string boss_name = dict["boss_name"] as string;
                if (hp_type == QBossHpType.COMMON)
                {
                    BossHp.gameObject.SetActive(true);
                    BossName.text = boss_name;
                    bool is_multi_stage = (bool)dict["is_multi_stage"];
                    // A multi-stage boss has three foreground sprites, all enabled at full draw
                    // region, and the bar starts on the first. UpdateBossHpStage_Handler later
                    // switches the foreground.
                    if (is_multi_stage)
                    {
                        UISprite[] fgs = new UISprite[3];
                        for (int i = 0; i < fgs.Length; i++)
                        {
                            fgs[i] = BossHp.Find("bar_fg_" + (i + 1)).GetComponent<UISprite>();
                            fgs[i].gameObject.SetActive(true);
                            fgs[i].drawRegion = new Vector4(0, 0, 1, 1);
                            fgs[i].enabled = true;
                        }
                        BossHpProgressBar.foregroundWidget = fgs[0];
                    }
                    BossHpProgressBar.value = 1f;
                }
                else
                {
                    DoubleBossHp.gameObject.SetActive(true);
                    if (hp_type == QBossHpType.LEFT)
                    {
                        LeftBossName.text = boss_name;
                        LeftBossHpProgressBar.value = 1f;
                    }
                    else if (hp_type == QBossHpType.RIGHT)
                    {
                        RightBossName.text = boss_name;
                        RightBossHpProgressBar.value = 1f;
                    }
                }
            }
        }

        private void UpdateBossHp_Handler(object param)
        {
            Dictionary<string, object> dict = param as Dictionary<string, object>;
            QFightActorController actor = (QFightActorController)dict["actor"];
            // Percent is the 0–1 fill, routed to the bar matching the actor's BossHpType. Any
            // other type leaves every bar unchanged.
            float percent = (float)dict["percent"];

            switch (actor.BossHpType)
            {
                case QBossHpType.COMMON:
                    BossHpProgressBar.value = percent;
                    break;
                case QBossHpType.LEFT:
                    LeftBossHpProgressBar.value = percent;
                    break;
                case QBossHpType.RIGHT:
                    RightBossHpProgressBar.value = percent;
                    break;
            }
        }

        private void UpdateBossHpStage_Handler(object param)
        {
            // The index picks bar_fg_(index + 1), so it must be 0, 1 or 2; other values throw
            // IndexOutOfRangeException.
            int index = (int)param;
            UISprite[] fgs = new UISprite[3];
            for (int i = 0; i < fgs.Length; i++)
            {
                fgs[i] = BossHp.Find("bar_fg_" + (i + 1)).GetComponent<UISprite>();
            }
            BossHpProgressBar.foregroundWidget = fgs[index];
        }

        /// <summary>
        /// 重设能量条位置
        /// </summary>
        private void ResetEnergyProgressPos()
        {
            // The marker moves from +w/2 at empty to -w/2 at full. For a 410-wide bar, w is 400,
            // and at value 0.25 the marker sits at x = 200 - 100 = 100.
            int w = bar_enegy.GetComponent<UISprite>().width - 10;
            EnergyPos.localPosition = new Vector3(w / 2f - w * bar_enegy.value, 0f);
        }

        /// <summary>
        /// 杀死目标回复能量
        /// </summary>
        /// <param name="param"></param>
        private void KillTargetAddEnergy_Handler(object param)
        {
            // The kill position goes through the main camera to screen space, has its depth
            // cleared, and is mapped back into UI-camera world space to serve as the effect's
            // start point.
            Vector3 targetPos = (Vector3)param;
            targetPos = Camera.main.WorldToScreenPoint(targetPos);
            targetPos.z = 0;
            targetPos = Camera_UI.ScreenToWorldPoint(targetPos);

            ResetEnergyProgressPos();
            Vector3 pos = EnergyPos.position;

            // The effect flies from the kill point to the energy marker, starting after 0.1 s and
            // taking 1 s. The timer at 1.1 s therefore fires as it lands.
            QFxManager.FxInfo fx_info = QFxManager.Instance.CreateFx("8_DieFire", QFxType.UI, true, 1.3f);
            TweenPosition tween = fx_info.fxObject.AddComponent<TweenPosition>();
            tween.from = targetPos;
            tween.to = pos;
            tween.delay = 0.1f;
            tween.duration = 1f;
            tween.PlayForward();

            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.UI_DESTROY_GAMEOBJECT, OnFlyEnergy_Finished, null, 1.1f, 1);
        }

        private void OnFlyEnergy_Finished(object param)
        {
            // The energy gain itself is sent 0.2 s after landing, and a burst effect is spawned at
            // the marker's current position.
            QEventCenter.Instance.SendTimerEvent(QEventType.FIGHT_EVENT_DO_ENERGY, KillRecoveryEnergy, 0.2f, false, 1);
            QFxManager.FxInfo fx_info = QFxManager.Instance.CreateFx("8_xinqingdian_04", QFxType.UI, true);
            ResetEnergyProgressPos();
            fx_info.fxObject.transform.position = this.EnergyPos.position;
        }

        /// <summary>
        /// 开始释放技能，进CD时的回调
        /// </summary>
        /// <param name="param"></param>
        private void StartEmitSkill_Handler(object param)
        {
            Dictionary<string, object> dict = param as Dictionary<string, object>;
            int skill_id = (int)dict["skill_id"];
            bool double_cd = (bool)dict["double_cd"];

            // Slots are matched by the id at the end of their object name, and only the first
            // match is updated. A double cooldown sets cdRate to 2.
            for (int i = 0; i < ACTOR_SKILL_NUM; i++)
            {
                int sk_id = QCommon.GetIntFromStringEnding(BtnSkills[i].name);
                if (skill_id == sk_id)
                {
                    UiCdSkills[i].cdRate = double_cd ? 2 : 1;
                    // 进入CD倒计时
                    UiCdSkills[i].SetSkillState(QUICDSkill.SkillState.IN_CD, 0f);   //0f表示已经是从后端来的数据
                    break;
                }
            }
        }

        /// <summary>
        /// 清除技能进入cd的回调
        /// </summary>
        /// <param name="param"></param>
        private void ClearSkillCD_Handler(object param)
        {
            List<int> skill_id_list = (List<int>)param;
            // Every slot whose id is in the list gets its cooldown cleared. Ids that match no slot
            // are ignored.
            for (int i = 0; i < ACTOR_SKILL_NUM; i++)
            {
                int sk_id = QCommon.GetIntFromStringEnding(BtnSkills[i].name);
                if (skill_id_list.Contains(sk_id))
                {
                    UiCdSkills[i].ClearCd();
                }
            }
        }

        private void SetLabelForbidSkill(string text)
        {
            // A null or empty text hides the label; anything else shows it with that text.
            if (string.IsNullOrEmpty(text))
            {
                LabelForbidSkill.gameObject.SetActive(false);
            }
            else
            {
                LabelForbidSkill.gameObject.SetActive(true);
                LabelForbidSkill.text = text;
            }
        }

        private void UpdateActorState_Handler(object param)
        {
            UpdateLabelForbidSkill();
        }

        private void UpdateLabelForbidSkill()
        {
            if (myActorController == null)
            {
                return;
            }
            QActorCombatState state = (QActorCombatState)myActorController.ActorState;
            // Alive actors show hosting first, then silenced (while SilencedRefCount is above
            // zero), otherwise no text. DEAD, DEPART and REMOVED share the death text, and any
            // other state leaves the label as it was.
            switch (state)
            {
                case QActorCombatState.ALIVE:
                    if (QYGlobalData.Instance.IsHosting)
                    {
                        SetLabelForbidSkill(QLanguage.GetLangCustom("Fight_ForbidSkill_InHosting"));
                    }
                    else if (myActorController.SilencedRefCount > 0)
                    {
                        SetLabelForbidSkill(QLanguage.GetLangCustom("Fight_ForbidSkill_Silenced"));
                    }
                    else
                    {
                        SetLabelForbidSkill(null);
                    }
                    break;
                case QActorCombatState.DEAD:
                case QActorCombatState.DEPART:
                case QActorCombatState.REMOVED:
                    SetLabelForbidSkill(QLanguage.GetLangCustom("Fight_ForbidSkill_Dead"));
                    break;
            }
        }

        /// <summary>
        /// 回撤
        /// </summary>
        /// <param name="param"></param>
        private void OnReceivePushSkill_Handler(object param)
        {
            int skill_id = (int)param;
            for (int i = 0; i < ACTOR_SKILL_NUM; i++)
            {
                int sk_id = QCommon.GetIntFromStringEnding(BtnSkills[i].name);
                SkillCfg cfg = CfgManager.GetConfigById<SkillCfg>(sk_id);
                if (cfg.Id == skill_id)
                {
                    // A pushed skill is pressed for the player only while hosting or in the first
                    // combat. In other cases the event changes nothing.
                    if (globalData.IsHosting || QFirstCombat.CombatInstance != null)
                    {
                        UiCdSkills[i].DoPressSkill();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 释放多人副本技能CD
        /// </summary>
        /// <param name="param"></param>
        private void StartSelectSkill_Handler(object param)
        {
            // Skill selection re-enables the UI event camera that PreInit disabled.
            MainUICamera.enabled = true;
            if (QFirstCombat.CombatInstance == null)
            {
                for (int i = 0; i < ACTOR_SKILL_NUM; i++)
                {
                    if (UiCdSkills[i] != null)
                    {
                        //为了保证技能准备CD不会停一帧，修改流程顺序。改为进战斗后,收到服务器成功通知后，启动技能倒计时，收到服务器通知之前先显示准备状态。
                        //为了显示回撤提示,技能准备状态需要进行一帧的显示。  增加 InPrepare 状态
                        UiCdSkills[i].SetSkillState(QUICDSkill.SkillState.IN_PREPARE, 0f);
                    }
                }

                for (int i = 0; i < commonUICombatItemList.Count; i++)
                {
                    if (commonUICombatItemList[i] != null)
                        commonUICombatItemList[i].BeginCD();
                }
            }

            // 如果没有技能可以释放 && 是探索模式下 || 吃药客户端也会自动托管一次
            if (QGameModeManager.Instance.IsInExploringMode || QYGlobalData.Instance.IsHosting)
            {
                ChangeHosting(true);
            }
        }

        /// <summary>
        /// 释放多人副本技能CD
        /// 使用StartSelectSkill_Handler释放初始化技能，修改CDSkill底层脚本如SetSkillState
        /// </summary>
        /// <param name="param"></param>
        private void InitSkillState_Handler(object param)
        {
            // Server cooldowns arrive in milliseconds and are passed on in seconds, so 4500
            // becomes 4.5 s. Zero or less puts the slot into the prepare state, and skills missing
            // from the list keep their current state.
            MainUICamera.enabled = true;
            List<SkillCdInfo> skill_cd_list = (List<SkillCdInfo>)param;
            for (int i = 0; i < ACTOR_SKILL_NUM; i++)
            {
                QUICDSkill cd_skill = UiCdSkills[i];
                if (cd_skill != null)
                {
                    for (int j = 0; j < skill_cd_list.Count; j++)
                    {
                        SkillCdInfo info = skill_cd_list[j];
                        if (cd_skill.skillId == info.skill_id)
                        {
                            if (info.skill_cd > 0)
                            {
                                cd_skill.SetSkillState(QUICDSkill.SkillState.IN_CD, info.skill_cd / 1000f);
                            }
                            else
                            {
                                cd_skill.SetSkillState(QUICDSkill.SkillState.IN_PREPARE, 0f);
                            }
                            break;
                        }
                    }
                }
            }

            // 如果没有技能可以释放 且 是探索模式下 || 吃药客户端也会自动托管一次
            if (QGameModeManager.Instance.IsInExploringMode || QYGlobalData.Instance.IsHosting)
            {
                ChangeHosting(true);
            }
        }

        private void UpdateActorEp_Handler(object param)
        {
            Dictionary<string, object> dict = param as Dictionary<string, object>;
            int energy = (int)dict["energy"];
            float percent = (float)dict["percent"];

            // The label shows the raw energy and the bar shows the 0–1 percent. Every skill slot
            // then re-evaluates its state against the new energy.
            Label_Enegy.text = energy.ToString();
            bar_enegy.value = (percent);

            for (int i = 0; i < ACTOR_SKILL_NUM; i++)
            {
                UiCdSkills[i].UpdateSkillState();
            }
        }

        /// <summary>
        /// 播放怪兽表现
        /// </summary>
        private void BeastAction_Handler(object param)
        {
            Dictionary<string, object> dict = param as Dictionary<string, object>;

            Transform BeastFx = transform.Find("Root/Panel/BeastEffectPos");
            int configId = (int)dict["configId"];
            // The beast's skill effect comes from its config, is placed at BeastEffectPos at a
            // quarter scale with its particles halved, and is handed to DestroyGameObject by a
            // one-second timer.
            BeastCfg beastCfg = CfgManager.GetConfigById<BeastCfg>(configId);
            QFxManager.FxInfo fx_info = QFxManager.Instance.CreateFx(beastCfg.SkillName, QFxType.UI, true, 5f);
            if (fx_info != null && fx_info.fxObject != null)
            {
                Transform trans = fx_info.fxObject.transform;
                trans.position = BeastFx.position;
                trans.localScale = 0.25f * Vector3.one;
                trans.gameObject.SetActive(true);
                QFxManager.ScaleParticle(trans, 0.5f);
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.UI_DESTROY_GAMEOBJECT, DestroyGameObject, fx_info.fxObject, 1.0f, 1);
            }
        }

        //==========================================================
        //============================ 技能 ========================
        //==========================================================
        private void UpdateActorSkillName_Handler(object param)
        {
            // All five keys are read before the beast check, so the dictionary must contain them
            // even for beast skills, which then show no banner.
            Dictionary<string, object> dict = param as Dictionary<string, object>;
            string skill_name = (string)dict["name"];
            int source_position = (int)dict["position"];
            bool isBeast = (bool)dict["isBeast"];
            ProtoBuf.SkillEmitPriorityType emit_type = (ProtoBuf.SkillEmitPriorityType)(int)dict["skill_emit_type"];
            int skill_type = (int)dict["skill_type"];
            if (isBeast) { return; }

            // Host-team skills use the left banner and left effects; any other position uses the
            // right ones.
            if (fightData.IsInHostTeam(source_position))
            {
                skill_name_transform = SkillNameL;
                skill_fx = GetSkillNameFx(true, skill_type);
                skill_name_pos = SkillNameL_Pos;
            }
            else
            {
                skill_name_transform = SkillNameR;
                skill_fx = GetSkillNameFx(false, skill_type);
                skill_name_pos = SkillNameR_Pos;
            }

            UISprite type = skill_name_transform.Find("Type").GetComponent<UISprite>();
            string typeStr = string.Empty;
            // Follow-up, double, counter and event attacks get a badge sprite. Other emit types
            // clear the sprite.
            switch (emit_type)
            {
                case ProtoBuf.SkillEmitPriorityType.ATTACK_AGAIN:
                    typeStr = "hud_zhan";
                    break;
                case ProtoBuf.SkillEmitPriorityType.DOUBLE_ATTACK:
                    typeStr = "hud_lian";
                    break;
                case ProtoBuf.SkillEmitPriorityType.FIGHT_BACK:
                    typeStr = "hud_fan";
                    break;
                case ProtoBuf.SkillEmitPriorityType.EVENT_ATTACK:
                    typeStr = "hud_zhui";
                    break;
            }
            type.spriteName = typeStr;
            // A badged banner stays 0.8 s instead of 0.7 s. With a badge, the collapse starts at
            // 0.15 + 0.8 = 0.95 s and the banner hides 0.15 s later.
            float wait_time = string.IsNullOrEmpty(typeStr) ? 0.7f : 0.8f;
            // Scale is reset because the previous banner's collapse left it flattened to zero
            // height.
            skill_name_transform.localScale = Vector3.one;

            for (int i = 0; i < skill_fx.Count; i++)
            {
                skill_fx[i].gameObject.SetActive(true);
                skill_fx[i].parent = skill_name_transform;
                skill_fx[i].LocalNormalize();
                skill_fx[i].localScale = Vector3.one * 320;
                skill_fx[i].localPosition = new Vector3(0, 0, 0.16f);
            }

            skill_name_transform.gameObject.SetActive(true);
            UILabel lab_txt = skill_name_transform.Find("Label").GetComponent<UILabel>();
            lab_txt.text = skill_name;

            TweenPosition tween = skill_name_transform.GetComponent<TweenPosition>();

            tween.ResetToBeginning();
            tween.ignoreTimeScale = false; // 修改成true出现技能时会跳过 上面都是默认false

            // Slides in over 0.15 s from x = ±1000, on the side matching the sign of the resting
            // x, and follows the game's time scale.
            tween.from = new Vector3(skill_name_pos.x > 0 ? 1000 : -1000, skill_name_pos.y);
            tween.to = new Vector3(skill_name_pos.x, skill_name_pos.y);
            tween.duration = 0.15f;
            tween.PlayForward();

            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.UI_DESTROY_GAMEOBJECT, TweenBegin, skill_name_transform, 0.15f + wait_time, 1);
        }

        private void TweenBegin(object param)
        {
            Transform trans = param as Transform;
            if (trans == null) { return; }

            // Flattens the banner vertically from scale 1 to 0 over 0.15 s, then schedules
            // TweenEnd.
            TweenScale tween = trans.GetComponent<TweenScale>();
            tween.ResetToBeginning();
            tween.ignoreTimeScale = false; // 修改成true出现技能时会跳过 上面都是默认false
            tween.from = new Vector3(1f, 1f, 1f);
            tween.to = new Vector3(1f, 0f, 1f);
            tween.duration = 0.15f;
            tween.PlayForward();

            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.UI_DESTROY_GAMEOBJECT, TweenEnd, null, 0.15f, 1);
        }

        private void TweenEnd(object param)
        {
            // Hides both banners and the effects of the banner shown last, whichever side
            // triggered this call.
            SkillNameL.gameObject.SetActive(false);
            SkillNameR.gameObject.SetActive(false);
            if (skill_fx != null)
            {
                for (int i = 0; i < skill_fx.Count; i++)
                {
                    skill_fx[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 更新战斗倒计时(战斗总时间到了之后，客户端自动结束)
        /// </summary>
        void UpdateBattleCountDown()
        {
            if (fightData.IsClientTimeover) { return; }

            // 加速
            float costTime = 0;
            // With speed-up possible, elapsed time is the sum of scaled frame times, so a faster
            // game uses up combat time faster. Otherwise it is unscaled time since the fight's
            // StartTime.
            if (fightData.CanSpeedUp())
            {
                combatedTime += Time.deltaTime;
                costTime = combatedTime;
            }
            else
            {
                costTime = Time.unscaledTime - fightData.StartTime;
            }

            // Truncated to whole seconds: 180 seconds of combat time with 152.6 elapsed leaves 27,
            // which is shown because it is 30 or less.
            int leftTime = (int)(fightData.LeftCombatTime - costTime);
            bool show = leftTime <= 30 ? true : QYGlobalData.Instance.CombatInfo.isAlwaysShowCountdown;
            CountDown.SetActive(show);
            if (show)
            {
                CountDownTimeLabel.text = ((leftTime >= 0 ? leftTime : 0) + QLanguage.GetLangCustom("Common_Seconds"));
            }

            // Setting IsClientTimeover makes the early return above skip all later calls.
            if (leftTime <= 0)
            {
                fightData.IsClientTimeover = true;
            }
        }

        /// <summary>
        /// 战斗结束
        /// </summary>
        private void OnBattleOver_Handler(object param)
        {
            // The parameter is the fade-out duration as a boxed float.
            QUIManager.Instance.FadeScreen(QUIManager.FadeType.FadeOut, (float)param, 0f, false);
        }

        /// <summary>
        /// 执行弹幕动画
        /// </summary>
        /// <param name="barrage_dto"></param>
        private void DoBarrage(BarrageDto barrage_dto)
        {
            // 同屏最多显示8行
            if (lineList.Count >= 8) { return; }

            // The message leaves the queue only once a lane is free. While all eight lanes are
            // busy it stays at the head, and Update retries it next frame.
            fightData.BarrageList.Remove(barrage_dto);

            List<int> availableLines = new List<int>();
            for (int i = -3; i <= 4; i++)
            {
                if (!lineList.Contains(i))
                {
                    availableLines.Add(i);
                }
            }

            int line = availableLines[UnityEngine.Random.Range(0, availableLines.Count - 1)];
            lineList.Add(line);

            // Lanes are 70 units apart, so lanes -3 to 4 put text from y = -210 to y = 280. Every
            // message enters at x = 1400.
            float posY = 70f * line;
            Vector3 from = new Vector3(1400, posY, 0);
            QBarrageObj barrage_obj = ObjectPool<QBarrageObj>.Get();
            barrage_obj.line = line;
            // Pooled objects keep their transform, so a label is cloned from the template only on
            // first use.
            if (barrage_obj.trans == null)
            {
                barrage_obj.trans = ((GameObject)UnityEngine.Object.Instantiate(barrageTemplate.gameObject)).transform;
            }
            barrage_obj.trans.gameObject.SetActive(true);
            barrage_obj.trans.parent = barrageTrans;
            barrage_obj.trans.LocalNormalize();
            barrage_obj.trans.localPosition = from;
            UILabel text = barrage_obj.trans.GetComponent<UILabel>();
            text.fontSize = 40;
            text.text = barrage_dto.text;
            text.color = QFightConfig.GetBarrageColor(barrage_dto.color_id);

            if (barrage_obj.trans.GetComponent<TweenPosition>() == null)
            {
                barrage_obj.trans.gameObject.AddComponent<TweenPosition>();
            }

            // The fly style is picked by the configured weights. FLY_IN_OUT runs three legs (in
            // 1.5 s, drift 5 s, out 2 s); FLY_UNIFORM crosses to x = -1400 in 10 s.
            int index = GetItemIndexByWeight(QFightConfig.BarrageWeight);
            QFightConfig.BarrageFlyType barrageFlyType = (QFightConfig.BarrageFlyType)index;
            switch (barrageFlyType)
            {
                case QFightConfig.BarrageFlyType.FLY_IN_OUT:
                    float x = UnityEngine.Random.Range(QFightConfig.Fly_In_PosX[0], QFightConfig.Fly_In_PosX[1]);
                    Vector3 to = new Vector3(x, posY, 0);
                    PlayBarrageMove(barrage_obj.trans, from, to, 1.5f);
                    QEventCenter.Instance.SendTimerActionEvent(QEventType.UI_DESTROY_GAMEOBJECT, DoBarrageMoveIn, barrage_obj, 1.5f, false, 1);
                    break;
                case QFightConfig.BarrageFlyType.FLY_UNIFORM:
                    PlayBarrageMove(barrage_obj.trans, from, new Vector3(-1400, posY, 0), 10f);
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.UI_DESTROY_GAMEOBJECT, RemoveBarrage, barrage_obj, 10f, 1);
                    break;
            }
        }

        /// <summary>
        /// Calculate which item we have to take, taking
        /// a 10000 weight as a fixed base.
        /// </summary>
        /// <param name="list">
        /// A <see cref="System.Collections.Generic.List{System.Int32}"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Int32"/>
        /// </returns>
        private static int GetItemIndexByWeight(List<int> list)
        {
            int total = 0;
            for (int i = 0; i < list.Count; i++)
            {
                // 10000代表整数，不能用浮点数，因为浮点数精度问题，后期可以考虑为较大
                // 的整数，range被卡死了
                total += list[i] * 10000;
            }
            // With weights [3, 1], the total is 40000 and Random.Range returns 1 to 39999. Values
            // up to 30000 pick index 0 and the rest pick index 1.
            int random = UnityEngine.Random.Range(1, total);

            int check = 0;
            for (int i = 0; i < list.Count; i++)
            {
                check += list[i] * 10000;
                if (check >= random)
                    return i;
            }

            return 0;
        }

        private void DoBarrageMoveIn(object param)
        {
            QBarrageObj barrage_obj = param as QBarrageObj;
            if (barrage_obj == null) { return; }

            // Second leg of FLY_IN_OUT: a slow 5 s drift from the current spot to a random x in
            // the fly-out range, then DoBarrageMoveOut.
            float x = UnityEngine.Random.Range(QFightConfig.Fly_Out_PosX[0], QFightConfig.Fly_Out_PosX[1]);
            float posY = 70f * barrage_obj.line;
            Vector3 to = new Vector3(x, posY, 0);
            PlayBarrageMove(barrage_obj.trans, barrage_obj.trans.localPosition, to, 5f);
            QEventCenter.Instance.SendTimerActionEvent(QEventType.UI_DESTROY_GAMEOBJECT, DoBarrageMoveOut, barrage_obj, 5f, false, 1);
        }

        private void DoBarrageMoveOut(object param)
        {
            QBarrageObj barrage_obj = param as QBarrageObj;
            if (barrage_obj == null) { return; }

            float posY = 70f * barrage_obj.line;
            // Last leg: 2 s to x = -1400, after which RemoveBarrage frees the lane.
            PlayBarrageMove(barrage_obj.trans, barrage_obj.trans.localPosition, new Vector3(-1400, posY, 0), 2f);
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.UI_DESTROY_GAMEOBJECT, RemoveBarrage, barrage_obj, 2f, 1);
        }

        private void RemoveBarrage(object param)
        {
            QBarrageObj barrage_obj = param as QBarrageObj;
            if (barrage_obj != null)
            {
                // Freeing the lane lets DoBarrage take the next queued message. The object goes
                // back to the pool with its transform kept for reuse.
                lineList.Remove(barrage_obj.line);
                ObjectPool<QBarrageObj>.Free(barrage_obj);
            }
        }

        private void PlayBarrageMove(Transform trans, Vector3 from, Vector3 to, float duration)
        {
            TweenPosition tween = trans.GetComponent<TweenPosition>();
            tween.ResetToBeginning();
            tween.from = from;
            tween.to = to;
            tween.style = UITweener.Style.Once;
            tween.duration = duration;
            tween.delay = 0f;
            tween.tweenGroup = 0;
            // Barrage movement ignores time scale, so speed-up does not hurry the text. The
            // skill-name banners, in contrast, follow the game's time scale.
            tween.ignoreTimeScale = true;
            tween.PlayForward();
        }

        private void ShowFinalRageRate(float duration)
        {
            // The first call loads four parameters from consecutive config rows and shows the rage
            // panel with its effect at scale 240. Later calls only refresh the percentage.
            if (finalRageParm == null)
            {
                finalRageParm = new List<float>();
                for (int i = 730001; i <= 730004; i++)
                {
                    MiscCfg misc = CfgManager.GetConfigById<MiscCfg>(i);
                    finalRageParm.Add(float.Parse(misc.Para1));
                }

                FinalRageTrans.gameObject.SetActive(true);
                QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_kuangbao", QFxType.UI, false);
                if (fxInfo != null && fxInfo.fxObject != null)
                {
                    Transform trans = fxInfo.fxObject.transform;
                    trans.parent = FinalRageTrans;
                    trans.LocalNormalize();
                    trans.localScale = Vector3.one * 240f;
                    trans.gameObject.SetActive(true);
                }
            }

            if (finalRageParm != null)
            {
                // With params P0–P3 and elapsed d, the leading ratio is 0 before P0 and 1 once d -
                // P0 is at least 1. It multiplies P2 + floor((d - P0) / P1) × P3. For example, P0
                // = 300, P1 = 60, P2 = 0.1, P3 = 0.05 and d = 450 give 1 × (0.1 + 2 × 0.05) = 0.2.
                float rate = Mathf.Max(0, duration - finalRageParm[0]) / Mathf.Max(duration - finalRageParm[0], 1f) * (finalRageParm[2] + (int)((duration - finalRageParm[0]) / finalRageParm[1]) * finalRageParm[3]);
                FinalRagePercent.text = QCommon.ConvertToPercent(rate, true);
            }
        }

        public void ShowBigExpression(int cfgID, int playerID, bool showForce = false)
        {
            // Passes straight through to the big-expression manager created in InitUI.
            _bigExpressionMgr.ShowBigExpression(cfgID, playerID, showForce);
        }

        void Update()
        {
            // The countdown runs only in a started, unfinished fight that is not the first combat
            // and not watched.
            if (fightData.IsCombatStarted && QFirstCombat.CombatInstance == null && !fightData.IsWatchingMode() && !fightData.IsCombatOver)
            {
                UpdateBattleCountDown();
            }

            // At most one queued barrage message is launched per frame.
            if (fightData.BarrageList.Count > 0)
            {
                DoBarrage(fightData.BarrageList[0]);
            }

            if (_chatPopManager != null)
            {
                _chatPopManager.UpdateTicks(Time.unscaledDeltaTime);
            }

            if (_bigExpressionMgr != null)
            {
                _bigExpressionMgr.UpdateTicks(Time.unscaledDeltaTime);
            }
            if (fightData.hasFinalRage)
            {
                // The final-rage readout starts 300 s of real time after finalRageStartTime and is
                // refreshed every frame after that.
                float timer = Time.realtimeSinceStartup - fightData.finalRageStartTime;
                if (timer >= 300f)
                {
                    ShowFinalRageRate(timer);
                }
            }
        }

        private void OnClick_BtnBigEmo(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_BigEmotionWin");
        }

        private void OnClick_GoPrivateChat(object param)
        {
            QUIManager.Instance.CreateUI("UI_PrivateChat");
        }

        private void RefreshPrivateChatCount_Handler(object param)
        {
            // A null count is shown as zero unread messages.
            int count = param != null ? (int)param : 0;
            QFriendData.RefreshPrivateChatCount(lblPrivateChat, count);
        }
    }
}
