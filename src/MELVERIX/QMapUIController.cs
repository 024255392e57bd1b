/*
 * Drives the in-map HUD. It wires NGUI widgets found by fixed paths under Root and uses them to
 * show player stats, team members, match state, function buttons, remind badges, a limited-time
 * activity bar and several scene-specific buttons. PreInit caches data singletons and calls InitUI
 * to resolve every transform, and PostInit then fills those widgets from current data. Later
 * changes arrive as QEventCenter events, timer events or clicks, and their handlers re-read the
 * singletons. Function buttons live in m_FunctionBtnTrans, keyed by position type and then
 * function id, and each is named "Btn_<id>" so one click handler can recover the id. A newly
 * unlocked function runs a chain of fly, fx and timer steps, and HUD input stays disabled until
 * AfterUnlockNewFunctionEffect restores it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Linq;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// PostInit, the event handlers and the per-frame methods all read fields that InitUI assigns
    /// when PreInit calls it, so PreInit has to have run before any of them.
    /// </summary>
    public class QMapUIController : QBaseController
    {
        /// <summary>
        /// Display modes returned by GetSpecialRemindType. NORMAL toggles a child named "New",
        /// CIRCLE attaches a particle fx through CreateEffect, and PARTICAL plays the VIP
        /// particle-move effect; NewEventRemind_Handler branches on these values.
        /// </summary>
        const int REMIND_TYPE_EFFECT_PARTICAL = 2;
        const int REMIND_TYPE_EFFECT_CIRCLE = 1;
        const int REMIND_TYPE_NORMAL = 0;

        #region   Interface Component
        /// <summary>
        /// Created in PreInit with the HeadInfo root and the chat-pop template, ticked each frame
        /// by UpdateChatAndExpression and cleaned up in DoDestroy.
        /// </summary>
        protected QChatPopManager _chatPopManager;
        /// <summary>
        /// Created in PreInit and ticked each frame alongside the chat manager; ShowBigExpression
        /// forwards its requests here.
        /// </summary>
        protected QBigExpressionManager _bigExpressionMgr;
        #endregion

        /// <summary>
        /// Root/Panel. Every anchor is found under it, and its Component child holds templates such
        /// as the chat-pop prefab and is kept inactive.
        /// </summary>
        private Transform transPanel;

        #region   m_Anchor_Camera
        /// <summary>
        /// Disabled through SetUiEnable(false) while a new-function icon animates, so taps on the
        /// HUD are ignored until AfterUnlockNewFunctionEffect enables it again.
        /// </summary>
        private UICamera m_UICamera;
        /// <summary>
        /// Given depth 0.7 in InitUI; ShowStopSign uses it to turn a screen position into a world
        /// position.
        /// </summary>
        private Camera m_Camera;
        #endregion


        #region  m_Anchor_TL
        private UISprite imgPhysical;
        private UILabel lblRoleName;
        private UILabel lblRoleLevel;
        private UISprite imgHead;
        private UITexture textureHead;
        /// <summary>
        /// Filled with current exp divided by the exp required for the next level, or set to 1 once
        /// the level has reached the cap.
        /// </summary>
        private UIProgressBar prgsExp;
        /// <summary>
        /// Renamed to "Btn_210030" in InitUI. OnClick_BtnFunction parses the id from the name, so a
        /// click here dispatches the callback registered for 210030.
        /// </summary>
        private Transform m_BtnVip;
        private UILabel lblVipLv;
        /// <summary>
        /// Inactive template for top-left buttons of type Other. Clones are made from it, and its
        /// local position is the origin of the top-left grid in RepositionOtherTypeBtns.
        /// </summary>
        private Transform m_TlBtnPrefab;
        /// <summary>
        /// A single bubble that ShowPetImproveRemind moves under the PET_TARGET button when that
        /// button has no Remind child of its own yet.
        /// </summary>
        Transform transPetRemind;
        /// <summary>
        /// Played when the VIP remind has news, and stored in m_BtnEffect under its remind type so
        /// NewEventRemind_Handler can stop it later.
        /// </summary>
        QParticleMoveQuardEffect m_VipParticleMoveEffect = null;
        #endregion


        #region  m_Anchor_TC
        private Transform m_BtnTeam;
        /// <summary>
        /// Shown only while the player is in a team; ShowTeamList toggles it together with the
        /// member slots.
        /// </summary>
        private Transform m_TeamBg;
        #endregion

        #region  m_Anchor_BR
        /// <summary>
        /// Parent of the bottom-right buttons and of the horizontal and vertical function rows;
        /// RefreshExploreBtn hides the whole group in exploring mode.
        /// </summary>
        private Transform m_TransBrRoot;
        private Transform m_BtnWorldmap;
        private Transform m_BtnExitScene;
        private Transform m_TransTrBtns;
        /// <summary>
        /// Inactive template for top-right Other buttons. Its parent is the container that the slip
        /// button shows and hides through UpdateTrBtnsStatus.
        /// </summary>
        private Transform m_TrBtnPrefab;
        private Transform m_BtnSlip;
        private UISprite m_SlipIcon;

        private Transform transBR;
        /// <summary>
        /// World position at which a newly unlocked function's icon copy starts before it flies to
        /// its slot.
        /// </summary>
        private Transform CopyIconPosition;
        /// <summary>
        /// One transform shared by every function whose position type is More, so all those ids
        /// resolve to it. It is also the base of the vertical column, which stacks upward from it
        /// in 73-unit steps.
        /// </summary>
        private Transform m_BtnMore;
        private Transform transMoreFull;
        private Transform m_BtnBag;
        /// <summary>
        /// Marker shown while QYBagData reports any bag full; it is set at init and updated by
        /// UpdateBagFullState_Handler.
        /// </summary>
        private Transform m_BtnBagFull;
        /// <summary>
        /// Inactive template for bottom-right buttons. The horizontal row starts at its X, and each
        /// new button is placed 73 units further left.
        /// </summary>
        private Transform m_BrBtnPrefab;
        #endregion

        #region  m_Anchor_R
        /// <summary>
        /// Hidden at init; RefreshExploreBtn asks it to refresh its own state.
        /// </summary>
        private QMiniMapExp m_miniMapExp;
        /// <summary>
        /// The BaseLua component on this object; RefreshAutoTreasureMapBtn passes the auto treasure
        /// map mode flag to its set_info function.
        /// </summary>
        private BaseLua m_BaseLuaAutoTreasureMap;

        /// <summary>
        /// Icon being animated or registered for the current unlock. When the function reuses an
        /// existing button, this icon is destroyed at the end and the field is reset to null.
        /// </summary>
        private Transform m_NewUnlockFunctionTrans;
        private Transform m_NewUnlockFunctionParent;
        /// <summary>
        /// Set by UpdateNewUnlockTrans when the unlocked id is 210010 and a 210010 button already
        /// sits in the horizontal row. GetInsertTypeLocalPositionHorizontal then flies the copy
        /// onto that button instead of opening a gap.
        /// </summary>
        private bool m_UnlockPetButTransExist = false;
        #endregion

        #region HeadInfo
        /// <summary>
        /// Shown on awake, hidden on sleep and toggled by EVENT_MAP_UI_UPDATE_HEAD_INFO; DoSleepUI
        /// looks it up again under Root if the reference has been lost.
        /// </summary>
        public Transform HeadInfo;

        #endregion

        /// <summary>
        /// Singleton references cached in PreInit before InitUI runs, because InitUI and every
        /// later method read them.
        /// </summary>
        QTaskDataNew taskData;
        QTaskFunctionData functionData;
        QYGlobalData globalData;
        QVirtualBattleData virtualBattleData;
        QYPlayerInfoData playerInfoData;
        QPetData petData;

        #region 钻石变化提示

        /// <summary>
        /// Anchor under the blue diamond widget; OnClick_blueDiamond activates it and passes it to
        /// QCommon.CreateDiamondTips.
        /// </summary>
        private Transform TipsPoint;
        private Transform BluaDiamondTrans;

        #endregion

        #region  TopLeftArea

        private UILabel m_lblBlueDiamond;
        private UILabel m_lblRedDiamond;
        private UILabel m_gold;
        private UILabel m_lblPhysical;
        /// <summary>
        /// Visible only while physical power is below the maximum; it counts down toward the next
        /// regeneration time from playerInfoData.
        /// </summary>
        private QCountDownLabelController m_physicalCountdown;
        /// <summary>
        /// Label shown instead of the countdown once power has reached the maximum.
        /// </summary>
        private Transform m_physicalMax;
        private UILabel mCombatEffectivenessValue = null;
        #endregion

        #region TopCenterArea
        /// <summary>
        /// Match status strip filled by ShowMatchInfo according to the current game mode; clicking
        /// its Bg reopens the UI for that mode.
        /// </summary>
        private Transform MatchInfo;
        private UILabel MatchInfoLabel;
        /// <summary>
        /// Found at Root/WorldBoss in InitUI and exposed publicly; this class itself only assigns
        /// it.
        /// </summary>
        public Transform worldBossTrans;
        #endregion

        #region TopLeftArea
        private Transform m_TransTlBtns;
        #endregion

        #region TopRightArea
        //预置加载的最顶层功能按钮
        private Transform m_TlNormal;
        /// <summary>
        /// Top-right normal group; PostInit hides it in city ruins, guild fight and marriage
        /// scenes.
        /// </summary>
        private Transform m_TrNormal;
        #endregion

        #region BottomLeftArea
        //聊天、好友、更多功能
        private UILabel lblPrivateChat;
        private Transform _btnBigEmo;
        /// <summary>
        /// Chat strip in the bottom-left corner. Awake and sleep are forwarded to it, and
        /// EVENT_UI_SHARE_HIDDEN_MAP_CHAT toggles its visibility.
        /// </summary>
        private QChatFlex _chatflex;
        #endregion

        //trasport
        private Transform gotoGuildCamp ;

        /// <summary>
        /// Scene flags this class only reads. While all three are false, PostInit builds the full
        /// HUD; any of them being true hides button groups in PostInit, InitFunctionBtns and
        /// RefreshExploreBtn.
        /// </summary>
        protected bool IsInCityRuins;
        protected bool IsInGuildFight;
        protected bool IsInMarry;

        #region 限时活动入口
        /// <summary>
        /// One bar that shows either the open limited-time activity or one opening within 30
        /// minutes; UpdateActivityBar drives it on every FixedUpdate.
        /// </summary>
        Transform ActivityBar;
        Transform ActivityBarBg;
        UILabel ActivityBarName;
        UILabel ActivityBarDesc;
        /// <summary>
        /// Its onFinished handler is ActivityBarCountdownFinished, which switches the bar back to
        /// its description and searches for activities again.
        /// </summary>
        QCountDownLabelController ActivityBarCountdown;
        UILabel ActivityBarCountdownTitle;
        #endregion

        #region 百业皆兴引导界面
        /// <summary>
        /// Active exactly while the task data reports the seal open; while it is active, the
        /// new-function remind stays hidden.
        /// </summary>
        Transform BeastSealBar;
        UILabel BeastSealName;
        UILabel BeastSealDesc;
        #endregion

        #region 新功能开启提示
        /// <summary>
        /// Hint about the next function to open, chosen by SetNewFunctionInfo from the current task
        /// id.
        /// </summary>
        Transform NewFunctionRemind;
        UILabel FunctionName;
        UILabel FunctionDesc;
        UISprite FunctionIcon;
        #endregion

        #region 自动修行
        /// <summary>
        /// Auto-exp icon on the right anchor, shown by ShowAutoGainExpIcon_Handler. Tapping its
        /// icon reveals AutoExpDesc, and EVENT_HIDE_AUTO_GAIN_EXP_DESC hides the description again.
        /// </summary>
        Transform AutoExp;
        Transform BtnAutoExpIcon;
        UILabel AutoExpDesc;
        #endregion

        #region 系统信息（信号 电池 时间）
        /// <summary>
        /// Sprite chosen from SDKManager.networkState in SetSystemInfo; the name is left empty for
        /// unknown states.
        /// </summary>
        UISprite m_SystemSignal;
        /// <summary>
        /// Set from the SDK battery level divided by 100.
        /// </summary>
        UIProgressBar m_SystemElectricity;
        UILabel m_SystemTime;
        #endregion

        #region 是否显示新功能开启
        /// <summary>
        /// Set by UpdateNewUnlockTrans and GetInsertTypeLocalPositionHorizontal when the unlocked
        /// function is represented by an existing button. AfterUnlockNewFunctionEffect then
        /// destroys the flown copy and clears the flag.
        /// </summary>
        bool m_NeedDestroyCopyIcon = false;
        #endregion

        #region 坐骑
        /// <summary>
        /// Mount toggle button. SetBtnMountLabel picks its visible child and icon from the mount
        /// state bits, and the button is hidden while transformed.
        /// </summary>
        Transform BtnMount;
        #endregion

        #region 变身
        /// <summary>
        /// Transformation panel with icon and countdown, filled by SetTransformationInfo; tapping
        /// its Bg opens a popup offering to cancel.
        /// </summary>
        Transform Transformation;
        #endregion

        #region 自动探索
        /// <summary>
        /// Both fields are written by SetAutoGainExpParam_Handler. ShowAutoGainExpIcon_Handler
        /// shows the icon only when showGainExp and the event's own flag are both true, and it puts
        /// gainExpDuration into the description.
        /// </summary>
        int gainExpDuration;      // 可获得的经验时长
        bool showGainExp = false; // 是否显示探索经验时长
        #endregion

        #region 外域篝火

        /// <summary>
        /// Fx on the campfire button. It is released before each re-creation, so at most one
        /// instance is tracked.
        /// </summary>
        QFxManager.FxInfo gotoCampfireFx;

        #endregion

        private bool m_bStart = true;
        /// <summary>
        /// realtimeSinceStartup of the last accepted mount click; OnClick_BtnMount rejects clicks
        /// that come less than 2 seconds after it.
        /// </summary>
        private float clickBtnMountTime = 0;

        /// <summary>
        /// Empty; all setup happens in PreInit and PostInit.
        /// </summary>
        public QMapUIController()
        {
        }
        #region Base

        /// <summary>
        /// Maps position type, then function id, to the button transform. Several ids can point to
        /// one transform: all More ids to m_BtnMore, pet ids to the button under Horizontal/210010,
        /// and all PlayerInfo ids to the create-task button. Hiding or destroying an entry
        /// therefore affects every id that shares it.
        /// </summary>
        private Dictionary<QTaskFunctionData.FunctionPositionType, Dictionary<int, Transform>> m_FunctionBtnTrans = new Dictionary<QTaskFunctionData.FunctionPositionType, Dictionary<int, Transform>>();
        /// <summary>
        /// Maps a function id to whether the highlight fx should appear on its button.
        /// GetTabIndexCheckInfoFromLocalFile rebuilds it from local storage, and a click on a
        /// button clears that button's id.
        /// </summary>
        private Dictionary<int, bool> m_ShowBrBtnsEffect = new Dictionary<int, bool>();
        /// <summary>
        /// The two member slots found in InitUI; ShowTeamList fills them and hides unused ones.
        /// </summary>
        List<Transform> teamMemberTransList = new List<Transform>();
        /// <summary>
        /// Team members other than the player, rebuilt by ShowTeamList; OnClick_TeamGroup searches
        /// it for the clicked player id.
        /// </summary>
        List<TeamPlayerDto> otherMemberList = new List<TeamPlayerDto>();
        /// <summary>
        /// Current state of the top-right slip toggle; RefreshExploreBtn combines it with scene
        /// checks.
        /// </summary>
        bool bActiveTrBtns = true;
        /// <summary>
        /// Seal step whose title and description are currently shown; UpdateBeastSeal rewrites the
        /// texts only when the step differs from it.
        /// </summary>
        int _lastSealStep = 0;

        /// <summary>
        /// Maps a remind type to the effect showing for it, either a QFxManager.FxInfo or the VIP
        /// QParticleMoveQuardEffect. A present key means an effect is showing, so ShowRemindEffect
        /// never adds a second one. NewEventRemind_Handler removes the key when it releases or
        /// stops the effect.
        /// </summary>
        Dictionary<QRemindType, object> m_BtnEffect = new Dictionary<QRemindType, object>();

        /// <summary>
        /// InitUI must run before the managers are set up. The chat-pop manager needs HeadInfo and
        /// transPanel, and SetBtnMountLabel and SetTransformationInfo need BtnMount and
        /// Transformation, all of which InitUI assigns.
        /// </summary>
        protected override void PreInit()
        {
            taskData = QTaskDataNew.Instance;
            functionData = QTaskFunctionData.Instance;
            globalData = QYGlobalData.Instance;
            virtualBattleData = QVirtualBattleData.Instance;
            playerInfoData = QYPlayerInfoData.Instance;
            petData = QPetData.Instance;
            InitUI();
            _chatPopManager = new QChatPopManager();
            // The chat-pop template lives under the Component node that InitUI deactivates, so the
            // template itself never shows.
            _chatPopManager.Init(QChatPopManager.WorkingType.Wild, HeadInfo,
                transPanel.Find("Component/ChatPopPerfab").gameObject);
            _bigExpressionMgr = new QBigExpressionManager();
            _bigExpressionMgr.Init(QBigExpressionManager.WorkingType.Wild);
            SetBtnMountLabel();
            SetTransformationInfo();
        }

        /// <summary>
        /// GetTabIndexCheckInfoFromLocalFile must come before CreateAllBtnsEffect, which indexes
        /// m_ShowBrBtnsEffect directly for every id in m_FunctionBtnTrans. UpdateBeastSeal must
        /// come before SetNewFunctionInfo, which hides the new-function remind when the seal bar is
        /// active.
        /// </summary>
        protected override void PostInit()
        {
            //当前页签刷新
            UpdateTrBtnsStatus(true);
            UpdatePlayerInfo();
            UpdateTeamInfo();
            
            GetTabIndexCheckInfoFromLocalFile();
            CreateAllBtnsEffect();

            UpdateRefreshMapUICombatValue_Handler(null);

            // The top-left group stays visible everywhere except city ruins, while the top-right
            // group also hides in guild fight and marriage scenes.
            m_TlNormal.gameObject.SetActive(!IsInCityRuins); 
            m_TrNormal.gameObject.SetActive(!IsInCityRuins && !IsInGuildFight && !IsInMarry); 
            // Button visibility, scene-specific buttons, corner layout, remind badges and the hunt
            // reward popup are only set up in ordinary scenes.
            if (!IsInCityRuins && !IsInGuildFight && !IsInMarry)
            {
                RefreshBtnsStatus();
                InitUIBySceneType();

                //更新左上角、右上角按钮
                RepositionOtherTypeBtns(QTaskFunctionData.OtherType.TopLeft);
                RepositionOtherTypeBtns(QTaskFunctionData.OtherType.TopRight);

                UpdateAllNewRemind();

                // Pending round drops from a hunt open the reward UI as soon as the HUD is ready.
                if (QHuntData.Instance.roundDrops.Count > 0)
                {
                    QUIManager.Instance.CreateUI("UI_HuntRoundReward");
                }

                CheckIsVirtuaiBattle();
            }

            // In guild fight and marriage scenes the top-left group stays on, but its navigation
            // node and function buttons are hidden.
            if (IsInGuildFight || IsInMarry)
            {
                var navigation = m_TlNormal.Find("Dummy_Navigation");
                navigation.gameObject.SetActive(false);
                m_TransTlBtns.gameObject.SetActive(false);
            }

            // Schedules EVENT_UI_SYSTEM_TIME after 60 seconds. UpdateSystemTime_Handler turns that
            // event into SetSystemInfo, and DoDestroy removes the timer.
            QEventCenter.Instance.SendTimerEvent(QEventType.EVENT_UI_SYSTEM_TIME, null, 60f, false);
            SetSystemInfo();
            ResetCachedActivity(true);

            // The campfire button follows isOpenCampFire at start; GuildCampRemind_Handler changes
            // it later.
            gotoGuildCamp.gameObject.SetActive(QGuildData.Instance.isOpenCampFire);
            // The remind is sent only when the campfire is open. Map 400 with a closed campfire
            // enters the outer branch but sends nothing, and an open campfire in a scene where
            // IsShowCampFireScene is false sends it only on map 400.
            if (globalData.CurrentMapId == 400 || (QGuildData.Instance.isOpenCampFire && IsShowCampFireScene()))
            {
                if (QGuildData.Instance.isOpenCampFire)
                {
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_GUILD_CAMP_OPEN_REMIND, QGuildData.CampFireRemind.OUTSIDE_GUILD_OPEN);
                }
            }

            SetDiamondChangTips();

            // Seal state is set first, so that SetNewFunctionInfo sees the final active state of
            // BeastSealBar.
            UpdateBeastSeal();
            SetNewFunctionInfo();
        }

        /// <summary>
        /// Looks up the remind config whose range covers the current task id and shows its
        /// description as an auto tip; nothing happens when no range contains the task.
        /// </summary>
        void OnClick_NewFunctionRemind(GameObject obj)
        {
            int CurTaskCfgId = taskData.TaskInfo.cfg_id;
            var cfg = GetCfgByTaskCfgId(CurTaskCfgId);
            if(cfg != null)
                QCommon.CreateAutoTips(QLanguage.GetLang(LangConfig.NEWFUNCTIONREMIND_DESC,cfg.Id),3,1,0f);
        }

        /// <summary>
        /// Shows the remind only when some config range contains the current task id, and hides it
        /// again if the seal bar is active. Name and icon come from the MiscCfg named by
        /// cfg.FunctionId. The icon is the first comma-separated token of Para1 prefixed with
        /// "main_hud_tab_", so Para1 "12,3" gives "main_hud_tab_12".
        /// </summary>
        void SetNewFunctionInfo()
        {
            int CurTaskCfgId = taskData.TaskInfo.cfg_id;
            var cfg = GetCfgByTaskCfgId(CurTaskCfgId);
            if(cfg == null)
            {
                NewFunctionRemind.gameObject.SetActive(false);
                return;
            }

            
            NewFunctionRemind.gameObject.SetActive(true);
            if(BeastSealBar.active == true)
            {
                NewFunctionRemind.gameObject.SetActive(false);
            }

            var Misc = CfgManager.GetConfigById<MiscCfg>(cfg.FunctionId);
            if(Misc != null)
            {
                FunctionName.text = QLanguage.GetLang(LangConfig.MISC_DESC,Misc.Id);
                FunctionDesc.text = QLanguage.GetLangCustom("Will_Be_Open");
                var icons = Misc.Para1.Split(',');
                if(icons.Length > 0)
                {
                    FunctionIcon.spriteName = "main_hud_tab_" + icons[0];
                }
            }

        }

        /// <summary>
        /// Linear scan that returns the first NewFunctionRemindCfg whose inclusive range
        /// TaskStart..TaskEnd contains the id, or null. With a range of 100..200, ids 100, 150 and
        /// 200 match and 201 does not; if ranges overlap, the earlier entry in the config list
        /// wins.
        /// </summary>
        NewFunctionRemindCfg GetCfgByTaskCfgId(int TaskCfgId)
        {
            var list = CfgManager.GetConfig<NewFunctionRemindCfg>();
            for (int i = 0; i < list.Count; i++)
            {
                NewFunctionRemindCfg cfg = list[i] as NewFunctionRemindCfg;
                if (cfg != null && TaskCfgId >= cfg.TaskStart && TaskCfgId <= cfg.TaskEnd)
                {
                    return cfg;
                }
            }

            return null;
        }

        /// <summary>
        /// Runs its check at most once per session. It returns without marking anything while no
        /// limited-time diamonds exist. Otherwise the popup appears only on the blessing weekday
        /// and only if the stored "LimitDiamondChangTips" value is 1, which is then reset to 0;
        /// isAlreadyPrompt is set whether or not the popup appeared.
        /// </summary>
        void SetDiamondChangTips()
        {
            if (globalData.isAlreadyPrompt == true)
                return;

            if (playerInfoData.LimitTimeDiamond <= 0)
                return;

            int weekDay = QCommon.GetDayOfWeek(globalData.GetCurrDateTime());
            
            int blessingDay = globalData.GetBlessingPromptDay();
            if (weekDay == blessingDay)
            {
                int currentShow = QYSerializeData.GetInt("LimitDiamondChangTips", 0);
                if (currentShow == 1)
                {
                    // Day count for the "Common_Day<N>" text: 1 by default, or parsed from Para1
                    // of MiscCfg 220023, so Para1 "3" selects "Common_Day3".
                    int currDay = 1;
                    MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(220023);
                    if (cfg != null)
                        currDay = int.Parse(cfg.Para1);

                    string str = QLanguage.GetLangCustom("Limit_Diamond_Chang_Tips");
                    // %1 becomes the diamond amount and %2 the localized day text.
                    str = str.Replace("%1", playerInfoData.LimitTimeDiamond.ToString()).Replace("%2", QLanguage.GetLangCustom("Common_Day" + currDay));
                    List<string> temp = new List<string>() { QLanguage.GetLangCustom("Common_OK") };
                    // One button with a null callback, so OK only closes the popup.
                    List<QCommonPopupUIController.Callback> tempDelegate = new List<QCommonPopupUIController.Callback>() { null };
                    QCommon.CreateCommonPopup(str, temp, tempDelegate);
                    QYSerializeData.SetInt("LimitDiamondChangTips", 0);
                }
            }

            globalData.isAlreadyPrompt = true;
        }

        /// <summary>
        /// The battery level comes from the SDK as 0..100 and is scaled to the progress bar's 0..1,
        /// so 75 shows as 0.75. The clock uses the device's local DateTime.Now in short time
        /// format, not server time.
        /// </summary>
        void SetSystemInfo()
        {
            m_SystemElectricity.value = SDKManager.batteryState/100.0f;

            // Only network states 2 and 1 have sprites; any other value clears the sprite name.
            switch (SDKManager.networkState)
            {
                        case 2:         //WiFi
                            m_SystemSignal.spriteName = "xinhao01";
                            break;
                        case 1:         //无线网络信号
                            m_SystemSignal.spriteName = "xinhao03";
                            break;
                        default:
                            m_SystemSignal.spriteName = string.Empty;
                            break;
            }

            m_SystemTime.text = System.DateTime.Now.ToShortTimeString();
        }

        /// <summary>
        /// Opens UI_VirtualBattle when the game is in virtual battle mode, mIsMInState is false and
        /// the UI is not already open, so repeated calls create it only once.
        /// </summary>
        void CheckIsVirtuaiBattle()
        {
            if (QGameModeManager.Instance.gameMode == QGameMode.VIRTUAL_BATTLE_MODE)
            {
                if (virtualBattleData.mIsMInState == false)
                {
                    if (QUIManager.Instance.GetUIByName("UI_VirtualBattle") == null)
                    {
                        QUIManager.Instance.CreateUI("UI_VirtualBattle");
                    }
                }
            }
        }

        /// <summary>
        /// Restores what DoSleepUI turned off: the awake flag, head info and map touch. It then
        /// replays every stored remind and the seal bar, and resets the activity caches so
        /// UpdateActivityBar redraws the bar even if the same activity is still showing.
        /// </summary>
        protected override void DoAwakeUI()
        {
            QMapData.Instance.IsMapUIAwake = true;

            QEventCenter.Instance.SendEvent(QEventType.EVENT_TASK_TIPS_UPDATE_INFO);
            HeadInfo.gameObject.SetActive(true);
            QEventCenter.Instance.SendEvent(QEventType.CORE_MAP_ENABLE_TOUCH, true);

            UpdateAllNewRemind();

            UpdateBeastSeal();

            if (_chatflex != null)
            {
                _chatflex.OnUIAwake();
            }

            ResetCachedActivity(true);
        }

        /// <summary>
        /// HeadInfo is looked up again under Root when the reference or its GameObject is gone;
        /// Unity's overloaded null check also catches destroyed objects.
        /// </summary>
        protected override void DoSleepUI()
        {
            QMapData.Instance.IsMapUIAwake = false;

            if (null == HeadInfo || null == HeadInfo.gameObject)
            {
                Transform rootTrans = transform.Find("Root");
                HeadInfo = rootTrans.Find("HeadInfo");
            }
            HeadInfo.gameObject.SetActive(false);
            QEventCenter.Instance.SendEvent(QEventType.CORE_MAP_ENABLE_TOUCH, false);

            if (_chatflex != null)
            {
                _chatflex.OnUISleep();
            }
        }

        /// <summary>
        /// Re-enables map touch and refreshes player stats, the explore and auto treasure map
        /// buttons and combat power, any of which may have changed while the HUD was disabled.
        /// </summary>
        protected override void DoEnable()
        {
            QEventCenter.Instance.SendEvent(QEventType.CORE_MAP_ENABLE_TOUCH, true);

            QMapData.Instance.IsMapUIAwake = true;
            UpdatePlayerInfo_Handler(null);

            RefreshExploreBtn();
            RefreshAutoTreasureMapBtn();

            //刷新战斗力
            UpdateRefreshMapUICombatValue_Handler(null);
        }

        protected override void DoDisable()
        {
            QMapData.Instance.IsMapUIAwake = false;
        }

        /// <summary>
        /// Clears the activity caches without redrawing, releases both managers and removes the
        /// system-time timer started in PostInit.
        /// </summary>
        protected override void DoDestroy()
        {
            if (_chatPopManager != null)
            {
                _chatPopManager.CleanUp();
            }

            if (_bigExpressionMgr != null)
            {
                _bigExpressionMgr.CleanUp();
            }

            ResetCachedActivity(false);
            QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_UI_SYSTEM_TIME);
        }

        private void Update()
        {
            UpdateChatAndExpression();
        }

        /// <summary>
        /// Uses unscaled delta time, so chat bubbles and big expressions keep real-time timing when
        /// Time.timeScale changes.
        /// </summary>
        protected void UpdateChatAndExpression()
        {
            if (_chatPopManager != null)
            {
                _chatPopManager.UpdateTicks(UnityEngine.Time.unscaledDeltaTime);
            }

            if (_bigExpressionMgr != null)
            {
                _bigExpressionMgr.UpdateTicks(UnityEngine.Time.unscaledDeltaTime);
            }
        }
        #endregion

        #region UI_Event

        /// <summary>
        /// Every pair added here must also be removed in UnregisterEvent with the same handler.
        /// Start and end of exploration share MapExplorationEnd_Handler, and start and end of the
        /// auto treasure map share AutoTreasueMap_Handler, because each of these handlers
        /// recomputes from the current mode.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter eventCenter = QEventCenter.Instance;
            eventCenter.RegisterEvent(QEventType.EVENT_UI_UPDATE_PHYSICALPOWER, OnUpdatePhysicalPower_handler);
            eventCenter.RegisterEvent(QEventType.EVENT_UI_UPDATE_PLAYER_INFO_DATA, UpdatePlayerInfo_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_TEAM_UPDATE_MY_TEAM, UpdateTeamInfo_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_UI_NEW_FUNCTION_UNLOCK_EFFECT, NewFunctionUnlockEffect_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_UI_UPDATE_FUNCTION_BTN, UpdateFunctionBtn_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_MAP_SCENE_ENTER_DONE, MapSceneEnterFovDone_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_MAP_UI_UPDATE_HEAD_INFO, UpdateHeadInfo_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_PUSH_NEW_EVENT_REMIND, NewEventRemind_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_MAP_EXPLORATION_START, MapExplorationEnd_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_MAP_EXPLORATION_END, MapExplorationEnd_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_MAP_AUTO_TREASURE_MAP_START, AutoTreasueMap_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_MAP_AUTO_TREASURE_MAP_END, AutoTreasueMap_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_GUILD_STATUS_UPDATE, OnGuildStatusChange);
            eventCenter.RegisterEvent(QEventType.EVENT_MAP_UNLOCK, MapUnlock_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_UI_REFRESH_COMBAT_EFFECTIVENESS, UpdateRefreshMapUICombatValue_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_REAL_PVP_UPDATE_MATCHED_PLAYER_COUNT, UpdateRealPvpMatchedPlayerCount_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_MAP_SHOW_MATCH_STATE, ShowMatchState_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_MAP_HIDE_MATCH_STATE, HideMatchState_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_UPDATE_REFRESH_BTN, UpdateRefreshBtns_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_SEVENGOAL_INIT_SUCCESS, OnSevenGoalInfoGet_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_UI_PLAYER_CHONG_ZHI, UpdateChongzhiInfo_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_VIRTUAL_BATTLE_RESET_STATE, UpdateVirtualBattleResetState_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_SHOW_AUTO_GAIN_EXP_ICON, ShowAutoGainExpIcon_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_HIDE_AUTO_GAIN_EXP_DESC, HideAutoGainExpDesc_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_SET_AUTO_GAIN_EXP_PARAM, SetAutoGainExpParam_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_UI_BAG_UPDATE_FULL_STATE, UpdateBagFullState_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_UI_SYSTEM_INFO, UpdateSystemInfo_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_UI_SYSTEM_TIME, UpdateSystemTime_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_NAME, PushRename_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_GUILD_CAMP_OPEN_REMIND, GuildCampRemind_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_PET_TARGET_SHOW_REMIND,ShowPetImproveRemind_Handler);
            eventCenter.RegisterEvent(QEventType.CORE_RESET_SERVER_TIME, HeartBeatCheckActivityIsOpen_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_UI_REFRESH_DIAMOND_SHOW, RefreshDiamondShow_Handler);
          
            eventCenter.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_MOUNT, PlayerChangeMount_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_UI_REFRESH_MAP_FUNCTION_ICON, RefreshMapFunctionIcon_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_UPDATE_TRANSFORMARIONG, UpdateTransformrtionRefreshMount_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_UI_SHARE_HIDDEN_MAP_CHAT, UpdateShareHiddenMapChat_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_TASK_UPDATE_INFO, UpdateNewFunctionRemind_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_COUNT, RefreshPrivateChatCount_Handler);
            eventCenter.RegisterEvent(QEventType.EVENT_UI_MAIL_UPDATE_COUNT, RefreshMailCount_Handler);

            eventCenter.RegisterEvent(QEventType.EVENT_CHANGE_HEAD_IMAGE_SUCCESS, ChangeHeadImage_Handler);
        }

        /// <summary>
        /// Mirrors RegisterEvent pair for pair; when a handler is added or removed there, the same
        /// change belongs here.
        /// </summary>
        protected override void UnregisterEvent()
        {
            QEventCenter eventCenter = QEventCenter.Instance;
            eventCenter.UnregisterEvent(QEventType.EVENT_UI_UPDATE_PHYSICALPOWER, OnUpdatePhysicalPower_handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_UI_UPDATE_PLAYER_INFO_DATA, UpdatePlayerInfo_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_TEAM_UPDATE_MY_TEAM, UpdateTeamInfo_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_UI_NEW_FUNCTION_UNLOCK_EFFECT, NewFunctionUnlockEffect_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_UI_UPDATE_FUNCTION_BTN, UpdateFunctionBtn_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_MAP_SCENE_ENTER_DONE, MapSceneEnterFovDone_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_MAP_UI_UPDATE_HEAD_INFO, UpdateHeadInfo_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_PUSH_NEW_EVENT_REMIND, NewEventRemind_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_MAP_EXPLORATION_START, MapExplorationEnd_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_MAP_EXPLORATION_END, MapExplorationEnd_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_MAP_AUTO_TREASURE_MAP_START, AutoTreasueMap_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_MAP_AUTO_TREASURE_MAP_END, AutoTreasueMap_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_GUILD_STATUS_UPDATE, OnGuildStatusChange);
            eventCenter.UnregisterEvent(QEventType.EVENT_MAP_UNLOCK, MapUnlock_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_UI_REFRESH_COMBAT_EFFECTIVENESS, UpdateRefreshMapUICombatValue_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_REAL_PVP_UPDATE_MATCHED_PLAYER_COUNT, UpdateRealPvpMatchedPlayerCount_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_MAP_SHOW_MATCH_STATE, ShowMatchState_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_MAP_HIDE_MATCH_STATE, HideMatchState_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_UPDATE_REFRESH_BTN, UpdateRefreshBtns_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_SEVENGOAL_INIT_SUCCESS, OnSevenGoalInfoGet_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_UI_PLAYER_CHONG_ZHI, UpdateChongzhiInfo_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_VIRTUAL_BATTLE_RESET_STATE, UpdateVirtualBattleResetState_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_SHOW_AUTO_GAIN_EXP_ICON, ShowAutoGainExpIcon_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_HIDE_AUTO_GAIN_EXP_DESC, HideAutoGainExpDesc_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_SET_AUTO_GAIN_EXP_PARAM, SetAutoGainExpParam_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_UI_BAG_UPDATE_FULL_STATE, UpdateBagFullState_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_UI_SYSTEM_INFO, UpdateSystemInfo_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_UI_SYSTEM_TIME, UpdateSystemTime_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_NAME, PushRename_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_GUILD_CAMP_OPEN_REMIND, GuildCampRemind_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_PET_TARGET_SHOW_REMIND, ShowPetImproveRemind_Handler);
            eventCenter.UnregisterEvent(QEventType.CORE_RESET_SERVER_TIME, HeartBeatCheckActivityIsOpen_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_UI_REFRESH_DIAMOND_SHOW, RefreshDiamondShow_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_MOUNT, PlayerChangeMount_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_UI_REFRESH_MAP_FUNCTION_ICON, RefreshMapFunctionIcon_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_UPDATE_TRANSFORMARIONG, UpdateTransformrtionRefreshMount_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_UI_SHARE_HIDDEN_MAP_CHAT, UpdateShareHiddenMapChat_Handler);


            eventCenter.UnregisterEvent(QEventType.EVENT_TASK_UPDATE_INFO, UpdateNewFunctionRemind_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_COUNT, RefreshPrivateChatCount_Handler);
            eventCenter.UnregisterEvent(QEventType.EVENT_UI_MAIL_UPDATE_COUNT, RefreshMailCount_Handler);

            eventCenter.UnregisterEvent(QEventType.EVENT_CHANGE_HEAD_IMAGE_SUCCESS, ChangeHeadImage_Handler);

        }


        private void UpdateNewFunctionRemind_Handler (object param)
        {
            SetNewFunctionInfo();
        }

        /// <summary>
        /// The event's bool is applied as the visibility of both the chat strip and the big-emotion
        /// button.
        /// </summary>
        private void UpdateShareHiddenMapChat_Handler(object param)
        {
            bool bhidden_chat = (bool)param;
            if(_chatflex != null)
            {
                _chatflex.gameObject.SetActive(bhidden_chat);
            }
            if(_btnBigEmo != null)
            {
                _btnBigEmo.gameObject.SetActive(bhidden_chat);
            }
        }

        /// <summary>
        /// The param is a function id, and only 210082 is handled. With purchase gift data present,
        /// the button takes icon2 and name2 from it; otherwise the full button refresh runs, which
        /// can hide the button. Nothing happens while the function is locked, since
        /// GetFunctionBtnTrans then returns null.
        /// </summary>
        private void RefreshMapFunctionIcon_Handler(object param)
        {
            int funcId = (int)param;
            Transform trans = GetFunctionBtnTrans((FunctionId)funcId);
            if (trans == null)
            {
                return;
            }
            UISprite icon = trans.Find("Icon").GetComponent<UISprite>();
            UILabel label = trans.Find("Label").GetComponent<UILabel>();
            switch (funcId)
            {
                case 210082:
                    if (QActivitySummaryData.Instance.PurchaseGiftDto != null)
                    {
                        icon.spriteName = QActivitySummaryData.Instance.PurchaseGiftDto.icon2;
                        label.text = QActivitySummaryData.Instance.PurchaseGiftDto.name2;
                    }
                    else
                    {
                        UpdateRefreshBtns_Handler(null);
                    }
                    break;
            }
        }

        private void RefreshDiamondShow_Handler(object param)
        {
            QCommon.SetLimitTimeDiamond(BluaDiamondTrans, m_lblBlueDiamond.transform);
        }

        /// <summary>
        /// For ids 210078 and 210080 only, compares whether the activity is open by time with
        /// whether its button is active. The first mismatch stops the loop and triggers a full
        /// button refresh. For example, a 210078 button still active after its activity has ended
        /// gives isShow false against active true.
        /// </summary>
        private void HeartBeatCheckActivityIsOpen_Handler(object param)
        {
            bool reload = false;

            List<int> funcIds = new List<int>() { 210078, 210080 };
            #region 通过时间判断活动刷新
            for (int i = 0; i < funcIds.Count; i++)
            {
                int id = funcIds[i];
                switch (id)
                {
                    case 210078:
                    case 210080:
                    case 210082:
                    case 210085:
                        bool isShow = QActivitySummaryData.Instance.CheckActivityIsOpenByActivityTime(id);
                        Transform tran = GetFunctionBtnTrans((FunctionId)id);
                        if (tran != null && isShow != tran.active)
                        {
                            reload = true;
                        }
                        break;
                }
                if(reload)
                {
                    break;
                }
            }
            #endregion
            if (reload)
            {
                UpdateRefreshBtns_Handler(null);
            }
        }

        private void UpdateSystemTime_Handler(object param)
        {
            SetSystemInfo();
        }

        private void UpdateSystemInfo_Handler(object param)
        {
            SetSystemInfo();
        }

        /// <summary>
        /// A rename push refreshes the player panel when it concerns the player, and the team list
        /// when it concerns a team member; both can apply.
        /// </summary>
        private void PushRename_Handler(object param)
        {
            RenamePush reanamePush = (RenamePush)param;
            if (playerInfoData.IsSelf(reanamePush.player_id))
            {
                UpdatePlayerInfo();
            }

            if (QTeamData.Instance.IsTeamMember(reanamePush.player_id))
            {
                UpdateTeamInfo();
            }
        }

        /// <summary>
        /// RefreshBtnsStatus changes which buttons are active, and the corner layout skips inactive
        /// ones, so repositioning afterwards closes the gaps.
        /// </summary>
        private void UpdateRefreshBtns_Handler(object param)
        {
            RefreshBtnsStatus();

            //更新左上角、右上角按钮
            RepositionOtherTypeBtns(QTaskFunctionData.OtherType.TopLeft);
            RepositionOtherTypeBtns(QTaskFunctionData.OtherType.TopRight);
        }

        private void UpdateChongzhiInfo_Handler(object param)
        {
            lblVipLv.text = QLanguage.GetLangCustom("Common_Vip_Backup") + playerInfoData.VipLevel;
        }

        private void UpdateRefreshMapUICombatValue_Handler(object param)
        {
            mCombatEffectivenessValue.text = globalData.TotalCombateffectiveness.ToString();
        }
        #endregion

        #region UI

        /// <summary>
        /// 初始化UI
        /// </summary>

        private void InitUI()
        {
            // Every Find below depends on exact node names in the prefab; a renamed node yields
            // null, and the following GetComponent or gameObject access fails.
            Transform rootTrans = transform.Find("Root");
            #region CameraUI
            HeadInfo = rootTrans.Find("HeadInfo");

            Transform transCamera = rootTrans.Find("Camera");
            m_Camera = transCamera.GetComponent<Camera>();
            m_UICamera = transCamera.GetComponent<UICamera>();
            m_Camera.depth = 0.7f;
            #endregion

            #region Panel

            transPanel = rootTrans.Find("Panel");
            Transform compTrans = transPanel.Find("Component");
            // Holds templates such as the chat-pop prefab and is kept inactive so they never show.
            compTrans.gameObject.SetActive(false);
            #endregion

            #region TopLeftArea
            Transform tlAnchorTrans = transPanel.Find("M_Anchor_TL");
            m_TlNormal = tlAnchorTrans.Find("Normal");

            m_TransTlBtns = m_TlNormal.Find("Btns");
            transPetRemind = m_TransTlBtns.Find("Remind");
            m_TlBtnPrefab = m_TransTlBtns.Find("BtnPrefab");
            // Clones start inactive like the template; InitFunctionBtns and CreateTransByPrefab
            // activate them explicitly.
            m_TlBtnPrefab.gameObject.SetActive(false);

            Transform playerInfoTrans = tlAnchorTrans.Find("PlayerInfo");

            lblRoleName = playerInfoTrans.Find("LabelRoleName").GetComponent<UILabel>();
            lblRoleLevel = playerInfoTrans.Find("LabelLevel").GetComponent<UILabel>();

            imgHead = playerInfoTrans.Find("Head").GetComponent<UISprite>();
            imgHead.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");

            textureHead = playerInfoTrans.Find("Head/Texture").GetComponent<UITexture>();

            prgsExp = playerInfoTrans.Find("Exp").GetComponent<UIProgressBar>();
            // The whole player info panel acts as a button that opens the player info UI.
            UIEventListener.Get(playerInfoTrans.gameObject).onClick = OnClick_BtnPlayerInfo;

            //蓝钻
            BluaDiamondTrans = playerInfoTrans.Find("BlueDiamond");
            m_lblBlueDiamond = BluaDiamondTrans.Find("Label").GetComponent<UILabel>();
            TipsPoint = BluaDiamondTrans.Find("TipsPoint");

            UIEventListener.Get(BluaDiamondTrans.gameObject).onClick = OnClick_blueDiamond;
            //红钻
            m_lblRedDiamond = playerInfoTrans.Find("RedDiamond/Label").GetComponent<UILabel>();
            //金币
            m_gold = playerInfoTrans.Find("Coin/Label").GetComponent<UILabel>();

            //vip
            m_BtnVip = playerInfoTrans.Find("Vip");
            lblVipLv = m_BtnVip.Find("Label").GetComponent<UILabel>();
            m_BtnVip.name = "Btn_" + 210030;
            UIEventListener.Get(m_BtnVip.gameObject).onClick = OnClick_BtnFunction;

            Transform transVipMoveEffect = m_BtnVip.Find("ParticleMoveEffect");
            m_VipParticleMoveEffect = transVipMoveEffect.GetComponent<QParticleMoveQuardEffect>();
            UIWidget vipmoveWidget = transVipMoveEffect.GetComponent<UIWidget>();
            // Sizes the particle-move area to the VIP widget and raises its render queue to 3100.
            m_VipParticleMoveEffect.InitParticle(vipmoveWidget.width, vipmoveWidget.height);
            m_VipParticleMoveEffect.SetRenderQueue(3100);

            //体力
            Transform physicalTrans = playerInfoTrans.Find("Physical");
            imgPhysical = physicalTrans.GetComponent<UISprite>();
            m_physicalMax = physicalTrans.Find("Max");
            m_lblPhysical = physicalTrans.Find("Label").GetComponent<UILabel>();
            m_physicalCountdown = physicalTrans.Find("CountDown").GetComponent<QCountDownLabelController>();
            Transform physicalBtnTrans = physicalTrans.Find("BtnBuy");
            UIEventListener.Get(physicalBtnTrans.gameObject).onClick = OnClick_BtnBuyPhysical;

            //战力
            Transform combatEffectivenessTrans = playerInfoTrans.Find("CombatEffectiveness");
            mCombatEffectivenessValue = combatEffectivenessTrans.Find("TotalValue").GetComponent<UILabel>();
            UILabel combatEffectivenessLabel = combatEffectivenessTrans.Find("Label").GetComponent<UILabel>();
            combatEffectivenessLabel.text = QLanguage.GetLangCustom("Common_FightPoint");


            #endregion

            #region TopCenterArea

            #region 队伍信息
            Transform transTeamTrans = m_TlNormal.Find("Team");
            m_TeamBg = transTeamTrans.Find("Bg");
            m_BtnTeam = transTeamTrans.Find("BtnTeam");
            // Renamed to "Btn_210022" so OnClick_BtnFunction dispatches 210022; InitFunctionBtns
            // registers this transform for that id.
            m_BtnTeam.name = "Btn_" + 210022;
            UIEventListener.Get(m_BtnTeam.gameObject).onClick = OnClick_BtnFunction;

            m_BtnTeam.Find("New").gameObject.SetActive(false);
            // There are exactly two member slots, MemberItem1 and MemberItem2, so at most two
            // other members are displayed.
            for (int i = 0; i < 2; i++)
            {
                teamMemberTransList.Add(transTeamTrans.Find("MemberItem" + (i + 1)));
                teamMemberTransList[i].gameObject.SetActive(false);
                UIEventListener.Get(teamMemberTransList[i].gameObject).onClick = OnClick_TeamGroup;
            }
            m_TeamBg.gameObject.SetActive(false);
            #endregion
            #endregion

            #region TopRightArea
            Transform trAnchorTrans = transPanel.Find("M_Anchor_TR");
            Transform trNormalTrans = trAnchorTrans.Find("Normal");
            Transform trSignalTrans = trAnchorTrans.Find("Signal");
            m_SystemElectricity = trSignalTrans.Find("Battery").GetComponent<UIProgressBar>();
            m_SystemSignal = trSignalTrans.Find("Signal").GetComponent<UISprite>();
            m_SystemTime = trSignalTrans.Find("time").GetComponent<UILabel>();

            m_TrNormal = trNormalTrans;
            m_TransTrBtns = trNormalTrans.Find("Btns");
            
            m_BtnSlip = trNormalTrans.Find("BtnSlip");
            UIEventListener.Get(m_BtnSlip.gameObject).onClick = OnClick_BtnSlip;

            m_TrBtnPrefab = m_TransTrBtns.Find("BtnPrefab");
            m_TrBtnPrefab.gameObject.SetActive(false);

            MatchInfo = trNormalTrans.Find("MatchInfo");
            UIEventListener.Get(MatchInfo.Find("Bg").gameObject).onClick = OnClick_MatchInfo;
            MatchInfoLabel = MatchInfo.Find("Label").GetComponent<UILabel>();
            // Needs MatchInfo and MatchInfoLabel, which are assigned just above.
            ShowMatchInfo();
            m_SlipIcon = m_BtnSlip.Find("Icon").GetComponent<UISprite>();
            Transform infoTrans = trAnchorTrans.Find("Info");
            UILabel lblMapName = infoTrans.Find("MapName").GetComponent<UILabel>();
            m_BtnWorldmap = infoTrans.Find("BtnWorldmap");
            UIEventListener.Get(m_BtnWorldmap.gameObject).onClick = OnClick_BtnWorldMap;

            m_BtnExitScene = infoTrans.Find("BtnExitScience");
            UIEventListener.Get(m_BtnExitScene.gameObject).onClick = OnClick_BtnExitScene;

            #endregion

            #region M_Anchor_R

            Transform rAnchorTrans = transPanel.Find("M_Anchor_R");

            #region 探索/自动探索
            m_miniMapExp = rAnchorTrans.Find("MapExplore").GetComponent<QMiniMapExp>();
            m_miniMapExp.gameObject.SetActive(false);

            m_BaseLuaAutoTreasureMap = transform.GetComponent<BaseLua>();
            rAnchorTrans.Find("AutoTreasureMap").gameObject.SetActive(true);
            #endregion

            #endregion

            #region BottomRightArea

            transBR = transPanel.Find("M_Anchor_BR");
            m_TransBrRoot = transBR.Find("Root");
            CopyIconPosition = m_TransBrRoot.Find("CopyIconPosition");
            m_BtnBag = m_TransBrRoot.Find("BtnBag");
            m_BtnBagFull = m_BtnBag.Find("Full");
            m_BtnMore = m_TransBrRoot.Find("BtnMore");
            transMoreFull = m_BtnMore.Find("Full");
            // A mail count of 99 or more shows the full marker; RefreshMailCount_Handler updates
            // it later.
            if (QMailData.Instance.totalMailCount >= 99)
            {
                transMoreFull.gameObject.SetActive(true);
            }
            else
            {
                transMoreFull.gameObject.SetActive(false);
            }

            m_BrBtnPrefab = m_TransBrRoot.Find("BtnPrefab");
            // Must run here, after the prefab is found and before it is hidden, because it clones
            // the prefab and activates each clone itself.
            InitFunctionBtns();
            m_BrBtnPrefab.gameObject.SetActive(false);

            //地图名称
            MapCfg mapCfg = globalData.CurrentMapConfig;
            if (mapCfg != null)
            {
                lblMapName.text = QLanguage.GetLang(LangConfig.MAP_NAME,mapCfg.Id);
            }


            //Profiler
            Transform btnProfiler = trNormalTrans.Find("BtnProfiler");
            Transform inputWild = trNormalTrans.Find("inputWild");
            inputWild.gameObject.SetActive(false);

            btnProfiler.gameObject.SetActive(QGameManager.Instance.showFps);
            if (QGameManager.Instance.showFps)
            {
                UIEventListener.Get(btnProfiler.gameObject).onClick = OnClick_BtnProfiler;
            }

            //坐骑
            BtnMount = m_TransBrRoot.Find("BtnMount");
            UIEventListener.Get(BtnMount.gameObject).onClick = OnClick_BtnMount;
            // Hidden here; SetBtnMountLabel, called from PreInit, decides its real visibility.
            BtnMount.gameObject.SetActive(false);

            Transformation = m_TransBrRoot.Find("Transformation");
            UIEventListener.Get(Transformation.Find("Bg").gameObject).onClick = OnClick_Transformation;
            Transformation.gameObject.SetActive(false);
            #endregion

            #region BottomLeftArea

            Transform blAnchorTrans = transPanel.Find("M_Anchor_BL");
            _btnBigEmo = blAnchorTrans.Find("BigEmotion");
            UIEventListener.Get(_btnBigEmo.gameObject).onClick = OnClick_BtnBigEmo;
            _chatflex = blAnchorTrans.Find("ChatFlex").GetComponent<QChatFlex>();

            gotoGuildCamp = blAnchorTrans.Find("BtnGoFire");
            gotoGuildCamp.gameObject.SetActive(false);
            UIEventListener.Get(gotoGuildCamp.gameObject).onClick = OnClick_BtnGotoGuildCamp;

            //私聊
            Transform btnPrivateChat = blAnchorTrans.Find("PrivateChat");
            UIEventListener.Get(btnPrivateChat.gameObject).onClick = OnClick_GoPrivateChat;
            lblPrivateChat = btnPrivateChat.Find("Count").GetComponent<UILabel>();
            QFriendData.RefreshPrivateChatCount(lblPrivateChat, QFriendData.Instance.numNotRead);

            #endregion

            #region Common
            //功能按钮
            foreach (QTaskFunctionData.FunctionPositionType position in m_FunctionBtnTrans.Keys)
            {
                foreach (int id in m_FunctionBtnTrans[position].Keys)
                {
                    Transform functionBtnTrans = GetFunctionBtnTrans((FunctionId)id);
                    if (null != functionBtnTrans)
                    {
                        UIEventListener.Get(functionBtnTrans.gameObject).onClick = OnClick_BtnFunction;
                    }
                }
            }

            UIEventListener.Get(m_BtnBag.gameObject).onClick = OnClick_BtnBag;
            #endregion

            worldBossTrans = transform.Find("Root/WorldBoss");


            #region 活动入口
            ActivityBar = trNormalTrans.Find("ActivityBar");
            Transform ActivityBarLeft = ActivityBar.Find("Left");
            ActivityBarBg = ActivityBarLeft.Find("Bg");
            ActivityBarCountdown = ActivityBarLeft.Find("Countdown").GetComponent<QCountDownLabelController>();
            // When the countdown ends, the bar switches back to its description and the cached ids
            // are reset so the next open activity is found.
            ActivityBarCountdown.onFinished += ActivityBarCountdownFinished;
            ActivityBarCountdownTitle = ActivityBarLeft.Find("CountdownTitle").GetComponent<UILabel>();
            ActivityBarName = ActivityBarLeft.Find("Name").GetComponent<UILabel>();
            ActivityBarDesc = ActivityBarLeft.Find("Desc").GetComponent<UILabel>();
            // ShowActivityBar renames this Bg to "ActivityBarBg_<MiscId>", and the click handler
            // reads the id back from that name.
            UIEventListener.Get(ActivityBarBg.gameObject).onClick = OnClick_ActivitBarBg;
            #endregion
            ActivityBar.gameObject.SetActive(false);

            #region 百业皆兴引导
            BeastSealBar = trNormalTrans.Find("BeastSealBar");
            Transform BeastSealBarLeft = BeastSealBar.Find("Left");
            Transform BeastSealBarBg = BeastSealBarLeft.Find("Bg");
            BeastSealName = BeastSealBarLeft.Find("Name").GetComponent<UILabel>();
            BeastSealDesc = BeastSealBarLeft.Find("Desc").GetComponent<UILabel>();
            UIEventListener.Get(BeastSealBarBg.gameObject).onClick = OnClick_BeastSealBarBg;
            #endregion
            BeastSealBar.gameObject.SetActive(false);

            NewFunctionRemind = trNormalTrans.Find("NewFunctionRemind");
            NewFunctionRemind.gameObject.SetActive(false);
            Transform NAnchorLeft = NewFunctionRemind.Find("Left");
            
            Transform Bg = NAnchorLeft.Find("Bg");
            UIEventListener.Get(Bg.gameObject).onClick = OnClick_NewFunctionRemind;

            FunctionName = NAnchorLeft.Find("Name").GetComponent<UILabel>();
            FunctionDesc = NAnchorLeft.Find("Desc").GetComponent<UILabel>();
            FunctionIcon = NAnchorLeft.Find("BtnLeft/Icon").GetComponent<UISprite>();
           

            #region 自动修行
            AutoExp = rAnchorTrans.Find("AutoExp");
            BtnAutoExpIcon = AutoExp.Find("BtnIcon");
            AutoExpDesc = AutoExp.Find("Desc").GetComponent<UILabel>();
            UIEventListener.Get(BtnAutoExpIcon.gameObject).onClick = OnClick_BtnAutoExp;
            AutoExpDesc.gameObject.SetActive(false);
            AutoExp.gameObject.SetActive(false);
            #endregion

            m_BtnBagFull.gameObject.SetActive(QYBagData.Instance.IsAnyBagFull());

            // Runs after InitFunctionBtns, since GetFunctionBtnTrans needs m_FunctionBtnTrans to
            // be filled.
            ShowPetImproveRemind(petData.showPanel);

            UILabel LabelWorld = m_BtnWorldmap.Find("Label").GetComponent<UILabel>();
            LabelWorld.text = QLanguage.GetLangCustom("Common_World");

            UILabel LabelExitScene = m_BtnExitScene.Find("Label").GetComponent<UILabel>();
            LabelExitScene.text = QLanguage.GetLangCustom("Common_Exit");

            UILabel LabelBag = m_BtnBag.Find("Label").GetComponent<UILabel>();
            LabelBag.text = QLanguage.GetLangCustom("PetDeposit_BAG");

            m_physicalMax.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Enough");

            UILabel LabelMore = m_BtnMore.Find("Label").GetComponent<UILabel>();
            LabelMore.text = QLanguage.GetLangCustom("Common_More");

            ActivityBarCountdownTitle.text = QLanguage.GetLangCustom("Common_CountDownTime");
            ActivityBarDesc.text = QLanguage.GetLangCustom("Common_Opening");
        }

        void OnClick_blueDiamond(GameObject obj)
        {
            TipsPoint.gameObject.SetActive(true);
            QCommon.CreateDiamondTips(TipsPoint);
        }

        /// <summary>
        /// For each listed id, sets its button active only if the function is unlocked and an
        /// id-specific condition holds. Ids positioned under More are skipped because they all
        /// share m_BtnMore, and toggling one would toggle the More button. Ids without a position
        /// entry are treated as not being under More.
        /// </summary>
        void RefreshBtnsStatus()
        {
            int[] functionIdArray = new int[] {
                210023,
                210039,
                210037,
                210046,
                210055,
                210073,
                210066,
                210075,
                210076,
                210078,
                210080,
                210082,
                210083,
                210085
                };


            for (int i = 0; i < functionIdArray.Length; i++)
            {
                int id = functionIdArray[i];
                bool inOther = true;
                if (functionData.m_FunctionPositionType.ContainsKey(id))
                {
                    QTaskFunctionData.FunctionPositionType type = functionData.m_FunctionPositionType[id];
                    inOther = (type != QTaskFunctionData.FunctionPositionType.More);
                }
                Transform functionBtnTrans = GetFunctionBtnTrans((FunctionId)id);
                if (null != functionBtnTrans && inOther)
                {
                    // Locked ids are hidden outright; the switch below only narrows unlocked ones.
                    bool isUnlock = QTaskDataNew.IsFunctionUnlock(id, 0, 0, QTaskDataNew.UnlockType.OnlyId);
                    if (isUnlock)
                    {
                        switch (id)
                        {
                            case 210037:
                                isUnlock = (!QActivityData.Instance.IsAllRewardClaimed());
                                break;
                            case 210039:
                                isUnlock = (!QSevenGoalData.Instance.hasClose);
                                break;
                            case 210046:
                                isUnlock = !playerInfoData.ClaimedFirstPurchaseReward;
                                break;
                            case 210023:
                                isUnlock = QDailyTaskData.Instance.mIsShowBtn;
                                break;
                            case 210055:
                                isUnlock = QRechargeBonusData.Instance.IsShowIcon();
                                break;
                            case 210066:
                                isUnlock = QActivitySummaryData.Instance.IsActivitySummary2Unlock;
                                break;
                            case 210075:
                                isUnlock = false;
                                // Shown only at or above the level in Para1 of MiscCfg 840001, and
                                // only while the server time lies within the Lua roulette state's
                                // start_time..end_time_2, both ends inclusive. Lua numbers arrive
                                // as double and are cast to int. With start 1000, end 5000 and a
                                // time of 3000 the button shows; with a time of 5001 it does not.
                                MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(840001);
                                int openLevel = int.Parse(miscCfg.Para1);
                                if (playerInfoData.Level >= openLevel)
                                {
                                    LuaInterface.LuaTable roulettedata = (LuaInterface.LuaTable)QBaseLuaData.Instance.GetLuaParam("roulette_data", "roulette_state");
                                    int currTime = globalData.GetCurrTime();
                                    int currState_start_time = (int)(double)roulettedata["start_time"];
                                    int currState_end_time = (int)(double)roulettedata["end_time_2"];

                                    if (currTime >= currState_start_time &&
                                       currTime <= currState_end_time)
                                        isUnlock = true;
                                }
                                break;
                            case 210085:
                                isUnlock = QActivitySummaryData.Instance.CheckActivityIsOpenByActivityTime(210085);
                                // The group purchase remind is raised once per IsShowGroupPurchase
                                // flag, which is cleared right after.
                                if(isUnlock == true && globalData.IsShowGroupPurchase == true)
                                {
                                    QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){type = QRemindType.GROUP_PURCHASE,hasNew = true});
                                    globalData.IsShowGroupPurchase = false;
                                }
                                break;
                            case 210076:
                                isUnlock = !petData.petTargetFinished;
                                break;
                            case 210078:
                                isUnlock = QActivitySummaryData.Instance.CheckActivityIsOpenByActivityTime(210078);
                                if (isUnlock == true)
                                {
                                    // While the activity is open, the remind's hasNew follows the
                                    // global exchange flag, so this call can also clear the
                                    // remind.
                                    QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.EXCHANGE_ACTIVITY, hasNew = globalData.IsShowExchangRemind });
                                }
                                break;
                            case 210080:
                                isUnlock = QActivitySummaryData.Instance.CheckActivityIsOpenByActivityTime(210080);
                                if (isUnlock == true)
                                {
                                    QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.BLESSING_ACTIVITY, hasNew = globalData.IsShowPrayRemind });
                                }
                                break;
                            case 210082:
                                isUnlock = QActivitySummaryData.Instance.CheckActivityIsOpenByActivityTime(210082);
                                break;
                            case 210083:
                                isUnlock = playerInfoData.IsBackUser();
                                globalData.SetBackUserRemindEffectState();
                                break;
                        }
                    }
                    // Every listed button that passed the checks above gets its active state from
                    // isUnlock.
                    functionBtnTrans.gameObject.SetActive(isUnlock);
                }
            }
        }

        /// <summary>
        /// By default the world map is visible and exit is hidden. The guild map swaps them and
        /// shows every group. The boss map swaps them and hides the top-left, top-right and slip
        /// controls. Other maps keep the rest as it is.
        /// </summary>
        void InitUIBySceneType()
        {
            m_BtnWorldmap.gameObject.SetActive(true);
            m_BtnExitScene.gameObject.SetActive(false);

            if (globalData.CurrentMapId == GameConfig.GuildMapId)
            {
                m_BtnWorldmap.gameObject.SetActive(false);
                m_BtnExitScene.gameObject.SetActive(true);
                transBR.gameObject.SetActive(true);
                m_TransTrBtns.gameObject.SetActive(true); 
                m_BtnSlip.gameObject.SetActive(true);  
                m_TransTlBtns.gameObject.SetActive(true);
                

            }
            else if (globalData.CurrentMapId == GameConfig.BossMapId)
            {
                m_BtnWorldmap.gameObject.SetActive(false);
                m_BtnExitScene.gameObject.SetActive(true);
                transBR.gameObject.SetActive(true); 
                m_TransTrBtns.gameObject.SetActive(false);
                m_BtnSlip.gameObject.SetActive(false);
                m_TransTlBtns.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Lays out the active Other buttons of one corner in rows. Each button's row comes from
        /// its group through GetOtherTypeIndexByGroup, order within a row from data.index, and the
        /// cell size from the prefab's Bg plus a gap (6 by 8 top-left, 5 by 5 top-right). Top-left
        /// rows grow rightward and top-right rows leftward, and both go downward row by row from
        /// the prefab's position.
        /// </summary>
        void RepositionOtherTypeBtns(QTaskFunctionData.OtherType other_type)
        {
            Transform prefab;
            float valueX, valueY;
            if (other_type == QTaskFunctionData.OtherType.TopLeft)
            {
                prefab = m_TlBtnPrefab;
                valueX = 6;
                valueY = 8;
            }
            else if (other_type == QTaskFunctionData.OtherType.TopRight)
            {
                prefab = m_TrBtnPrefab;
                valueX = 5;
                valueY = 5;
            }
            else
            {
                return;
            }

            // GetOtherTypeIndexByGroup must return an index below this count, since that index is
            // used on the array sized by it.
            int linecount = functionData.GetOtherTypeGroupLineCount(other_type);

            UISprite bg = prefab.Find("Bg").GetComponent<UISprite>();
            int originalWidth = bg.width;
            int originalHeight = bg.height;
            //功能个数根据数值表来默认，行数需要计算
            Dictionary<int, Transform> otherTypeDict = null;

            m_FunctionBtnTrans.TryGetValue(QTaskFunctionData.FunctionPositionType.Other, out otherTypeDict);
            if (otherTypeDict != null)
            {
                //行列的依据标准规则
                float localPosX, localPosY, localPosZ;
                localPosX = prefab.localPosition.x;
                localPosY = prefab.localPosition.y;
                localPosZ = prefab.localPosition.z;
                List<QTaskFunctionData.FunctionData>[] funcDataArray = new List<QTaskFunctionData.FunctionData>[linecount];
                {//list关键数据准备 获取list的行数
                    for (int i = 0; i < funcDataArray.Length; i++)
                    {
                        funcDataArray[i] = new List<QTaskFunctionData.FunctionData>();
                    }
                }
                {//设置各行的功能数据
                    foreach (int id in otherTypeDict.Keys)
                    {
                        QTaskFunctionData.FunctionData data = functionData.m_UnlockFunctionGroupData[id];
                        Transform btnTrans = otherTypeDict[data.Id];
                        // Only active buttons of this corner count, so hidden buttons leave no
                        // gap.
                        if (data.otherType == other_type && btnTrans.gameObject.activeSelf)
                        {
                            int listIndex = functionData.GetOtherTypeIndexByGroup(data.otherType, data.group);
                            funcDataArray[listIndex].Add(data);
                        }
                    }
                }
                {//根据数组长度 和 数组对应功能数量 计算
                    for (int i = 0; i < funcDataArray.Length; i++)
                    {
                        funcDataArray[i].Sort((QTaskFunctionData.FunctionData data1, QTaskFunctionData.FunctionData data2) =>
                        {
                            return data1.index - data2.index;
                        }); 

                        for (int j = 0; j < funcDataArray[i].Count; j++)//每个数组的长度
                        {
                            QTaskFunctionData.FunctionData data = funcDataArray[i][j];
                            Transform btnTrans = otherTypeDict[data.Id];

                            int valueListIndex = functionData.GetOtherTypeIndexByGroup(data.otherType, data.group);

                            //相同的X
                            if (other_type == QTaskFunctionData.OtherType.TopLeft)
                            {

                                // Group 11 forms a single row that never wraps. Other top-left
                                // rows wrap every 5 buttons: for j = 7 the row index grows by 7 /
                                // 5 = 1 and the column is 7 % 5 = 2, so with prefab X 0, width 60
                                // and gap 6 the button lands at X 132, one row lower.
                                if (data.group == 11)
                                {
                                    localPosX = prefab.localPosition.x + j * (originalWidth + valueX);
                                }
                                else
                                {
                                    int posX = 0;
                                    if (j >= 5)
                                    {
                                        valueListIndex += (j / 5);
                                        posX = j % 5;
                                    }
                                    else
                                        posX = j;
                                    localPosX = prefab.localPosition.x + posX * (originalWidth + valueX);
                                }
                            }
                            else if (other_type == QTaskFunctionData.OtherType.TopRight)
                            {
                                // Top-right buttons step leftward: j = 2 with width 60 sits at the
                                // prefab X minus 130.
                                localPosX = prefab.localPosition.x - j * (originalWidth + valueX);
                            }
                            //相同的Y
                            localPosY = prefab.localPosition.y - valueListIndex * (originalHeight + valueY);

                            Vector3 localPos = new Vector3(localPosX, localPosY, localPosZ);
                            btnTrans.localPosition = localPos;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Builds m_FunctionBtnTrans for every configured function, with placement following the
        /// key order of m_UnlockFunctionGroupData. Horizontal and pet buttons are cloned from the
        /// bottom-right prefab, each placed 73 units further left. Vertical buttons stack 73 units
        /// higher each above m_BtnMore. Other buttons are cloned from the corner prefabs at the
        /// prefab position until RepositionOtherTypeBtns arranges them. Afterwards the create-task,
        /// More, team and VIP buttons are registered and effect buttons created.
        /// </summary>
        void InitFunctionBtns()
        {
            // The position dictionaries are created only while the map is empty.
            if (m_FunctionBtnTrans.Count == 0)
            {
                m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.NULL] = new Dictionary<int, Transform>();
                m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.PlayerInfo] = new Dictionary<int, Transform>();
                m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.Pet] = new Dictionary<int, Transform>();
                m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.Horizontal] = new Dictionary<int, Transform>();
                m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.Vertical] = new Dictionary<int, Transform>();
                m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.More] = new Dictionary<int, Transform>();
                m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.Other] = new Dictionary<int, Transform>();
                m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.Activity] = new Dictionary<int, Transform>();
            }

            float horizontalX = m_BrBtnPrefab.localPosition.x;
            float verticalY = m_BtnMore.localPosition.y;

            foreach (int id in functionData.m_UnlockFunctionGroupData.Keys)
            {
                QTaskFunctionData.FunctionData data = functionData.m_UnlockFunctionGroupData[id];
                // More functions get no button of their own; they all map to m_BtnMore.
                if (data.PositionType == QTaskFunctionData.FunctionPositionType.More)
                {
                    m_FunctionBtnTrans[data.PositionType][id] = m_BtnMore;
                    continue;
                }

                // PlayerInfo functions are mapped to the create-task button after the loop;
                // ignored types and ids get nothing.
                if (data.PositionType == QTaskFunctionData.FunctionPositionType.PlayerInfo || IsFunctionIgnored(data))
                {
                    continue;
                }

                // Once a pet button exists under 210010, every further pet function reuses it
                // instead of getting its own.
                if (data.PositionType == QTaskFunctionData.FunctionPositionType.Pet && taskData.IsPetFunctionUnlock())
                {
                    QTaskFunctionData.FunctionData petFuncData = functionData.m_UnlockFunctionGroupData[210010];

                    if (m_FunctionBtnTrans[petFuncData.PositionType].ContainsKey(petFuncData.Id))
                    {
                        m_FunctionBtnTrans[data.PositionType][id] = m_FunctionBtnTrans[petFuncData.PositionType][petFuncData.Id];
                        continue;
                    }
                }
                Transform trans;
                if (data.PositionType == QTaskFunctionData.FunctionPositionType.Other)
                {
                    if (data.otherType == QTaskFunctionData.OtherType.TopLeft)
                    {
                        trans = ((GameObject)GameObject.Instantiate(m_TlBtnPrefab.gameObject)).transform;
                    }
                    else
                    {
                        trans = ((GameObject)GameObject.Instantiate(m_TrBtnPrefab.gameObject)).transform;
                    }
                }
                else
                {
                    // In city ruins, vertical functions get no button, and because this check
                    // precedes Instantiate no clone is made.
                    if (IsInCityRuins && data.PositionType == QTaskFunctionData.FunctionPositionType.Vertical)
                    {
                        continue;
                    }

                    trans = ((GameObject)GameObject.Instantiate(m_BrBtnPrefab.gameObject)).transform;
                }

                Vector3 localPosition = Vector3.zero;
                switch (data.PositionType)
                {
                    // A pet function is placed in the horizontal row only while no 210010 entry
                    // exists; otherwise the loop moves on.
                    case QTaskFunctionData.FunctionPositionType.Pet:
                        if (!m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.Horizontal].ContainsKey(210010))
                        {
                            trans.parent = m_TransBrRoot;
                            // 73 is also the step GetInsertTypeLocalPositionHorizontal uses, so
                            // the two values must stay equal.
                            horizontalX -= 73;
                            localPosition = new Vector3(horizontalX, m_BrBtnPrefab.localPosition.y, m_BrBtnPrefab.localPosition.z);
                        }
                        else
                        {
                            continue;
                        }
                        break;
                    case QTaskFunctionData.FunctionPositionType.Horizontal:
                        trans.parent = m_TransBrRoot;
                        horizontalX -= 73;
                        localPosition = new Vector3(horizontalX, m_BrBtnPrefab.localPosition.y, m_BrBtnPrefab.localPosition.z);
                        break;
                    case QTaskFunctionData.FunctionPositionType.Vertical:
                        trans.parent = m_TransBrRoot;
                        verticalY += 73;
                        localPosition = new Vector3(m_BtnMore.localPosition.x, verticalY, m_BtnMore.localPosition.z);
                        break;
                    case QTaskFunctionData.FunctionPositionType.Other:
                        if (data.otherType == QTaskFunctionData.OtherType.TopLeft)
                        {
                            trans.parent = m_TlBtnPrefab.parent;
                            localPosition = m_TlBtnPrefab.localPosition;
                        }
                        else
                        {
                            trans.parent = m_TrBtnPrefab.parent;
                            localPosition = m_TrBtnPrefab.localPosition;
                        }
                        break;
                }

                trans.LocalNormalize();
                trans.localPosition = localPosition;
                // Pet and PlayerInfo ids get the name of their shared id (see
                // GetFunctionTransName), so clicks dispatch that shared id.
                trans.name = GetFunctionTransName(data.Id);

                // Pet functions are stored under Horizontal/210010 so that the next pet function
                // finds and reuses this button.
                if (taskData.IsPetFunctionId(data.Id))
                {
                    m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.Horizontal][210010] = trans;

                }
                else
                {
                    m_FunctionBtnTrans[data.PositionType][data.Id] = trans;
                }

                SetFuncTransInfo(trans, data);
                trans.gameObject.SetActive(true);
            }

            // The create-task button is always appended as the next horizontal slot, one step left
            // of the last one. It takes its icon, background and name from function 211001 when
            // that function is configured.
            Transform createTaskTrans = ((GameObject)GameObject.Instantiate(m_BrBtnPrefab.gameObject)).transform;
            createTaskTrans.parent = m_TransBrRoot;
            createTaskTrans.LocalNormalize();
            horizontalX -= 73;
            Vector3 position = new Vector3(horizontalX, m_BrBtnPrefab.localPosition.y, m_BrBtnPrefab.localPosition.z);

            createTaskTrans.localPosition = position;
            UISprite icon = createTaskTrans.Find("Icon").GetComponent<UISprite>();
            UISprite bg = createTaskTrans.Find("Bg").GetComponent<UISprite>();
            UILabel label = createTaskTrans.Find("Label").GetComponent<UILabel>();
            int createTaskKey = 211001;
            QTaskFunctionData.FunctionData createTaskData = null;
            if (functionData.m_UnlockFunctionGroupData.TryGetValue(createTaskKey, out createTaskData))
            {
                icon.spriteName = createTaskData.IconSpriteName;
                bg.spriteName = createTaskData.BgSpriteName;
                label.text = createTaskData.Name;
            }

            // Resizes both sprites to their native size after the sprite names change.
            icon.MakePixelPerfect();
            bg.MakePixelPerfect();

            createTaskTrans.name = "Btn_" + createTaskKey;

            // Every PlayerInfo id is mapped to this single create-task transform.
            foreach (int id in functionData.m_UnlockFunctionGroupData.Keys)
            {
                QTaskFunctionData.FunctionData data = functionData.m_UnlockFunctionGroupData[id];
                if (data.PositionType == QTaskFunctionData.FunctionPositionType.PlayerInfo)
                {
                    createTaskTrans.name = "Btn_" + 211001;
                    m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.PlayerInfo][id] = createTaskTrans;
                }
            }

            // Clicks on More dispatch id 211002 through OnClick_BtnFunction.
            int challengeTaskKey = 211002;
            m_BtnMore.name = "Btn_" + challengeTaskKey;

            // Ids 210022 and 210030 must exist in m_UnlockFunctionGroupData. The team and VIP
            // buttons from the player panel are registered under their configured position types.
            QTaskFunctionData.FunctionData teamData = functionData.m_UnlockFunctionGroupData[210022];
            m_FunctionBtnTrans[teamData.PositionType][teamData.Id] = m_BtnTeam;

            QTaskFunctionData.FunctionData vipData = functionData.m_UnlockFunctionGroupData[210030];
            m_FunctionBtnTrans[vipData.PositionType][vipData.Id] = m_BtnVip;

            CreateAllEffectBtns();

            m_BrBtnPrefab.gameObject.SetActive(false);
        }

        /// <summary>
        /// Adds the special fx to every effect button whose function is already unlocked.
        /// </summary>
        void CreateAllEffectBtns()
        {
            for (int i = 0; i < functionData.m_EffectBtnFunctionId.Length; i++)
            {
                int id = (int)functionData.m_EffectBtnFunctionId[i];
                if (QTaskDataNew.IsFunctionUnlock(id, 0, 0, QTaskDataNew.UnlockType.OnlyId))
                {
                    CreateEffectBtn(id);
                }
            }
        }
        /// <summary>
        /// Activity and NULL position types are skipped, as are 210022, whose button is registered
        /// separately, and 210049.
        /// </summary>
        bool IsFunctionIgnored(QTaskFunctionData.FunctionData data)
        {
            bool isIgnored = false;
            if (data.PositionType == QTaskFunctionData.FunctionPositionType.Activity || data.PositionType == QTaskFunctionData.FunctionPositionType.NULL)
            {
                isIgnored = true;
            }
            else
            {
                switch (data.Id)
                {
                    case 210022:
                    case 210049:
                        isIgnored = true;
                        break;
                    default:
                        break;
                }
            }
            return isIgnored;
        }

        /// <summary>
        /// The param is the icon to animate. Input is disabled, and the icon is placed at
        /// CopyIconPosition at half scale under its final parent, registered in m_FunctionBtnTrans
        /// and marked for the highlight fx. Functions that do not fly finish at once through
        /// UpdateFunctionBtn. The rest fly through CopyIconMove, then PlayEffect_CopyIconReachDest,
        /// then a timer into AfterUnlockNewFunctionEffect, which enables input again.
        /// </summary>
        void NewFunctionUnlockEffect_Handler(object obj)
        {
            SetUiEnable(false);
            // The local name hides the field, so the field is reached through this.functionData
            // here.
            QTaskFunctionData.FunctionData functionData = this.functionData.m_NewUnlockFunctionData;

            m_NewUnlockFunctionTrans = (Transform)obj;
            Vector3 source_scale = m_NewUnlockFunctionTrans.localScale;

            // Null for Other 210022, which leaves the icon without a parent.
            m_NewUnlockFunctionParent = GetFunctionBtnParent(functionData.PositionType, functionData.Id, functionData.group);
            m_NewUnlockFunctionTrans.parent = m_NewUnlockFunctionParent;
            m_NewUnlockFunctionTrans.LocalNormalize();
            // The world position is set after LocalNormalize, so the start point is
            // CopyIconPosition whatever the parent is.
            m_NewUnlockFunctionTrans.position = CopyIconPosition.position;               //在icon的位置UI特效      
            m_NewUnlockFunctionTrans.localScale = source_scale * 0.5f;                           //缩小

            m_NewUnlockFunctionTrans.name = GetFunctionTransName(functionData.Id);

            // UpdateNewUnlockTrans returns the transform that represents this function, either the
            // icon itself or an existing shared button, and sets m_NeedDestroyCopyIcon to match.
            m_FunctionBtnTrans[functionData.PositionType][functionData.Id] = UpdateNewUnlockTrans(functionData);

            UIEventListener.Get(m_FunctionBtnTrans[functionData.PositionType][functionData.Id].gameObject).onClick = OnClick_BtnFunction;
            m_ShowBrBtnsEffect[functionData.Id] = true;

            if (NewFunctionIconNotFly(functionData.PositionType, functionData.Id))
            {
                UpdateFunctionBtn(functionData.otherType);
            }
            else
            {
                CopyIconMove();
            }
        }


        /// <summary>
        /// Path for an unlock without the fly animation. A button is created from the corner or
        /// bottom-right prefab only when no icon is already in flight. It is registered and wired,
        /// and then m_NewUnlockFunctionTrans is cleared so it is not mistaken for an animating
        /// icon.
        /// </summary>
        void UpdateFunctionBtn_Handler(object param)
        {
            QTaskFunctionData.FunctionData functionData = (QTaskFunctionData.FunctionData)param;

            if (null == m_NewUnlockFunctionTrans)
            {
                Transform prefab = null;
                if (functionData.otherType == QTaskFunctionData.OtherType.TopLeft)
                {
                    prefab = m_TlBtnPrefab;
                }
                else if (functionData.otherType == QTaskFunctionData.OtherType.TopRight)
                {
                    prefab = m_TrBtnPrefab;
                }
                else
                {
                    prefab = m_BrBtnPrefab;
                }

                m_NewUnlockFunctionTrans = ((GameObject)GameObject.Instantiate(prefab.gameObject)).transform;
                m_NewUnlockFunctionParent = GetFunctionBtnParent(functionData.PositionType, functionData.Id, functionData.group);
                m_NewUnlockFunctionTrans.parent = m_NewUnlockFunctionParent;
                m_NewUnlockFunctionTrans.LocalNormalize();
                m_NewUnlockFunctionTrans.name = GetFunctionTransName(functionData.Id);

                m_FunctionBtnTrans[functionData.PositionType][functionData.Id] = UpdateNewUnlockTrans(functionData);
                UIEventListener.Get(m_FunctionBtnTrans[functionData.PositionType][functionData.Id].gameObject).onClick = OnClick_BtnFunction;

                m_NewUnlockFunctionTrans = null;
            }


            UpdateFunctionBtn(functionData.otherType);
        }

        /// <summary>
        /// Reads the id from m_NewUnlockFunctionData rather than from the parameter. It adds the
        /// effect for effect buttons, updates the daily task state after a new unlock and relayouts
        /// the given corner. It then finishes the unlock through AfterUnlockNewFunctionEffect with
        /// no fx.
        /// </summary>
        void UpdateFunctionBtn(QTaskFunctionData.OtherType otherType)
        {
            int id = functionData.m_NewUnlockFunctionData.Id;
            if (IsEffectBtn(id))
            {
                CreateEffectBtn(id);
            }

            if (taskData.HaveNewFunctionUnlock)
            {
                QDailyTaskData.Instance.IsNeedShowTaskIcon();
                QDailyTaskData.Instance.NewRemindState();
            }
            RepositionOtherTypeBtns(otherType);
            AfterUnlockNewFunctionEffect(null);
        }

        /// <summary>
        /// Other, Activity and NULL types never fly, and neither do the five listed ids; every
        /// other function is flown to its slot.
        /// </summary>
        bool NewFunctionIconNotFly(QTaskFunctionData.FunctionPositionType type, int functionId)
        {
            bool isNotFly = false;
            if (type == QTaskFunctionData.FunctionPositionType.Other || type == QTaskFunctionData.FunctionPositionType.Activity || type == QTaskFunctionData.FunctionPositionType.NULL)
            {
                isNotFly = true;
            }
            else
            {
                switch (functionId)
                {
                    case 210006:
                    case 210007:
                    case 210008:
                    case 210019:
                    case 210086:
                        isNotFly = true;
                        break;
                }
            }
            return isNotFly;
        }

        /// <summary>
        /// Pet and PlayerInfo ids collapse to their shared button ids: 210003 gives "Btn_211001"
        /// and 210006 gives "Btn_210010", while any other id, such as 210040, gives "Btn_210040".
        /// </summary>
        string GetFunctionTransName(int functionId)
        {
            int btnFunctionId = functionId;
            switch (functionId)
            {
                case 210001:
                case 210002:
                case 210003:
                case 210004:
                    btnFunctionId = 211001;
                    break;
                case 210005:
                case 210006:
                case 210007:
                case 210008:
                    btnFunctionId = 210010;
                    break;
            }
            return "Btn_" + btnFunctionId;
        }

        /// <summary>
        /// Other functions go to the top-left container when group is above 10 and to the top-right
        /// one otherwise, so group 11 lands top-left and group 3 top-right. 210022 of type Other
        /// gets null. Every other type goes under the bottom-right root.
        /// </summary>
        Transform GetFunctionBtnParent(QTaskFunctionData.FunctionPositionType type, int functionId, int group)
        {
            Transform parent = null;
            if (type == QTaskFunctionData.FunctionPositionType.Other)
            {
                if (210022 != functionId)
                {
                    parent = group > 10 ? m_TlBtnPrefab.parent : m_TrBtnPrefab.parent;
                }
            }
            else
            {
                parent = m_TransBrRoot;
            }

            return parent;
        }

        /// <summary>
        /// Tweens the icon over one second to the slot from GetInsertTypeLocalPosition, then plays
        /// the arrival fx. For row and column types, GetInsertTypeLocalPosition also starts the
        /// tweens that open a gap.
        /// </summary>
        void CopyIconMove()
        {
            float duration = 1f;

            Vector3 localPosition = GetInsertTypeLocalPosition(functionData.m_NewUnlockFunctionData);

            TweenPosition tp = TweenPosition.Begin(m_NewUnlockFunctionTrans.gameObject, duration, localPosition);
            tp.AddOnFinished(PlayEffect_CopyIconReachDest);
        }

        /// <summary>
        /// Null data yields zero. Types whose button already exists return that button's position,
        /// so the icon lands on it; horizontal and vertical types compute an inserted slot.
        /// </summary>
        Vector3 GetInsertTypeLocalPosition(QTaskFunctionData.FunctionData newUnlockFunctionData)
        {
            if (newUnlockFunctionData == null)
            {
                return Vector3.zero;
            }

            int functionId = newUnlockFunctionData.Id;
            QTaskFunctionData.FunctionPositionType type = newUnlockFunctionData.PositionType;
            Vector3 localPosition = Vector3.zero;
            switch (type)
            {
                case QTaskFunctionData.FunctionPositionType.PlayerInfo:
                case QTaskFunctionData.FunctionPositionType.Pet:
                case QTaskFunctionData.FunctionPositionType.More:
                case QTaskFunctionData.FunctionPositionType.Other:
                case QTaskFunctionData.FunctionPositionType.Activity:
                    localPosition = GetFunctionBtnTrans((FunctionId)functionId).localPosition;
                    
                    break;
                case QTaskFunctionData.FunctionPositionType.Horizontal:
                    localPosition = GetInsertTypeLocalPositionHorizontal(newUnlockFunctionData);
                    break;
                case QTaskFunctionData.FunctionPositionType.Vertical:
                    localPosition = GetInsertTypeLocalPositionVertical(newUnlockFunctionData);
                    break;
            }

            return localPosition;
        }

        /// <summary>
        /// Flies onto the existing pet button when one is registered. Otherwise the row is treated
        /// as running in ascending id order leftward from the bag, with the PlayerInfo button last.
        /// The slot starts one step left of the bag and moves one more step for each same-type id
        /// smaller than the new one. Every same-type id not smaller than the new one, plus
        /// PlayerInfo entries, slides one step left over one second. With the bag at X 400 and
        /// smaller ids 210012 and 210020 present, the slot is 400 - 73 * 3 = 181.
        /// </summary>
        Vector3 GetInsertTypeLocalPositionHorizontal(QTaskFunctionData.FunctionData newUnlockFunctionData)
        {
            float duration = 1f;
            int functionId = newUnlockFunctionData.Id;
            QTaskFunctionData.FunctionPositionType type = newUnlockFunctionData.PositionType;

            Vector3 localPosition;
            if (m_UnlockPetButTransExist)
            {
                Transform petTrans = m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.Horizontal][210010];
                localPosition = petTrans.localPosition;
                m_NeedDestroyCopyIcon = true;
            }
            else
            {
                float backpackX = 73f;
                float itemBtnSelfX = m_BtnBag.localPosition.x - backpackX;//i的x位置
                List<Transform> xMoveTrans = new List<Transform>();

                foreach (int id in functionData.m_UnlockFunctionGroupData.Keys)                   //i 方图标个数
                {
                    bool goMove = false;
                    QTaskFunctionData.FunctionData data = functionData.m_UnlockFunctionGroupData[id];
                    if (data.PositionType == QTaskFunctionData.FunctionPositionType.PlayerInfo)
                    {
                        goMove = true;
                    }
                    else
                    {
                        if (type == data.PositionType)
                        {
                            if (functionId > id)
                            {
                                goMove = false;
                                itemBtnSelfX -= backpackX;
                            }
                            else
                            {
                                goMove = true;
                            }

                        }
                        else
                        {
                            goMove = false;
                        }
                    }

                    if (goMove)
                    {
                        Transform functionTrans = m_FunctionBtnTrans[data.PositionType][id];
                        if (!xMoveTrans.Contains(functionTrans))
                        {
                            xMoveTrans.Add(functionTrans);                                     //位置改变 记录存储改变位置的UI对象
                        }
                    }

                }

                localPosition = new Vector3(itemBtnSelfX, m_BtnBag.localPosition.y, m_BtnBag.localPosition.z); //当前位置
                for (int i = 0; i < xMoveTrans.Count; i++)
                { //原方法用于移动插入空白位置的方块  xMoveTrans  
                    Transform trans = xMoveTrans[i];
                    Vector3 xPosition = trans.localPosition;
                    Vector3 subPosition = new Vector3(xPosition.x - backpackX, xPosition.y, xPosition.z);
                    TweenPosition.Begin(trans.gameObject, duration, subPosition);
                }
            }

            return localPosition;
        }

        /// <summary>
        /// The column is treated as running in descending id order upward from More. The slot
        /// starts one step above More and rises one step for each same-type id larger than the new
        /// one, while same-type ids not larger than it slide up 73 over one second. With More at Y
        /// 100 and one larger id present, the slot is 100 + 73 * 2 = 246.
        /// </summary>
        Vector3 GetInsertTypeLocalPositionVertical(QTaskFunctionData.FunctionData newUnlockFunctionData)
        {
            float duration = 1f;
            int functionId = newUnlockFunctionData.Id;
            QTaskFunctionData.FunctionPositionType type = newUnlockFunctionData.PositionType;

            float stepValue = 73f;
            float functionBtnSelfY = m_BtnMore.localPosition.y + stepValue;
            List<Transform> yMoveTrans = new List<Transform>();

            foreach (int id in functionData.m_UnlockFunctionGroupData.Keys)
            {
                QTaskFunctionData.FunctionData data = functionData.m_UnlockFunctionGroupData[id];
                bool goMove = false;
                if (type == data.PositionType)
                {
                    if (functionId < id)
                    {
                        functionBtnSelfY += stepValue;
                    }
                    else
                    {
                        goMove = true;
                    }
                }

                if (goMove)
                {
                    Transform btnTrans = m_FunctionBtnTrans[data.PositionType][id];
                    if (!yMoveTrans.Contains(btnTrans))
                    {
                        yMoveTrans.Add(btnTrans);
                    }

                }

            }

            Vector3 localPosition = new Vector3(m_BtnMore.localPosition.x, functionBtnSelfY, m_BtnMore.localPosition.z);

            for (int i = 0; i < yMoveTrans.Count; i++)
            {
                //原方法用于移动插入空白位置的方块  yMoveTrans  
                Transform trans = yMoveTrans[i];
                Vector3 position = trans.localPosition;
                Vector3 subPosition = new Vector3(position.x, position.y + 73, position.z);
                TweenPosition.Begin(trans.gameObject, duration, subPosition);

            }

            return localPosition;
        }

        /// <summary>
        /// Scales the icon back to 1 over half a second and plays the unlock fx at its position.
        /// AfterUnlockNewFunctionEffect is scheduled once, with the fx, for the particle duration
        /// plus 0.2 seconds, so it can destroy the fx when it runs.
        /// </summary>
        void PlayEffect_CopyIconReachDest()
        {
            TweenScale.Begin(m_NewUnlockFunctionTrans.gameObject, 0.5f, Vector3.one);

            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_JM_kaiqibaodian_02", 3, transUiFx, Vector3.zero, Quaternion.identity);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform fxTrans = fxInfo.fxObject.transform;
                fxTrans.position = m_NewUnlockFunctionTrans.position;

                QCommon.ChangeParticleRenderQueue(fxTrans, 3005);
                float duration = QFxManager.GetParticleDuration(fxTrans) + 0.2f;

                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, new QEventCenter.Event_Handler(AfterUnlockNewFunctionEffect), fxInfo, duration, 1);
            }
        }

        /// <summary>
        /// Final step of an unlock, also reached with null from UpdateFunctionBtn. It destroys the
        /// fx if there is one, enables input and destroys the flown copy when it was flagged. It
        /// then adds the highlight fx to the registered button, clears HaveNewFunctionUnlock and
        /// tells the task system to continue its current step.
        /// </summary>
        void AfterUnlockNewFunctionEffect(object param)
        {
            QFxManager.FxInfo fxInfo = (QFxManager.FxInfo)param;
            if (fxInfo != null)
            {
                GameObject fxObj = fxInfo.fxObject;
                GameObject.Destroy(fxObj);
            }

            SetUiEnable(true);


            if (m_NeedDestroyCopyIcon)
            {
                if (null != m_NewUnlockFunctionTrans)
                {
                    GameObject.Destroy(m_NewUnlockFunctionTrans.gameObject);
                    m_NewUnlockFunctionTrans = null;
                }
                m_NeedDestroyCopyIcon = false;
            }


            // Highlights only a function that was registered; CreateBtnsEffect then checks the
            // flag and the id.
            if (m_FunctionBtnTrans[functionData.m_NewUnlockFunctionData.PositionType].ContainsKey(functionData.m_NewUnlockFunctionData.Id))
            {
                Transform newFunctionTrans = m_FunctionBtnTrans[functionData.m_NewUnlockFunctionData.PositionType][functionData.m_NewUnlockFunctionData.Id];

                CreateBtnsEffect(functionData.m_NewUnlockFunctionData.Id, newFunctionTrans);
            }

        

            QSignetData.instance.CheckReminderWhenFunctionUnlock(functionData.m_NewUnlockFunctionData.Id);
            taskData.HaveNewFunctionUnlock = false;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_TASK_CONTINUE_CURRENT_STEP);

        }

        /// <summary>
        /// Chooses the transform that represents the unlocked function and whether the flown copy
        /// must go afterwards. PlayerInfo, Pet, More and Activity map to their shared buttons
        /// (211001, 210010, m_BtnMore and 210051). NULL uses the copy itself and flags it. Other
        /// gets a fresh button cloned from its corner prefab at the copy's position. The remaining
        /// types keep the copy, unless the id is 210010 and a pet button already exists.
        /// </summary>
        Transform UpdateNewUnlockTrans(QTaskFunctionData.FunctionData data)
        {
            // Each call starts with the flag cleared; only branches that map to another transform
            // or to NULL set it.
            this.m_NeedDestroyCopyIcon = false;
            Transform trans;
            switch (data.PositionType)
            {
                case QTaskFunctionData.FunctionPositionType.PlayerInfo:
                    this.m_NeedDestroyCopyIcon = true;
                    QTaskFunctionData.FunctionData teamData = this.functionData.m_UnlockFunctionGroupData[211001];
                    trans = m_FunctionBtnTrans[teamData.PositionType][teamData.Id];
                    break;
                case QTaskFunctionData.FunctionPositionType.Pet:
                    this.m_NeedDestroyCopyIcon = true;
                    QTaskFunctionData.FunctionData petData = this.functionData.m_UnlockFunctionGroupData[210010];
                    trans = m_FunctionBtnTrans[petData.PositionType][petData.Id];
                    break;
                case QTaskFunctionData.FunctionPositionType.More:
                    this.m_NeedDestroyCopyIcon = true;
                    trans = m_BtnMore;
                    break;
                case QTaskFunctionData.FunctionPositionType.Activity:
                    this.m_NeedDestroyCopyIcon = true;
                    QTaskFunctionData.FunctionData challengeData = this.functionData.m_UnlockFunctionGroupData[210051];
                    trans = m_FunctionBtnTrans[challengeData.PositionType][challengeData.Id];
                    break;
                case QTaskFunctionData.FunctionPositionType.NULL://注意：由于 FunctionPositionType 是枚举，所以NULL默认值为0，并不为null，干扰了两个NULL值
                    this.m_NeedDestroyCopyIcon = true;
                    trans = m_NewUnlockFunctionTrans;
                    break;
                case QTaskFunctionData.FunctionPositionType.Other:
                    this.m_NeedDestroyCopyIcon = true;
                    Transform btnPrefab = data.otherType == QTaskFunctionData.OtherType.TopLeft ? m_TlBtnPrefab : m_TrBtnPrefab;
                    trans = CreateTransByPrefab(btnPrefab, data, m_NewUnlockFunctionTrans.localPosition);
                    break;
                default:
                    m_UnlockPetButTransExist = UnlockPetButTransformExist(data.Id);
                    if (m_UnlockPetButTransExist)
                    {
                        this.m_NeedDestroyCopyIcon = true;
                        trans = m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.Horizontal][210010];

                    }
                    else
                    {
                        trans = m_NewUnlockFunctionTrans;

                    }
                    break;
            }

            return trans;
        }

        /// <summary>
        /// Clones the prefab next to the prefab itself, names the clone after the function,
        /// positions it and fills its icon, background and label before activating it.
        /// </summary>
        Transform CreateTransByPrefab(Transform prefab, QTaskFunctionData.FunctionData data, Vector3 localposition)
        {
            int id = data.Id;
            Transform instance = ((GameObject)GameObject.Instantiate(prefab.gameObject)).transform;
            instance.parent = prefab.parent;
            instance.LocalNormalize();
            instance.name = GetFunctionTransName(id);
            instance.localPosition = localposition;
            SetFuncTransInfo(instance, data);
            instance.gameObject.SetActive(true);

            return instance;
        }

        /// <summary>
        /// 210022 takes its icon from the first token of MiscCfg Para1, with no background and a
        /// hidden label, and writes those sprite names back into data. 210082 uses the purchase
        /// gift icon and name, or hides the button when no gift data exists. Every other id uses
        /// the names stored in data and re-enables the label.
        /// </summary>
        void SetFuncTransInfo(Transform trans, QTaskFunctionData.FunctionData data)
        {
            UISprite icon = trans.Find("Icon").GetComponent<UISprite>();
            UISprite bg = trans.Find("Bg").GetComponent<UISprite>();
            UILabel label = trans.Find("Label").GetComponent<UILabel>();

            if (data.Id == 210022)//使用分组数据表的默认值
            {
                MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(data.Id);
                string[] icons = cfg.Para1.Split(',');
                data.IconSpriteName = "main_hud_tab_" + icons[0];
                data.BgSpriteName = string.Empty;

                icon.spriteName = data.IconSpriteName;
                bg.spriteName = data.BgSpriteName;
                label.enabled = false;
            }
            else if (data.Id == 210082)//使用新模式
            {
                if (QActivitySummaryData.Instance.PurchaseGiftDto != null)
                {
                    bg.spriteName = data.BgSpriteName;
                    icon.spriteName = QActivitySummaryData.Instance.PurchaseGiftDto.icon2;
                    label.text = QActivitySummaryData.Instance.PurchaseGiftDto.name2;
                }
                else
                    trans.gameObject.SetActive(false);

            }
            else
            {
                icon.spriteName = data.IconSpriteName;
                bg.spriteName = data.BgSpriteName;
                label.text = data.Name;
                label.enabled = true;
            }


        }

        /// <summary>
        /// True only for 210010, and only when a pet button already sits under Horizontal/210010.
        /// </summary>
        bool UnlockPetButTransformExist(int functionId)
        {
            if (functionId == 210010 && m_FunctionBtnTrans[QTaskFunctionData.FunctionPositionType.Horizontal].ContainsKey(210010))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fires on both start and end. Once the mode is off and a map exists, the player's
        /// movement is stopped; then the button is updated to show the current mode.
        /// </summary>
        void AutoTreasueMap_Handler(object o)
        {
            if (null != globalData.CurrentMap && !QGameModeManager.Instance.IsInAutoTreasureMapMode)
            {
                globalData.CurrentMap.player.StopMove();
            }

            RefreshAutoTreasureMapBtn();
        }

        void MapExplorationEnd_Handler(object o)
        {
            RefreshExploreBtn();
        }

        /// <summary>
        /// Every registered button whose flag is set gets its highlight fx; CreateBtnsEffect
        /// narrows this further.
        /// </summary>
        void CreateAllBtnsEffect()
        {
            foreach (QTaskFunctionData.FunctionPositionType position in m_FunctionBtnTrans.Keys)
            {
                foreach (int id in m_FunctionBtnTrans[position].Keys)
                {
                    if (m_ShowBrBtnsEffect[id])
                    {
                        Transform parentTrans = m_FunctionBtnTrans[position][id];
                        CreateBtnsEffect(id, parentTrans);
                    }
                }
            }
        }

		/// <summary>
		/// Adds the highlight only when the flag exists and is true and the id is 210039 or 210046.
		/// The fx is stored in m_BtnEffect under the remind type whose integer value equals the
		/// function id.
		/// </summary>
		void CreateBtnsEffect(int functionid, Transform parent)
		{
			if (m_ShowBrBtnsEffect.ContainsKey(functionid) && m_ShowBrBtnsEffect[functionid] && IsShowShitEffect(functionid))
			{
				CreateEffect(parent, (QRemindType)functionid);
			}
		}

        /// <summary>
        /// Only 210046 has an fx prefab, so nothing is created for other ids. The fx is parented to
        /// the registered button, scaled by 320 and given render queue 2500, and its child at
        /// pig/zhu is set to 2400.
        /// </summary>
        void CreateEffectBtn(int functionId)
        {
            string prefab = string.Empty;
            switch (functionId)
            {
                case 210046:
                    prefab = "8_jinzhu";
                    break;
            }

            QTaskFunctionData.FunctionData effectFuncData = null;
            if (functionData.m_UnlockFunctionGroupData.TryGetValue(functionId, out effectFuncData))
            {
                Transform parentTrans;
                if (!(string.IsNullOrEmpty(prefab)) && m_FunctionBtnTrans[effectFuncData.PositionType].TryGetValue(effectFuncData.Id, out parentTrans))
                {
                    QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx(prefab, 3, parentTrans, Vector3.zero, Quaternion.identity);
                    fxInfo.fxObject.transform.localScale = new Vector3(320, 320, 320);
                    if (prefab.Equals("8_jinzhu"))
                    {
                        QCommon.ChangeParticleRenderQueue(fxInfo.fxObject.transform, 2500);

                        Transform z_downTrans = fxInfo.fxObject.transform.Find("pig/zhu");
                        if (z_downTrans != null)
                        {
                            QCommon.ChangeParticleRenderQueue(z_downTrans, 2400);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only 210046 counts as an effect button; CreateEffectBtn must know a prefab for every id
        /// accepted here.
        /// </summary>
        bool IsEffectBtn(int functionId)
        {
            bool isEffect = false;
            switch (functionId)
            {
                case 210046:
                    isEffect = true;
                    break;
            
              }
            return isEffect;
        }

        /// <summary>
        /// Spawns the remind fx under the button at its local origin and records it under the
        /// remind type; a null parent does nothing.
        /// </summary>
        void CreateEffect(Transform parent, QRemindType type)
        {
            if (parent == null)
            {
                return;
            }
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_UI_Map_btns02", 3, parent, Vector3.zero, Quaternion.identity);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform fxTrans = fxInfo.fxObject.transform;
                fxTrans.localPosition = Vector3.zero;
                m_BtnEffect[type] = fxInfo;
            }
        }

        /// <summary>
        /// Fills name, level, currencies, VIP, power, head and exp. The head sprite comes from the
        /// first equipped equipment of type 2, or from config id 0 when none is found, and is also
        /// written to playerInfoData.headIconName.
        /// </summary>
        private void UpdatePlayerInfo()
        {
            //名字
            lblRoleName.text = playerInfoData.Name;

            //等级
            lblRoleLevel.text = QLanguage.GetLangCustom("Common_Level_Backup") + playerInfoData.Level;

            //货币
            m_lblBlueDiamond.text = QCommon.IntToShortString(playerInfoData.BlueDiamond);
            m_lblRedDiamond.text = QCommon.IntToShortString(playerInfoData.RedDiamond);
            m_gold.text = QCommon.IntToShortString(playerInfoData.Gold);

            //vip
            lblVipLv.text = QLanguage.GetLangCustom("Common_Vip_Backup") + playerInfoData.VipLevel;

            //体力
            UpdatePhysicalPower();

            //// 头像图标
            int weaponConfId = 0;
            List<EquipmentDto> items = QYBagData.Instance.BagGoods.EquipmentList;
            for (int i = 0; i < items.Count; ++i)
            {
                EquipmentDto item = items[i];

                if (item.type == 2 && item.equipped)
                {
                    weaponConfId = item.config_id;
                    break;
                }
            }


            imgHead.spriteName = playerInfoData.headIconName = playerInfoData.Config.GetIconByEquip(weaponConfId).ToString();

            textureHead.mainTexture = playerInfoData.texHeadImage;

            //经验进度
            if (playerInfoData.Level < QCommon.GetLimitMaxLevel(QMaxLevelLimitType.PLAYER))
            {
                // Exp for the next level comes from LevelXpCfg at Level + 1, so 450 of 1000 fills
                // the bar to 0.45; at the cap the bar is full.
                LevelXpCfg levelXpCfg = CfgManager.GetConfigById<LevelXpCfg>(playerInfoData.Level + 1);
                float maxXp = levelXpCfg.PlayerXp;
                float currExp = playerInfoData.Exp;

                prgsExp.value = currExp / maxXp;
            }
            else
            {
                prgsExp.value = 1;
            }

            if(m_bStart == false)
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_TASK_UPDATE_INFO);
                m_bStart = false;
            }
        }

        void UpdateHeadInfo_Handler(object param)
        {
            bool isShow = (bool)param;

            if (HeadInfo == null)
            {
                return;
            }

            HeadInfo.gameObject.SetActive(isShow);
        }

        void OnUpdatePhysicalPower_handler(object param)
        {
            UpdatePhysicalPower();
        }

        /// <summary>
        /// The maximum comes from VipCfg with id VipLevel + 1, so VIP 0 reads entry 1. At 80 of 120
        /// the label reads "80/120", the fill is about 0.67 and the countdown runs. At 120 or more
        /// the countdown hides and the max label shows.
        /// </summary>
        void UpdatePhysicalPower()
        {
            int currPower = playerInfoData.PhysicalPower;

            VipCfg cfg = CfgManager.GetConfigById<VipCfg>(playerInfoData.VipLevel + 1);
            int maxPower = cfg.PhysicalPowerLimit;
            m_lblPhysical.text = currPower + "/" + maxPower;

            float value = (float)currPower;

            imgPhysical.fillAmount = value / maxPower;

            if (currPower >= maxPower)
            {
                m_physicalCountdown.gameObject.SetActive(false);
                m_physicalMax.gameObject.SetActive(true);
            }
            else
            {
                m_physicalMax.gameObject.SetActive(false);
                m_physicalCountdown.gameObject.SetActive(true);
               
                m_physicalCountdown.SetCountDownTimeAux(playerInfoData.PhysicalPowerUpdataTime, QCountDownLabelController.ShowTimeType.WithoutHours);
            }
        }

        /// <summary>
        /// Both this handler and UpdateTeamInfo refresh the explore buttons, because team changes
        /// can affect them.
        /// </summary>
        void UpdateTeamInfo_Handler(object param)
        {
            UpdateTeamInfo();
            RefreshExploreBtn();
        }

        void UpdateTeamInfo()
        {
            ShowTeamList();
            RefreshExploreBtn();
        }

        //查看队伍详情
        void ShowTeamList()
        {
            // All slots are hidden first, so a smaller team leaves no stale entries.
            for (int i = 0; i < teamMemberTransList.Count; ++i)
            {
                teamMemberTransList[i].gameObject.SetActive(false);
            }

            if (!QTeamData.Instance.IsInTeam())
            {
                m_TeamBg.gameObject.SetActive(false);
                return;
            }

            m_TeamBg.gameObject.SetActive(true);

            // Collects every member except the player. The slots then show up to two of them, each
            // named "Item_<playerId>" for OnClick_TeamGroup and given the profession sprite
            // "ele_icon20_<profession>". A slot is greyed through SetBtnEnabled when the member is
            // offline, and shows a tag when the member leads the team.
            otherMemberList.Clear();
            for (int i = 0; i < QTeamData.Instance.TeamMemberList.Count; ++i)
            {
                TeamPlayerDto memberDto = QTeamData.Instance.TeamMemberList[i] as TeamPlayerDto;
                if (memberDto != null && !playerInfoData.IsSelf(memberDto.player_id))
                {
                    otherMemberList.Add(memberDto);
                }
            }

            for (int i = 0; i < teamMemberTransList.Count; i++)
            {
                teamMemberTransList[i].gameObject.SetActive(i < otherMemberList.Count);
                if (i < otherMemberList.Count)
                {
                    TeamPlayerDto teamMemData = otherMemberList[i];
                    Transform teamItemTrans = teamMemberTransList[i];
                    teamItemTrans.name = "Item_" + teamMemData.player_id;

                    int teamMemPlayerType = teamMemData.profession;

                    UILabel nameLabel = teamItemTrans.Find("Name").GetComponent<UILabel>();
                    nameLabel.text = teamMemData.name;

                    UISprite playerTypeSprite = teamItemTrans.Find("Ico").GetComponent<UISprite>();
                    playerTypeSprite.spriteName = "ele_icon20_" + teamMemPlayerType;
                    QCommon.SetBtnEnabled(playerTypeSprite.transform, teamMemData.online);

                    Transform leaderTagTrans = teamItemTrans.Find("Leader");
                    leaderTagTrans.gameObject.SetActive(QTeamData.Instance.IsTeamLeader(teamMemData.player_id));
                }
            }
        }


        /// <summary>
        /// Reads the player id back from the slot name and copies the matching team data into a
        /// FriendDto. Online members open the interactive UI with it. Otherwise an offline tip is
        /// shown, including when no member matches and online stays false.
        /// </summary>
        private void OnClick_TeamGroup(GameObject obj)
        {
            int playerId = QCommon.GetIntFromStringEnding(obj.name);

            FriendDto memberData = new FriendDto();

            for (int i = 0; i < otherMemberList.Count; i++)
            {
                TeamPlayerDto teamData = otherMemberList[i];

                if (teamData.player_id == playerId)
                {
                    memberData.player_id = teamData.player_id;
                    memberData.name = teamData.name;
                    memberData.level = teamData.level;
                    memberData.profession = teamData.profession;
                    memberData.online = teamData.online;
                    memberData.clothes_cfg_id = teamData.clothes_id;
                    memberData.two_way_friends = QFriendData.Instance.IsTwoWayFriend(memberData.player_id);
                    break;
                }
            }

            if (memberData.online)
            {
                QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_Interactive");
                QInteractiveUIController interactiveCtrl = ui.objRoot.GetComponent<QInteractiveUIController>();
                interactiveCtrl.SetParam(memberData);
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_OffLine_Push").Replace("%1", memberData.name));
            }
        }

        #endregion

        #region Player Info Click

        void UpdatePlayerInfo_Handler(object param)
        {
            UpdatePlayerInfo();
            QActivityData.Instance.CheckHaveNew_ClaimLvUpActivity();
        }

        private void OnClick_BtnPlayerInfo(GameObject obj)
        {
            QCommon.OpenUiPlayerInfo();
        }

        void OnClick_BtnBuyPhysical(GameObject obj)
        {
            QCommon.CheckBuyType(1);
        }
        #endregion

        #region TopCenterArea

        /// <summary>
        /// A virtual battle reset simply hides the match strip.
        /// </summary>
        void UpdateVirtualBattleResetState_Handler(object param)
        {
            MatchInfo.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reopens the UI of the current matching mode; virtual battle also clears mIsMInState
        /// first.
        /// </summary>
        void OnClick_MatchInfo(GameObject obj)
        {
            switch (QGameModeManager.Instance.gameMode)
            {
                case QGameMode.REAL_PVP_MATCH_MODE:
                    QGameModeManager.Instance.OpenUI(FunctionId.REAL_PVP);
                    break;
                case QGameMode.QUICK_MATCH_TEAM_MODE:
                    QCommon.OpenUiQuickMatchTeam();
                    break;
                case QGameMode.VIRTUAL_BATTLE_MODE:
                    virtualBattleData.mIsMInState = false;
                    QGameModeManager.Instance.OpenUI(FunctionId.VIRTUAL_BATTLE);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Quick match always shows its text. Real PVP shows the matched count until 3 players,
        /// then switches to the matching-team text, so a count of 2 reads the count text with 2.
        /// Virtual battle hides the strip unless mIsMInState is set. A leader or solo player then
        /// sees the strip only while matching, and a member always sees it with the matching,
        /// prepared or not-prepared text.
        /// </summary>
        void ShowMatchInfo()
        {
            switch (QGameModeManager.Instance.gameMode)
            {
                case QGameMode.QUICK_MATCH_TEAM_MODE:
                    {
                        MatchInfo.gameObject.SetActive(true);
                        MatchInfoLabel.text = QLanguage.GetLangCustom("QuickMatchTeam_InMatching");
                        break;
                    }
                case QGameMode.REAL_PVP_MATCH_MODE:
                    {
                        MatchInfo.gameObject.SetActive(true);
                        int count = QRealPVPData.Instance.MatchedPlayerCount;
                        if (count >= 3)
                        {
                            MatchInfoLabel.text = QLanguage.GetLangCustom("RealPVP_MatchingTeam");
                        }
                        else
                        {
                            MatchInfoLabel.text = QLanguage.GetLangCustom("RealPVP_MatchedCount").Replace("%1", count.ToString());
                        }
                        break;
                    }
                case QGameMode.VIRTUAL_BATTLE_MODE:
                    {
                        if (virtualBattleData.mIsMInState == false)
                        {
                            MatchInfo.gameObject.SetActive(false);
                            return;
                        }
                        if (QTeamData.Instance.IsInTeam())
                        {
                            if (QTeamData.Instance.IsTeamLeader())
                            {
                                MatchInfo.gameObject.SetActive(virtualBattleData.GetVirtualBattleMatchState());
                                MatchInfoLabel.text = QLanguage.GetLangCustom("RealPVP_MatchingTeam");
                            }
                            else
                            {
                                MatchInfo.gameObject.SetActive(true);
                                if (virtualBattleData.GetVirtualBattleMatchState())
                                {
                                    MatchInfoLabel.text = QLanguage.GetLangCustom("RealPVP_MatchingTeam");
                                }
                                else
                                {
                                    if (virtualBattleData.GetPrepareByPlayerId(playerInfoData.PlayerId))
                                    {
                                        MatchInfoLabel.text = QLanguage.GetLangCustom("Already_Prepare");
                                    }
                                    else
                                    {
                                        MatchInfoLabel.text = QLanguage.GetLangCustom("No_Prepare");
                                    }
                                }
                            }
                        }
                        else
                        {
                            MatchInfo.gameObject.SetActive(virtualBattleData.GetVirtualBattleMatchState());
                            MatchInfoLabel.text = QLanguage.GetLangCustom("RealPVP_MatchingTeam");
                        }

                        break;
                    }
                default:
                    {
                        MatchInfo.gameObject.SetActive(false);
                        break;
                    }
            }
        }

        void ShowMatchState_Handler(object param)
        {
            ShowMatchInfo();
        }

        void HideMatchState_Handler(object param)
        {
            MatchInfo.gameObject.SetActive(false);
        }

        void UpdateRealPvpMatchedPlayerCount_Handler(object param)
        {
            ShowMatchInfo();
        }
        #endregion


        #region TopRightArea
        /// <summary>
        /// Opens the world map when the mode allows it; otherwise shows the mode's forbidden tip.
        /// </summary>
        void OnClick_BtnWorldMap(GameObject obj)
        {
            if (QGameModeManager.Instance.CanOpenWorldMap)
            {
                QUIManager.Instance.CreateUI("UI_WorldMap");
            }
            else
            {
                QGameModeManager.Instance.ShowForbiddenTips();
            }
        }

        /// <summary>
        /// Guild status 0 or 1 while on the guild map leaves the scene the same way as pressing
        /// exit.
        /// </summary>
        void OnGuildStatusChange(object param)
        {
            if (playerInfoData.GuildStatus == 0 || playerInfoData.GuildStatus == 1)
            {
                if (globalData.CurrentMapId == GameConfig.GuildMapId)
                {
                    OnClick_BtnExitScene(null);
                }
            }
        }

        /// <summary>
        /// The boss and guild maps return to map 0, and leaving the boss map also destroys its
        /// data; other maps return to preMapId. preMapId is cleared first when it equals the
        /// current map, so a current map of 5 with a previous map of 5 also goes to 0. The scene
        /// then loads the MapRes of the newly set current map.
        /// </summary>
        protected virtual void OnClick_BtnExitScene(GameObject obj)
        {
            if (globalData.CurrentMapId == globalData.preMapId)
            {
                globalData.preMapId = 0;
            }

            if (globalData.CurrentMapId == GameConfig.BossMapId)
            {
                globalData.CurrentMapId = 0;
                //摧毁数据
                QWorldBossData.Instance.DestroyInternalData();
            }
            else if (globalData.CurrentMapId == GameConfig.GuildMapId)
            {
                globalData.CurrentMapId = 0;
            }
            else
            {
                globalData.CurrentMapId = globalData.preMapId;
            }

            MapCfg cfg = globalData.CurrentMapConfig;
            QSceneManager.Instance.ChangeScene(2048, cfg.MapRes);
        }

        /// <summary>
        /// Top-left buttons need no exploring, no boss map and no special scene. The bottom-right
        /// root only needs no exploring, and the slip needs no exploring and no boss map. The
        /// top-right container follows the slip state unless on the boss map or in a special scene.
        /// </summary>
        void RefreshExploreBtn()
        {
            bool isInExploreMode = QGameModeManager.Instance.IsInExploringMode;
            bool isInBossMap = globalData.CurrentMapId == GameConfig.BossMapId;
            bool isShowSliderTrBtns = !isInExploreMode && !isInBossMap;

            m_TransTlBtns.gameObject.SetActive(isShowSliderTrBtns && !IsInCityRuins && !IsInGuildFight && !IsInMarry);
            m_TransBrRoot.gameObject.SetActive(!isInExploreMode);
            m_BtnSlip.gameObject.SetActive(isShowSliderTrBtns);
            UpdateTrBtnsStatus(bActiveTrBtns && !isInBossMap && !IsInCityRuins && !IsInGuildFight && !IsInMarry);
            //miniMapExp
            m_miniMapExp.RefreshState();
        }

        void RefreshAutoTreasureMapBtn()
        {
            bool isAutoTreasureMapMode = QGameModeManager.Instance.IsInAutoTreasureMapMode;

            object[] parameters = new object[] { isAutoTreasureMapMode };
            m_BaseLuaAutoTreasureMap.CallLuaFunction("set_info", parameters);
        }

        /// <summary>
        /// Flips the stored state, so RefreshExploreBtn later reapplies the user's choice.
        /// </summary>
        void OnClick_BtnSlip(GameObject obj)
        {
            bActiveTrBtns = !bActiveTrBtns;
            UpdateTrBtnsStatus(bActiveTrBtns);
        }

        /// <summary>
        /// Shows or hides the container of the top-right buttons and swaps the slip arrow sprite to
        /// match.
        /// </summary>
        void UpdateTrBtnsStatus(bool show)
        {
            m_TrBtnPrefab.parent.gameObject.SetActive(show);
            m_SlipIcon.spriteName = show ? "main_hud_UI305" : "main_hud_UI304";
        }

        /// <summary>
        /// 新增加按钮
        /// </summary>
        void OnClick_BtnFunction(GameObject obj)
        {
            int id = QCommon.GetIntFromStringEnding(obj.name);

            bool showBtnsEffect;
            if (m_ShowBrBtnsEffect.TryGetValue(id, out showBtnsEffect) && showBtnsEffect)
            {
                if (id == 210010)
                {
                    int petEffIconId = 210006;
                    m_ShowBrBtnsEffect[petEffIconId] = false;
                    WriteBtnEffectValueToLocalFile(petEffIconId, 1);
                    petEffIconId = 210005;
                    m_ShowBrBtnsEffect[petEffIconId] = false;
                    WriteBtnEffectValueToLocalFile(petEffIconId, 1);
                    petEffIconId = 210007;
                    m_ShowBrBtnsEffect[petEffIconId] = false;
                    WriteBtnEffectValueToLocalFile(petEffIconId, 1);
                    petEffIconId = 210008;
                    m_ShowBrBtnsEffect[petEffIconId] = false;
                    WriteBtnEffectValueToLocalFile(petEffIconId, 1);
                }

                m_ShowBrBtnsEffect[id] = false;
                WriteBtnEffectValueToLocalFile(id, 1);
            }

            QTaskFunctionData.FunctionData data = null;
            if (functionData.m_UnlockFunctionGroupData.TryGetValue(id, out data))
            {
                if (data != null && data.callback != null)
                {
                    data.callback.Invoke(id);
                }
            }

            //daily任务需要停音乐
            if (id == 210023)
            {
                QSoundManager.Instance.StopSfx(14017);
                QSoundManager.Instance.PlaySfx(14017, 1.0f, false, true);
            }
        }

        void OnClick_BtnBigEmo(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_BigEmotionWin");
        }

        void OnClick_BtnBag(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_Bag");
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.BAG });
        }

        /// <summary>
        /// Flips the visibility of the global Profiler object.
        /// </summary>
        void OnClick_BtnProfiler(GameObject obj)
        {
            Transform profilerTrans = QSceneManager.transGlobal.Find("Profiler");
            profilerTrans.gameObject.SetActive(!profilerTrans.gameObject.activeInHierarchy);
        }

        void OnClick_SceneTest(GameObject go)
        {
            if (QDebug.IsOutputConsole)
            {
                QUIManager.Instance.CreateUI("UI_SceneTest");
            }
        }

        //地图解锁
        void MapUnlock_Handler(object param)
        {
            if ((int)param == globalData.CurrentMapId)
            {
                RefreshExploreBtn();
                RefreshAutoTreasureMapBtn();
            }
        }

        /// <summary>
        /// Jumps to the panel in Para2 of the MiscCfg named by WillOpenPanelId; Para2 must parse as
        /// an int. An empty Para2 or one ending in "NULL" is skipped, and the id is cleared only
        /// after a jump.
        /// </summary>
        void openPanelAfterBattle()
        {
            if (globalData.WillOpenPanelId == 0)
            {
                return;
            }

            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(globalData.WillOpenPanelId);
            if (cfg == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(cfg.Para2) || cfg.Para2.EndsWith("NULL"))
            {
                return;
            }

            QCommon.QuickJump(int.Parse(cfg.Para2), true);
            globalData.WillOpenPanelId = 0;
        }

        /// <summary>
        /// Replays each stored remind through the handler so the buttons match the manager's
        /// current state.
        /// </summary>
        void UpdateAllNewRemind()
        {
            Dictionary<QRemindType, QRemindParam> tempDic = QNewEventRemindManager.Instance.NewRemindDic;
            foreach (KeyValuePair<QRemindType, QRemindParam> item in tempDic)
            {
                NewEventRemind_Handler(item.Value);
            }
        }

        /// <summary>
        /// Finds the remind's target: a "New" child, the VIP particle or the button itself. It
        /// either toggles that target or adds or removes an effect, then refreshes the aggregated
        /// badges on More and on the activity button. A null param is ignored.
        /// </summary>
        void NewEventRemind_Handler(object param)
        {
            if (param == null)
            {
                return;
            }
            QRemindParam remindParams = (QRemindParam)param;

            QRemindType type = remindParams.type;
            bool isHasNew = remindParams.hasNew;

            Transform item;
            int is_special = GetSpecialRemindType(type);
            GetTransformByRemindTypeExceptMore(remindParams, out item, is_special);

            if (item != null)
            {
                if (is_special == REMIND_TYPE_NORMAL)
                {
                    item.gameObject.SetActive(isHasNew);
                }
                else
                {
                    if (isHasNew)
                    {
                        ShowRemindEffect(item, type, is_special);
                    }
                    else
                    {
                        // An effect is removed only when one is recorded, using Stop for the
                        // particle and ReleaseFx for fx.
                        if (m_BtnEffect.ContainsKey(type))
                        {
                            if (is_special == REMIND_TYPE_EFFECT_PARTICAL)
                            {
                                (m_BtnEffect[type] as QParticleMoveQuardEffect).Stop();
                            }
                            else
                            {
                                QFxManager.Instance.ReleaseFx(m_BtnEffect[type] as QFxManager.FxInfo);
                            }
                            m_BtnEffect.Remove(type);
                        }
                    }
                }
            }
            ShowNewRemindOnBtnMore();
            ShowNewRemindOnBtnActivity();
        }

        /// <summary>
        /// Twelve remind types use the circle fx and VIP uses the particle effect; all other types
        /// are NORMAL.
        /// </summary>
        int GetSpecialRemindType(QRemindType type)
        {
            int ret = REMIND_TYPE_NORMAL;
            switch (type)
            {
                case QRemindType.EXCHANGE_ACTIVITY:
                case QRemindType.BLESSING_ACTIVITY:
                case QRemindType.PURCHASE_GIFT_BAG:
                case QRemindType.BACK_USER:
                case QRemindType.GROUP_PURCHASE:
                case QRemindType.EGG:
                case QRemindType.LV_UP_ACTIVITY:
                case QRemindType.SEVENGOAL:
                case QRemindType.DAILY_TASK:

                case QRemindType.FIRST_PURCHASE:
                case QRemindType.RECHARGEBONUS:
                case QRemindType.NOVICE_PACKS:
                    ret = REMIND_TYPE_EFFECT_CIRCLE;
                    break;
                case QRemindType.VIP:
                    ret = REMIND_TYPE_EFFECT_PARTICAL;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Adds nothing when an effect for the type is already recorded; the particle type always
        /// uses the single VIP effect.
        /// </summary>
        void ShowRemindEffect(Transform item, QRemindType type, int effect_type)
        {
            if (!m_BtnEffect.ContainsKey(type))
            {
                if (effect_type == REMIND_TYPE_EFFECT_PARTICAL)
                {
                    m_VipParticleMoveEffect.gameObject.SetActive(true);
                    m_VipParticleMoveEffect.Play();
                    m_BtnEffect[type] = m_VipParticleMoveEffect;
                }
                else
                {
                    CreateEffect(item, type);
                }

            }
        }

        /// <summary>
        /// The child name depends on the mode: "New" for NORMAL, "ParticleMoveEffect" for PARTICAL
        /// and empty for CIRCLE. Types whose value equals a function id look up that button
        /// directly, EQUIPMENT uses the player info button, and the listed activity types use their
        /// summary buttons. Locked functions and unlisted types leave new_trans null.
        /// </summary>
        void GetTransformByRemindTypeExceptMore(QRemindParam param, out Transform new_trans, int is_special = 0)
        {
            string btnFunctionData = string.Empty;
            if (is_special == REMIND_TYPE_NORMAL)
            {
                btnFunctionData = "New";
            }
            else if (is_special == REMIND_TYPE_EFFECT_PARTICAL)
            {
                btnFunctionData = "ParticleMoveEffect";
            }
            else if (is_special == REMIND_TYPE_EFFECT_CIRCLE)
            {
                btnFunctionData = string.Empty;
            }

            new_trans = null;
            switch (param.type)
            {
                case QRemindType.BAG:
                    new_trans = m_BtnBag;
                    break;
                case QRemindType.DAILY_TASK:
                case QRemindType.NORMAL_SHOP:
                case QRemindType.EGG:
                case QRemindType.VIP:
                case QRemindType.ACHIEVEMENT:
                case QRemindType.LV_UP_ACTIVITY:
                case QRemindType.SEVENGOAL:
                case QRemindType.DAY_SIGN:
                case QRemindType.FIRST_PURCHASE:
                case QRemindType.NOVICE_PACKS:
                case QRemindType.EXCHANGE_ACTIVITY:
                case QRemindType.BLESSING_ACTIVITY:
				case QRemindType.PURCHASE_GIFT_BAG:
                case QRemindType.BACK_USER:
                case QRemindType.GROUP_PURCHASE:
                case QRemindType.SKILL:
				case QRemindType.GUILD:
                case QRemindType.RECHARGEBONUS:
                case QRemindType.PLAYER_INFO:
                    int id = (int)param.type;
                    new_trans = GetFunctionBtnTrans((FunctionId)id);
                    break;
				case QRemindType.EQUIPMENT:
					new_trans = GetFunctionBtnTrans(FunctionId.PLAYER_INFO);
					break;
                // 关联到主活动按钮
                case QRemindType.WORLDBOSS:
                case QRemindType.SLIME:
                case QRemindType.REAL_PVP:
                case QRemindType.ADVANCEDPVP:
                case QRemindType.TREASURE_CAT:
                    new_trans = GetFunctionBtnTrans(FunctionId.ACTIVITY_SUMMARY);
                    break;
                case QRemindType.MONSTER_NIAN:
                    new_trans = GetFunctionBtnTrans(FunctionId.ACTIVITY_SUMMARY_2);
                    break;
                case QRemindType.Pet_TARGET:
                    new_trans = GetFunctionBtnTrans(FunctionId.PET_TARGET);
                    break;
                default:
                    break;
            }

            if (new_trans != null)
            {
                new_trans = new_trans.Find(btnFunctionData);
            }
        }

        void ShowNewRemindOnBtnActivity()
        {
            // GetFunctionBtnTrans returns null while the activity summary function is locked, and
            // there is no badge to update then.
            Transform activTrans = GetFunctionBtnTrans(FunctionId.ACTIVITY_SUMMARY);
            if (activTrans == null)
            {
                return;
            }
            Transform newActiv = activTrans.Find("New");
            newActiv.gameObject.SetActive(QNewEventRemindManager.Instance.HasActivityRef());
        }

        /// <summary>
        /// The badge on More shows whenever the manager reports a remind routed to More.
        /// </summary>
        void ShowNewRemindOnBtnMore()
        {
            Transform newMore = m_BtnMore.Find("New");
            newMore.gameObject.SetActive(QNewEventRemindManager.Instance.HasMoreRef());
        }

        /// <summary>
        /// Returns null while the function is locked, or when no button is registered under its
        /// position type. The position lookup indexes m_FunctionPositionType directly, so every
        /// unlocked id passed here needs an entry there.
        /// </summary>
        Transform GetFunctionBtnTrans(FunctionId id)
        {
            int functionId = (int)id;
            if (!QTaskDataNew.IsFunctionUnlock(functionId, 0, 0, QTaskDataNew.UnlockType.OnlyId))
            {
                return null;
            }

            Transform trans = null;
            QTaskFunctionData.FunctionPositionType type = functionData.m_FunctionPositionType[functionId];
            Dictionary<int, Transform> groupFuncBtnDict;
            if (m_FunctionBtnTrans.TryGetValue(type, out groupFuncBtnDict))
            {
                groupFuncBtnDict.TryGetValue(functionId, out trans);
            }
            return trans;
        }

        /// <summary>
        /// After a wedding video the marriage UI opens, and the post-battle jump is skipped for
        /// this call.
        /// </summary>
        void MapSceneEnterFovDone_Handler(object param)
        {
            if (globalData.OpenMarryUiAfterWeddingVideo)
            {
                globalData.OpenMarryUiAfterWeddingVideo = false;
                QUIManager.Instance.CreateUI("UI_MarryMain");
                return;
            }

            //打开战斗后界面
            openPanelAfterBattle();
        }

        /// <summary>
        /// pos is a screen position. The stop fx is placed where the HUD camera maps that position,
        /// and its particles are scaled by the object's lossy scale.
        /// </summary>
        public void ShowStopSign(Vector3 pos)
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool("8_STOP", 3, transUiFx, Vector3.zero, Quaternion.identity, true, 1f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform fxTrans = fxInfo.fxObject.transform;
                fxTrans.position = m_Camera.ScreenToWorldPoint(pos);
                fxTrans.localScale = Vector3.one;
                QFxManager.ScaleParticleRC(fxTrans, fxTrans.lossyScale.x);
            }
        }

        #endregion

        #region Remind-Effect
        /// <summary>
        /// 从本地文件中获取"是否"存储信息
        /// <para>"是否"存储："0是有提示/1是无提示"</para>
        /// </summary>
        private void GetTabIndexCheckInfoFromLocalFile()
        {
            // Rebuilds the flags for every configured function. The pet ids then copy the flag of
            // 210010 and the player ids that of 211001, so their highlights follow the shared
            // button; m_FunctionBtnTrans must already be filled.
            m_ShowBrBtnsEffect.Clear();
            foreach (int id in functionData.m_UnlockFunctionGroupData.Keys)
            {
                QTaskFunctionData.FunctionData funcData = functionData.m_UnlockFunctionGroupData[id];
                if (funcData != null)
                {
                    m_ShowBrBtnsEffect[funcData.Id] = GetShowBtnEffect(funcData);
                }
            }

            GetPetFunctionEffect(210006);
            GetPetFunctionEffect(210005);
            GetPetFunctionEffect(210007);
            GetPetFunctionEffect(210008);

            GetPlayerFunctionEffect(210002);
            GetPlayerFunctionEffect(210001);
            GetPlayerFunctionEffect(210004);
            GetPlayerFunctionEffect(210003);
        }
        /// <summary>
        /// Only ids 210001 to 210004 that already have a flag copy the flag of 211001, and 211001
        /// must then have a flag of its own.
        /// </summary>
        void GetPlayerFunctionEffect(int functionId)
        {
            switch (functionId)
            {
                case 210001:
                case 210002:
                case 210003:
                case 210004:
                    if (m_ShowBrBtnsEffect.ContainsKey(functionId))
                    {
                        m_ShowBrBtnsEffect[functionId] = m_ShowBrBtnsEffect[211001];
                    }
                    break;
            }
        }
        /// <summary>
        /// Only ids 210005 to 210008 that already have a flag copy the flag of 210010, and 210010
        /// must then have a flag of its own.
        /// </summary>
        void GetPetFunctionEffect(int petFunctionId)
        {
            switch (petFunctionId)
            {
                case 210005:
                case 210006:
                case 210007:
                case 210008:
                    if (m_ShowBrBtnsEffect.ContainsKey(petFunctionId))
                    {
                        m_ShowBrBtnsEffect[petFunctionId] = m_ShowBrBtnsEffect[210010];
                    }
                    break;
            }
        }

        /// <summary>
        /// 获取 是否播放动画：功能列表中新开启的功能播放动画 && 没有播放过
        /// </summary>
        bool GetShowBtnEffect(QTaskFunctionData.FunctionData data)
        {
            // Functions that need no unlock, or are excluded, never highlight. Otherwise a
            // registered button other than More highlights while its stored value is 0, which
            // means it has not been clicked.
            if (!data.NeedUnlock || NotShowFunctionBtnEffect(data))
            {
                return false;
            }

            bool show;
            int id = data.Id;
            //从本地文件中读取 图标的 提示值
            int displayValue = ReadBtnEffectValueFromLocalFile(id);
            //获取按钮的Transform
            if (m_FunctionBtnTrans.ContainsKey(data.PositionType) && m_FunctionBtnTrans[data.PositionType].ContainsKey(id))
            {
                Transform trans = m_FunctionBtnTrans[data.PositionType][id];
                if (trans == m_BtnMore)
                {
                    show = false;
                }
                else
                {
                    //判断当前值是否可点击过
                    show = (displayValue == 0);
                }
            }
            else
            {
                show = false;
            }

            return show;
        }

        /// <summary>
        /// The key is "&lt;playerId&gt;_&lt;functionId&gt;", for example "1001_210039", and the
        /// default value is 0. While m_StartForEffect is set, reading 210039 forces its value back
        /// to 0, stores it and clears the flag, so this reset happens once.
        /// </summary>
        int ReadBtnEffectValueFromLocalFile(int id)
        {
            string key = playerInfoData.PlayerId + "_" + id;
            int value = QYSerializeData.GetInt(key, 0);
            if (functionData.m_StartForEffect && ShowEffectForFirst(id))
            {
                value = 0;
                functionData.m_StartForEffect = false;
                WriteBtnEffectValueToLocalFile(id, value);
            }
            return value;
        }

        /// <summary>
        /// Top-left Other functions and Activity functions are excluded from the highlight, except
        /// 210039 and 210046.
        /// </summary>
        bool NotShowFunctionBtnEffect(QTaskFunctionData.FunctionData funcData)
        {
            bool show = (QTaskFunctionData.OtherType.TopLeft == funcData.otherType);
            show = show || (QTaskFunctionData.FunctionPositionType.Activity == funcData.PositionType);
            if (IsShowShitEffect(funcData.Id))
            {
                show = false;
            }

            return show;
        }

        bool IsShowShitEffect(int functionId)
        {
            switch (functionId)
            {
                case 210039:
                case 210046:
                    return true;
                default:
                    return false;
            }
        }

        bool ShowEffectForFirst(int functionId)
        {
            bool show = false;
            switch (functionId)
            {

                case 210039:
                    show = true;
                    break;
            }
            return show;
        }

        void WriteBtnEffectValueToLocalFile(int id, int value)
        {
            string key = playerInfoData.PlayerId + "_" + id;
            QYSerializeData.SetInt(key, value);
        }

        /// <summary>
        /// Turns HUD input and map touch on or off together.
        /// </summary>
        private void SetUiEnable(bool enable)
        {
            m_UICamera.enabled = enable;
            //UI激活事件(点击问题)
            QEventCenter.Instance.SendEvent(QEventType.CORE_MAP_ENABLE_TOUCH, enable);
        }

        /// <summary>
        /// After seven-goal info arrives, its button follows hasClose and the top-left layout is
        /// redone to close the gap.
        /// </summary>
        void OnSevenGoalInfoGet_Handler(object obj)
        {
            Transform sevenBtn = GetFunctionBtnTrans(FunctionId.SEVEN_DAYS);
            sevenBtn.gameObject.SetActive(!QSevenGoalData.Instance.hasClose);
            RepositionOtherTypeBtns(QTaskFunctionData.OtherType.TopLeft);
        }

        /// <summary>
        /// Blocked with a tip in auto treasure map or exploring mode. Otherwise the id comes from
        /// the "ActivityBarBg_&lt;MiscId&gt;" name set by ShowActivityBar, and a positive id runs
        /// that function's callback.
        /// </summary>
        void OnClick_ActivitBarBg(GameObject obj)
        {
            if (QGameModeManager.Instance.IsInAutoTreasureMapMode)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("AutoTreasueMap_Cannot_Enter_Activity"));
                return;
            }
            if (QGameModeManager.Instance.IsInExploringMode)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("MapExplore_CanNot_EnterActivity"));
                return;
            }
            int id = QCommon.GetIntFromStringEnding(obj.name);
            if(id > 0)
            {
                functionData.m_UnlockFunctionGroupData[id].callback(id);
            }
        }

        void OnClick_BtnAutoExp(GameObject obj)
        {
            AutoExpDesc.gameObject.SetActive(true);
        }

        /// <summary>
        /// The param is a dictionary with "is_show" (bool) and "exp" (int). The description fills
        /// %1 with the stored duration and %2 with exp.
        /// </summary>
        void ShowAutoGainExpIcon_Handler(object param)
        {
            Dictionary<string, object> paramDic = (Dictionary<string, object>)param;
            bool isShow = (bool)paramDic["is_show"];
            int exp = (int)paramDic["exp"];
            AutoExp.gameObject.SetActive(showGainExp && isShow);
            string str = QLanguage.GetLangCustom("AutoGainExp_Desc");
            str = str.Replace("%1", gainExpDuration.ToString());
            str = str.Replace("%2", exp.ToString());
            AutoExpDesc.text = str;
        }

        /// <summary>
        /// Expects "is_show" (bool) and "duration" (int); the next icon event uses both.
        /// </summary>
        void SetAutoGainExpParam_Handler(object param)
        {
            var data = param as Dictionary<string, object>;
            showGainExp = (bool)data["is_show"];
            gainExpDuration = (int)data["duration"];
        }

        void HideAutoGainExpDesc_Handler(object param)
        {
            if (AutoExpDesc.gameObject.activeSelf)
            {
                AutoExpDesc.gameObject.SetActive(false);
            }
        }



        /// <summary>
        /// Leaves the bar untouched on the boss map and in city ruins, guild fight or wedding
        /// scenes. A leftTime of 0 shows the description, and a positive value shows the countdown
        /// instead.
        /// </summary>
        void ShowActivityBar(bool isShow, ActivitySummaryCfg cfg, int leftTime)
        {
            if (globalData.CurrentMapId == GameConfig.BossMapId
                || globalData.IsInCityRuinsScene
                || globalData.IsInGuildFightScene
                || globalData.IsInWeddingScene)
            {
                return;
            }

            ActivityBar.gameObject.SetActive(isShow);
            if (isShow)
            {
                ActivityBarBg.name = "ActivityBarBg_" + cfg.MiscId;
                ActivityBarName.text = QLanguage.GetLang(LangConfig.ACTIVITYSUMMARY_NAME, cfg.Id);

                if(leftTime == 0)
                {
                    ShowActivityBarCountdown(false);
                }
                else
                {
                    ShowActivityBarCountdown(true);
                    ActivityBarCountdown.SetCountDownTimeAux(leftTime,QCountDownLabelController.ShowTimeType.WithoutHours, true);
                }
            }
        }

        /// <summary>
        /// The countdown and its title show together; the description takes their place otherwise.
        /// </summary>
        void ShowActivityBarCountdown(bool showCountdown)
        {
            ActivityBarCountdown.gameObject.SetActive(showCountdown);
            ActivityBarCountdownTitle.gameObject.SetActive(showCountdown);
            ActivityBarDesc.gameObject.SetActive(!showCountdown);
        }

        void ActivityBarCountdownFinished()
        {
            ShowActivityBarCountdown(false);
            ResetCachedActivity(true);
        }

		void UpdateBagFullState_Handler(object param)
		{
			if (m_BtnBagFull != null)
			{
				m_BtnBagFull.gameObject.SetActive(QYBagData.Instance.IsAnyBagFull());
			}
		}

        /// <summary>
        /// -1 means none. cachedOpenActivityId is the open activity currently shown and
        /// cachedWillOpenActivityId the upcoming one; once the upcoming one is set, no new search
        /// runs until ResetCachedActivity.
        /// </summary>
        int cachedOpenActivityId = -1;
        int cachedWillOpenActivityId = -1;
        void ResetCachedActivity(bool update = false)
        {
            cachedOpenActivityId = -1;
            cachedWillOpenActivityId = -1;

            // With update false, as in DoDestroy, the caches are only cleared.
            if (update)
            {
                UpdateActivityBar();
            }
        }
        /// <summary>
        /// Called every FixedUpdate, so it redraws only on change. The first open activity in
        /// LimitTimeActivityList wins and is shown when it differs from the cached one. With none
        /// open, unlocked activities are searched for a time today that starts within 30 minutes,
        /// and the first one found is cached and shown with its countdown. If nothing is found and
        /// an open activity was shown before, the bar is hidden once.
        /// </summary>
        void UpdateActivityBar()
        {
            int nowOpenActivityId = -1;
            var summaryData = QActivitySummaryData.Instance;
            var limitTimeActivityList = summaryData.LimitTimeActivityList;
            for (int i = 0; i < limitTimeActivityList.Count; i++)
            {
                int activityId = limitTimeActivityList[i];
                if (summaryData.IsActivityInOpen((FunctionId)activityId))
                {
                    nowOpenActivityId = activityId;
                    break;
                }
            }



            if (nowOpenActivityId != -1)
            {
                if (nowOpenActivityId != cachedOpenActivityId)
                {
                    cachedOpenActivityId = nowOpenActivityId;
                    ShowActivityBar(true, summaryData.ActivitySummaryCfgDic[nowOpenActivityId], 0);
                }
            }
            else// now no actvity 
            {
                if (cachedWillOpenActivityId == -1)
                {
                    DateTime curDateTime = globalData.GetCurrDateTime();
                    foreach (var item in summaryData.ActivityOpenTimeDic)//查找即将公开的活动
                    {
                        int activityId = item.Key;
                        if (summaryData.IsActivityUnlock(activityId))
                        {
                            for (int j = 0; j < item.Value.Count; j++)
                            {
                                QTimeStruct time = item.Value[j];
                                if (time.isWeeks)
                                {
                                    bool trigWeeks = false;
                                    foreach (var week in time.weeks)
                                    {
                                        if (week == QCommon.GetDayOfWeek(curDateTime))
                                        {
                                            trigWeeks = true;
                                            break;
                                        }
                                    }
                                    if (!trigWeeks) continue;
                                }
                                // The difference between times of day in seconds, ignoring the
                                // date. At 19:45:00 a 20:00:00 start gives 3600 - 2700 + 0 = 900,
                                // which is inside the 1..1800 window, so the bar counts down 15
                                // minutes. A time already passed gives a negative value and is
                                // skipped.
                                int countdown = (time.Hour - curDateTime.Hour) * 3600 + (time.Minute - curDateTime.Minute) * 60 + time.Second - curDateTime.Second;
                                if (countdown > 0 && countdown <= 1 * 30 * 60)
                                {
                                    cachedWillOpenActivityId = item.Key;
                                    ShowActivityBar(true, summaryData.ActivitySummaryCfgDic[activityId], countdown);
                                    return;
                                }
                            }
                        }
                    }
                }

                // At start both ids are -1, so there is no hide call; the bar starts hidden from
                // InitUI.
                if (cachedWillOpenActivityId == -1)
                {
                    if (nowOpenActivityId != cachedOpenActivityId)
                    {
                        cachedOpenActivityId = nowOpenActivityId;
                        ShowActivityBar(false, null, 0);
                    }
                }
            }
        }

        public void ShowBigExpression(int cfgID, int playerID)
        {
            this._bigExpressionMgr.ShowBigExpression(cfgID, playerID, false);
        }


        void OnClick_BtnGotoGuildCamp(GameObject param)
        {
            functionData.FunctionMethodById(210084);
        }

        /// <summary>
        /// The param is an int cast to the remind state. An inside-guild open recreates the fx and
        /// shows the button, and an inside-guild end hides the button and releases the fx. An
        /// outside-guild open recreates the fx only in scenes that allow it but shows the button
        /// regardless. An outside-guild end releases the fx only in such scenes and only if the
        /// campfire is closed, and hides the button.
        /// </summary>
        void GuildCampRemind_Handler(object param)
        {
            QGuildData.CampFireRemind state = (QGuildData.CampFireRemind)((int)param);

            switch (state)
            {
                case QGuildData.CampFireRemind.INSIDE_GUILD_OPEN:
                    QFxManager.Instance.ReleaseFx(gotoCampfireFx);
                    CreateGotoCampBtnFX(gotoGuildCamp);
                    gotoGuildCamp.gameObject.SetActive(true);

                    break;
                case QGuildData.CampFireRemind.INSIDE_GUILD_END:
                    gotoGuildCamp.gameObject.SetActive(false);
                    QFxManager.Instance.ReleaseFx(gotoCampfireFx);
                    gotoGuildCamp.gameObject.SetActive(false);

                    break;
                case QGuildData.CampFireRemind.OUTSIDE_GUILD_OPEN:
                    if (IsShowCampFireScene())
                    {
                        QFxManager.Instance.ReleaseFx(gotoCampfireFx);
                        CreateGotoCampBtnFX(gotoGuildCamp);
                    }
                    gotoGuildCamp.gameObject.SetActive(true);
                    break;
                case QGuildData.CampFireRemind.OUTSIDE_GUILD_END:
                    if (IsShowCampFireScene() && !QGuildData.Instance.isOpenCampFire)
                    {
                        QFxManager.Instance.ReleaseFx(gotoCampfireFx);
                    }
                    gotoGuildCamp.gameObject.SetActive(false);
                    break;

            }

        }

        /// <summary>
        /// True outside guild fight, city ruins, wedding scenes and the boss map.
        /// </summary>
        bool IsShowCampFireScene()
        {
            return !globalData.IsInGuildFightScene
                    && !globalData.IsInCityRuinsScene
                    && !globalData.IsInWeddingScene
                    && globalData.CurrentMapId != GameConfig.BossMapId;
        }

        /// <summary>
        /// Scales the fx by the screen aspect ratio times 0.5625: 1920x1080 gives about 1.0 and
        /// 2400x1080 about 1.25.
        /// </summary>
        void CreateGotoCampBtnFX(Transform parent)
        {
            gotoCampfireFx = QFxManager.Instance.CreateFx("8_UI_Map", 3, false);

            if (gotoCampfireFx != null)
            {
                gotoCampfireFx.fxObject.transform.parent = parent;
                gotoCampfireFx.fxObject.transform.LocalNormalize();

                float rate = (float)Screen.width / (float)Screen.height * 0.5625f;
                QFxManager.ScaleParticle(gotoCampfireFx, rate);
            }
        }

        /// <summary>
        /// FixedUpdate runs on the fixed timestep, so the activity bar is polled regardless of
        /// frame rate.
        /// </summary>
        void FixedUpdate()
        {
            UpdateActivityBar();
        }

        /// <summary>
        /// Clears petData.showPanel. When the PET_TARGET button has no Remind child, the shared
        /// bubble is moved under it and shows one of two random texts, since Range(0, 2) yields 0
        /// or 1. Every call also schedules EVENT_PET_TARGET_SHOW_REMIND with the opposite value
        /// after REMIND_PET_TARGET_DURATION, so calls keep alternating.
        /// </summary>
        void ShowPetImproveRemind(bool show)
        {
            petData.showPanel = false;
            Transform trans = GetFunctionBtnTrans(FunctionId.PET_TARGET);
            if (trans != null)
            {
                Transform parent = trans.Find("Remind");
                if (parent == null)
                {
                    transPetRemind.parent = trans;
                    transPetRemind.localPosition = Vector3.zero;
                    transPetRemind.gameObject.SetActive(show);
                    if (show)
                    {
                        UILabel label = transPetRemind.Find("Label").GetComponent<UILabel>();
                        int random = UnityEngine.Random.Range(0, 2);//随机OR
                        label.text = QPetData.REMIND_PET_TARGET_DESC[random];
                    }
                }
            }
            QEventCenter.Instance.SendTimerEvent(QEventType.EVENT_PET_TARGET_SHOW_REMIND, !show, QPetData.REMIND_PET_TARGET_DURATION, false, 1);
        }

        /// <summary>
        /// A null param counts as false.
        /// </summary>
        void ShowPetImproveRemind_Handler(object param)
        {
            bool show = param != null ? (bool)param : false;
            ShowPetImproveRemind(show);
        }

        /// <summary>
        /// Refreshes the mount button, and hides it while transformed.
        /// </summary>
        void PlayerChangeMount_Handler(object param)
        {
            SetBtnMountLabel();
            if(globalData.IsInTransformationState())
            {
                BtnMount.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Ignored while transformed, and throttled to one click per 2 seconds. A map-forbidden
        /// state shows a tip; otherwise state 4 is switched to 8, or 8 to 4, the label is refreshed
        /// and the logic is notified.
        /// </summary>
        void OnClick_BtnMount(GameObject obj)
        {
            if(globalData.IsInTransformationState())        //变身中
            {
                return;
            } 
            if (Time.realtimeSinceStartup - clickBtnMountTime < 2f)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_OperationTooFrequently"));
                return;
            }
            clickBtnMountTime = Time.realtimeSinceStartup;
            if(globalData.ContainsMountState(32))        //地图禁止
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Mount_MapUnAllowed"));
            }
            else if(globalData.ContainsMountState(4))          //上
            {
                globalData.SetMountState(8);
                SetBtnMountLabel();
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_MOUNT_OPERATION);
            }
            else if(globalData.ContainsMountState(8))          //下
            {
                globalData.SetMountState(4);
                SetBtnMountLabel();
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_MOUNT_OPERATION);
            }
        }

        /// <summary>
        /// State bits are tested in the order 2, 32, 4, 8. Bit 2, or none of these bits, hides the
        /// button; otherwise one child is shown and the icon comes from the current mount config as
        /// "icon&lt;Icon&gt;".
        /// </summary>
        void SetBtnMountLabel()
        {
            BtnMount.gameObject.SetActive(true);
            Transform ride = BtnMount.Find("Ride");
            Transform down = BtnMount.Find("Down");
            Transform forbid = BtnMount.Find("Forbid");
            UISprite sprite = BtnMount.Find("Icon").GetComponent<UISprite>();
            ride.gameObject.SetActive(false);
            down.gameObject.SetActive(false);
            forbid.gameObject.SetActive(false);
            bool found = true;
            if (globalData.ContainsMountState(2))                   
            {
                BtnMount.gameObject.SetActive(false);
                found = false;
            }
            else if(globalData.ContainsMountState(32))   //地图禁止
            {
                forbid.gameObject.SetActive(true);
            }
            else if(globalData.ContainsMountState(4))     //上
            {
                down.gameObject.SetActive(true);
            }
            else if(globalData.ContainsMountState(8))      //下
            {
                ride.gameObject.SetActive(true);
            }
            else
            {
                BtnMount.gameObject.SetActive(false);
                found = false;
            }
            if(found)
            {
                MountCfg cfg = CfgManager.GetConfigById<MountCfg>(playerInfoData.PlayerInfo.public_info.mount_cfg_id);
                sprite.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");
                sprite.spriteName = "icon" + cfg.Icon;
            }
        }

        /// <summary>
        /// Popup at a fixed position with one label; its callback list holds CancelTransformation
        /// followed by null.
        /// </summary>
        void OnClick_Transformation(GameObject obj)
        {
            string desc = QLanguage.GetLang(LangConfig.TRANSFORMATION_DESC, playerInfoData.TransformationInfo.transfer_cfg_id);
            List<string> name = new List<string>() { QLanguage.GetLangCustom("Cancel_Shape_ChangedTips") };
            List<QCommonPopupUIController.Callback> tempDelegate = new List<QCommonPopupUIController.Callback>() { new QCommonPopupUIController.Callback(CancelTransformation), null };
            Dictionary<string, object> Param = new Dictionary<string, object>() {
                { "ui_pos" , new Vector3(115, -108, 0) },
                { "btn_label", name} ,
                { "ContentOverflow" , UILabel.Overflow.ResizeFreely},
                { "ClickOneAnyClose" ,true},
                { "ContentAlignment",NGUIText.Alignment.Left},
                { "keyfontsize" , 22 },
                { "keyBgWidth" , 320 },
                { "keyBgHeigh" , 200 }};
            QCommon.CreateCommonPopup(desc, name, tempDelegate, 0, null, Param);
        }

        void CancelTransformation()
        {
            QMapData.Instance.RequestCancelTransformation();
        }

        /// <summary>
        /// Only the player's own transformation push refreshes the mount and transformation UI.
        /// </summary>
        void UpdateTransformrtionRefreshMount_Handler(object param)
        {
            TransformationPush push = (TransformationPush)param;
            if (push != null && push.player_id == playerInfoData.PlayerId)
            {
                SetBtnMountLabel();
                SetTransformationInfo();
            }
        }

        /// <summary>
        /// Only maps with IsTransformation set show the panel, and only while transfer_cfg_id is
        /// positive; the mount button is then hidden. More than 3600 seconds left uses the Normal
        /// format, so 5400 shows hours and 1800 does not. With no transformation, the panel is
        /// hidden on every map.
        /// </summary>
        void SetTransformationInfo()
        {
            MapCfg cfg = CfgManager.GetConfigById<MapCfg>(globalData.CurrentMapId);
            if (cfg.IsTransformation != 0)
            {
                if (playerInfoData.TransformationInfo.transfer_cfg_id > 0)
                {
                    TransformationCfg tCfg = CfgManager.GetConfigById<TransformationCfg>(playerInfoData.TransformationInfo.transfer_cfg_id);
                    UISprite icon = Transformation.Find("Icon").GetComponent<UISprite>();
                    QCommon.SetIconSprite(icon, tCfg.Icon, tCfg.Atlas);
                    
                    QCountDownLabelController cdLabel = Transformation.Find("Countdown").GetComponent<QCountDownLabelController>();
                    cdLabel.ResetCountDown();
                    int currTime = globalData.GetCurrTime();
                    if (playerInfoData.TransformationInfo.finish_time - currTime > 3600)
                    {
                        cdLabel.SetCountDownTimeAux(playerInfoData.TransformationInfo.finish_time - currTime, QCountDownLabelController.ShowTimeType.Normal);
                    }
                    else
                    {
                        cdLabel.SetCountDownTimeAux(playerInfoData.TransformationInfo.finish_time - currTime, QCountDownLabelController.ShowTimeType.WithoutHours);
                    }

                    Transformation.gameObject.SetActive(true);
                    BtnMount.gameObject.SetActive(false);
                }
            }

            if (playerInfoData.TransformationInfo.transfer_cfg_id <= 0)
            {
                Transformation.gameObject.SetActive(false);
            }
        }

        void OnClick_GoPrivateChat(object param)
        {
            
            QUIManager.Instance.CreateUI("UI_PrivateChat");
        }

        /// <summary>
        /// A null count counts as 0.
        /// </summary>
        void RefreshPrivateChatCount_Handler(object param)
        {
            int count = param != null ? (int)param : 0;
            QFriendData.RefreshPrivateChatCount(lblPrivateChat, count);
        }

        /// <summary>
        /// A null param counts as not full.
        /// </summary>
        void RefreshMailCount_Handler(object param)
        {
            bool isFull = param != null ? (bool)param : false;
            transMoreFull.gameObject.SetActive(isFull);
        }

        void ChangeHeadImage_Handler(object param)
        {
            textureHead.mainTexture = playerInfoData.texHeadImage;
        }

        /// <summary>
        /// The bar is active exactly while the seal is open; it then hides the new-function remind
        /// and creates its fx once. Texts are rewritten only when the step changes: the title fills
        /// %1 with the step and %2 with 6, and the description takes the step-th entry of the
        /// ';'-separated misc text. Step 2 of four entries uses items[2], while step 4 leaves the
        /// description empty. When the seal closes, the new-function remind is recomputed and the
        /// fx removed.
        /// </summary>
        void UpdateBeastSeal()
        {
            bool IsInSeal = taskData.IsSealOpen();
            bool isShowNew = IsInSeal && _lastSealStep != taskData.curSealStep;
            if(BeastSealBar.gameObject.activeSelf != IsInSeal)
            {
                BeastSealBar.gameObject.SetActive(IsInSeal);
            }

            if (IsInSeal)
            {
                if (NewFunctionRemind != null)
                {
                    NewFunctionRemind.gameObject.SetActive(false);
                }

                if (_fxBestSeal == null)
                {
                    QFxManager.FxInfo fx = QFxManager.Instance.CreateFx("8_UI_ActivityBar", 3, false);

                    if (fx != null && fx.fxObject != null)
                    {
                        _fxBestSeal = fx.fxObject.transform;
                        _fxBestSeal.parent = BeastSealBar;
                        _fxBestSeal.LocalNormalize();
                    }
                }
                
                if(isShowNew)
                {
                    _lastSealStep = taskData.curSealStep;
                    string strTitle = QLanguage.GetLangCustom("Beast_Seal_Title");
                    strTitle = strTitle.Replace("%1", taskData.curSealStep.ToString());
                    strTitle = strTitle.Replace("%2", 6.ToString());
                    BeastSealName.text = strTitle;

                    string desc = QLanguage.GetLang(LangConfig.MISC_DESC1, 960002);
                    var items = desc.Split(';');
                    if (items.Length > taskData.curSealStep)
                        BeastSealDesc.text = QLanguage.GetLangCustom("Beast_Seal_Tip_Desc").Replace("%1", items[taskData.curSealStep]);
                    else
                        BeastSealDesc.text = string.Empty;
                }
            }
            else
            {
                SetNewFunctionInfo();

                if (_fxBestSeal != null)
                {
                    GameObject.Destroy(_fxBestSeal);
                    _fxBestSeal = null;
                }
            }
        }
        /// <summary>
        /// Fx transform created by UpdateBeastSeal while the seal is open, and null otherwise.
        /// </summary>
        Transform _fxBestSeal = null;
        /// <summary>
        /// Passes the current step and the new-step flag to the Lua ShowStep function, then clears
        /// the flag so later opens are not marked new.
        /// </summary>
        void OnClick_BeastSealBarBg(GameObject obj)
        {
            QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_BeastSeal");
            BaseLua ctrl = ui.objRoot.GetComponent<BaseLua>();
            object[] param = new object[] { taskData.curSealStep, taskData.sealStepNew };
            ctrl.CallLuaFunction("ShowStep",param);

            taskData.sealStepNew = false;
        }
        #endregion
    }
}
