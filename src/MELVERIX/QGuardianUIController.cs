/*
 * Drives the guardian challenge panel, which stays hidden until guardian info is available.
 * PreInit adds a share component, caches the guardian data singleton and wires every button.
 * PostInit then requests guardian and reward info. Event handlers show the panel, fill the
 * teammate slots and pick the single or team bottom bar. The local player's team state entry is
 * kept between events; it chooses which member buttons show and gates the ready, assist and cancel
 * clicks. Click handlers compare key counts from the share component with thresholds from misc
 * config before sending challenge or team operation requests through the data singleton.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QGuardianUIController : QBaseController
    {
        /// <summary>
        /// Number of teammate slots besides the local player; it sizes Members and bounds the loops
        /// that find the slots and hide unused ones.
        /// </summary>
        private const int MEMBER_NUM = 2;

        private Transform BtnQuickTeam;
        /// <summary>
        /// Filled in InitUI from children Member1..MemberN of BottomTeam, which are renamed
        /// Member_0.. there; slot i shows the i-th entry of the sorted list of other players.
        /// </summary>
        private Transform[] Members = new Transform[MEMBER_NUM];
        private Transform BottomSingle;
        private Transform BottomTeam;
        private Transform BtnBattleTeam;
        private Transform BtnReady;
        private Transform BtnAssist;
        private Transform BtnCancel;

        /// <summary>
        /// Component added in PreInit; supplies the guardian actor for the idle animation, the key
        /// counts read by the click checks, and the guardian info display.
        /// </summary>
        private QGuardianShareUIController share;
        private QGuardianData data;
        /// <summary>
        /// Local player's entry from the latest team state list. It stays null until a list
        /// containing the local player arrives, and it keeps its old value if a later list lacks
        /// that player. The ready, assist and cancel handlers return early while it is null.
        /// </summary>
        private TeamGuardianStateDto teamGuardianStateDto;

        /// <summary>
        /// share and data must be set before InitUI, because InitUI reads data.difficultyMode and
        /// data.IsEnterDaemonGuardian.
        /// </summary>
        protected override void PreInit()
        {
            share = gameObject.AddComponent<QGuardianShareUIController>();
            data = QGuardianData.Instance;

            InitUI();
        }
        protected override void PostInit()
        {
            // Runs after the UI is built; the panel hidden in InitUI is only shown once
            // UpdateGuardianInfo_Handler finds data.Guardian set.
            data.RequestGetSpecificGuardianInfo(data.SelectedMapGuardianCfgId);
            data.RequestGetMapGuardianDailyRewardInfo();

            // If the player is already in a quick match team, that team UI is opened as well.
            if (QTeamData.Instance.IsInQuickMatchTeam)
            {
                QUIManager.Instance.CreateUI(EUIID.UI_QuickMatchTeam);
            }
        }

        protected override void DoDestroy()
        {

        }

        protected override void DoAwakeUI()
        {
            // Puts the share component's guardian actor back into its idle animation whenever this
            // UI is awakened.
            QCommon.PlayAnimation(share.actorGuardian, "idle");
        }

        /// <summary>
        /// Each registration here has a matching removal in UnregisterEvent using the same handler
        /// method, so both lists must be kept in step.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.UpdategTeamGuardianState, UpdategTeamGuardianState_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_INFO, UpdateGuardianInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.RequestOperateTeamGuardian, RequestOperateTeamGuardian_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.UpdateTeamInfo, UpdateTeamInfo_Handler);
        }
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.UpdategTeamGuardianState, UpdategTeamGuardianState_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_INFO, UpdateGuardianInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.RequestOperateTeamGuardian, RequestOperateTeamGuardian_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.UpdateTeamInfo, UpdateTeamInfo_Handler);
        }

        #region 界面初始化
        private void InitUI()
        {
            // Hidden until UpdateGuardianInfo_Handler has guardian data to display.
            Transform panel = transform.Find("Root/Panel");
            panel.gameObject.SetActive(false);

            Transform closeBtn = panel.Find("BtnClose");
            UIEventListener.Get(closeBtn.gameObject).onClick = OnClick_BtnClose;
            Transform helpBtn = panel.Find("BtnHelp");
            UIEventListener.Get(helpBtn.gameObject).onClick = OnClick_BtnHelp;

            BtnQuickTeam = panel.Find("Left/BtnQuickTeam");
            UIEventListener.Get(BtnQuickTeam.gameObject).onClick = OnClick_BtnQuickTeam;

            BottomSingle = panel.Find("BottomSingle");
            Transform BtnBattle = BottomSingle.Find("BtnBattle");
            UIEventListener.Get(BtnBattle.gameObject).onClick = OnClick_BtnBattleSingle;

            BottomTeam = panel.Find("BottomTeam");
            BottomTeam.gameObject.SetActive(false);

            // With MEMBER_NUM 2, this finds Member1 and Member2, renames them Member_0 and
            // Member_1, and hides both until team state arrives.
            for (int i = 0; i < MEMBER_NUM; i++)
            {
                Members[i] = BottomTeam.Find("Member" + (i + 1));
                Members[i].name = "Member_" + i;
                Members[i].gameObject.SetActive(false);
            }
            BtnBattleTeam = BottomTeam.Find("BtnBattle");
            UIEventListener.Get(BtnBattleTeam.gameObject).onClick = OnClick_BtnBattleTeam;
            BtnReady = BottomTeam.Find("BtnReady");
            UIEventListener.Get(BtnReady.gameObject).onClick = OnClick_BtnReady;
            BtnAssist = BottomTeam.Find("BtnAssist");
            UIEventListener.Get(BtnAssist.gameObject).onClick = OnClick_BtnAssist;
            BtnCancel = BottomTeam.Find("BtnCancel");
            UIEventListener.Get(BtnCancel.gameObject).onClick = OnClick_BtnCancel;

            Transform mode = panel.Find("Left/mode");
            Transform fightingForce = panel.Find("Left/FightingForce");

            // Picks the difficulty badge sprite; any other value leaves the sprite as it is on the
            // prefab.
            switch (data.difficultyMode)
            {
                case GuardianDifficulty.NORMAL_MODE:
                    mode.GetComponent<UISprite>().spriteName = "mode_normal";
                    break;
                case GuardianDifficulty.HARD_MODE:
                    mode.GetComponent<UISprite>().spriteName = "mode_hard";
                    break;
                case GuardianDifficulty.DAEMON_MODE:
                    mode.GetComponent<UISprite>().spriteName = "mode_daemon";
                    break;
                default:
                    break;
            }

            UILabel nameLabel = panel.Find("Left/Name").GetComponent<UILabel>();
            // Cleared here, and nothing in this file sets it again.
            nameLabel.text = string.Empty;
            UILabel titleLabel = panel.Find("LabelTitle").GetComponent<UILabel>();
            titleLabel.text = QLanguage.GetLangCustom("Guardian_Challenge");

            UILabel fightLabel = fightingForce.Find("Label").GetComponent<UILabel>();
            fightLabel.text = QLanguage.GetLangCustom("Guardian_FightingForce");
            UILabel checkAssistLabel = panel.Find("Left/BtnCheckAssist/Label").GetComponent<UILabel>();
            checkAssistLabel.text = QLanguage.GetLangCustom("Guardian_CheckAssist");
            UILabel quickTeamLabel = BtnQuickTeam.Find("Label").GetComponent<UILabel>();
            quickTeamLabel.text = QLanguage.GetLangCustom("Team_QuickTeam");
            UILabel battleTeamLabel = BtnBattleTeam.Find("Label").GetComponent<UILabel>();
            battleTeamLabel.text = QLanguage.GetLangCustom("Dialog_Npc_Function_Type_Guardian");
            UILabel assistLabel = BtnAssist.Find("Label").GetComponent<UILabel>();
            assistLabel.text = QLanguage.GetLangWithSpace("Guardian_Assist", 1);
            UILabel readyLabel = BtnReady.Find("Label").GetComponent<UILabel>();
            readyLabel.text = QLanguage.GetLangWithSpace("Guardian_Prepare", 1);
            UILabel cancelLabel = BtnCancel.Find("Label").GetComponent<UILabel>();
            cancelLabel.text = QLanguage.GetLangWithSpace("Common_Cancel", 1);

            UILabel tipsLabel = BottomSingle.Find("Desc").GetComponent<UILabel>();
            tipsLabel.text = QLanguage.GetLangCustom("Guardian_Tips");
            UILabel battleLabel = BtnBattle.Find("Label").GetComponent<UILabel>();
            battleLabel.text = QLanguage.GetLangCustom("Dialog_Npc_Function_Type_Guardian");
            
            UISprite closeSprite = closeBtn.GetComponent<UISprite>();
            Transform bg = panel.Find("Bg");
            UISprite leftBg = titleLabel.transform.Find("Left").GetComponent<UISprite>();
            UISprite rightBg = titleLabel.transform.Find("Right").GetComponent<UISprite>();
            Transform daemonBg = panel.Find("DeamonBg");
            // The daemon variant swaps the background object, the close button sprite, both title
            // side sprites and the title text. Either branch overwrites the title text set above.
            if (data.IsEnterDaemonGuardian)
            {
                bg.gameObject.SetActive(false);
                daemonBg.gameObject.SetActive(true);
                closeSprite.spriteName = "Guardian_guanbi";
                leftBg.spriteName = "Guardian_bg01";
                rightBg.spriteName = "Guardian_bg01";
                titleLabel.text = QLanguage.GetLangCustom("Daemon_Guardian_Name");
            }
            else
            {
                bg.gameObject.SetActive(true);
                daemonBg.gameObject.SetActive(false);
                closeSprite.spriteName = "btn_13";
                leftBg.spriteName = "bg_03";
                rightBg.spriteName = "bg_03";
                titleLabel.text = QLanguage.GetLangCustom("Guardian_Challenge");
            }
        }
        #endregion

        #region 更新界面
        /// <summary>
        /// Also called with a null param from UpdateTeamInfo_Handler; param is never read, so
        /// everything comes from data.TeamGuardianStateList and team data.
        /// </summary>
        private void UpdategTeamGuardianState_Handler(object param)
        {
            // When the list is null, teamGuardianStateDto and the slots keep their previous
            // contents, but the bottom bar logic further down still runs.
            if (data.TeamGuardianStateList != null)
            {
                List<TeamGuardianStateDto> otherList = new List<TeamGuardianStateDto>();
                for (int i = 0; i < data.TeamGuardianStateList.Count; i++)
                {
                    TeamGuardianStateDto dto = data.TeamGuardianStateList[i];
                    if (QYPlayerInfoData.Instance.IsSelf(dto.player_id))
                    {
                        teamGuardianStateDto = dto;
                    }
                    else
                    {
                        otherList.Add(dto);
                    }
                }
                // Leaders score 1 and others 0, so the ascending sort puts non-leaders before the
                // leader. For example, [leader A, member B] becomes [B, A], which puts B in
                // Member_0 and A in Member_1. List.Sort is unstable, so the order among
                // non-leaders is not guaranteed.
                otherList.Sort((TeamGuardianStateDto dto1, TeamGuardianStateDto dto2) => {
                    int la = QTeamData.Instance.IsTeamLeader(dto1.player_id) ? 1 : 0;
                    int lb = QTeamData.Instance.IsTeamLeader(dto2.player_id) ? 1 : 0;
                    return la - lb;
                });

                // Hides the slots past the number of other players; with one other player, only
                // Member_1 is hidden.
                for (int i = otherList.Count; i < MEMBER_NUM; i++)
                {
                    Members[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < otherList.Count; i++)
                {
                    TeamGuardianStateDto dto = otherList[i];
                    if (!QYPlayerInfoData.Instance.IsSelf(dto.player_id))
                    {
                        // The team member record supplies clothes_id for the icon. If no record is
                        // found, the icon keeps its previous sprite, while the name and state
                        // still update.
                        TeamPlayerDto member = QTeamData.Instance.GetTeamMemberById(dto.player_id);
                        Members[i].gameObject.SetActive(true);
                        UISprite icon = Members[i].GetComponent<UISprite>();
                        UILabel nameLabel = Members[i].Find("Name").GetComponent<UILabel>();
                        UILabel stateLabel = Members[i].Find("State").GetComponent<UILabel>();

                        nameLabel.text = otherList[i].name;

                        if (member != null)
                        {
                            // The profession comes from the state entry, but the icon variant
                            // comes from the team member's clothes_id.
                            ProfessionCfg professionCfg = CfgManager.GetConfigById<ProfessionCfg>(otherList[i].profession);
                            if (professionCfg != null)
                            {
                                icon.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");
                                icon.spriteName = professionCfg.GetIconByEquip(member.clothes_id).ToString();
                            }
                        }

                        // A leader's slot always shows the leader label, whatever its state value.
                        if (QTeamData.Instance.IsTeamLeader(dto.player_id))
                        {
                            stateLabel.text = QLanguage.GetLangCustom("Guardian_Leader");
                        }
                        else
                        {
                            // Not ready and not enough keys share one label, as do ready and
                            // assisted; any unlisted state leaves the label's previous text.
                            switch (dto.state)
                            {
                                case TeamGuardianStateType.NOT_READY_OR_ASSISTANT:
                                case TeamGuardianStateType.NOT_ENOUGH_KEYS:
                                    stateLabel.text = QLanguage.GetLangCustom("Guardian_Not_Ready");
                                    break;
                                case TeamGuardianStateType.READY:
                                case TeamGuardianStateType.ASSISTED:
                                    stateLabel.text = QLanguage.GetLangCustom("Guardian_Ready");
                                    break;
                                case TeamGuardianStateType.NOT_OPEN_GUARDIAN:
                                    stateLabel.text = QLanguage.GetLangCustom("Guardian_NotOpen");
                                    break;
                                case TeamGuardianStateType.OFFLINE:
                                    stateLabel.text = QLanguage.GetLangCustom("Guardian_Offline");
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            // In team mode the leader sees the battle button and no member buttons; non-leaders
            // get member buttons chosen from their own state below.
            if (QGameModeManager.Instance.IsInTeamMode)
            {
                BottomSingle.gameObject.SetActive(false);
                BottomTeam.gameObject.SetActive(true);
                bool isLeader = QTeamData.Instance.IsTeamLeader();
                BtnBattleTeam.gameObject.SetActive(isLeader);

                if (isLeader)
                {
                    ShowMemberBtn(false, false, false);
                }
                else
                {
                    // Reached only for non-leaders in team mode; it reads teamGuardianStateDto,
                    // which is set only when the state list contained the local player, so a team
                    // update arriving before any state list shows the default member buttons.
                    if (teamGuardianStateDto == null)
                    {
                        // Ready and assist are the defaults until the local player's state is
                        // known.
                        ShowMemberBtn(true, true, false);
                    }
                    else
                    switch (teamGuardianStateDto.state)
                    {
                        // Once ready or assisted, only cancel is offered; any other state offers
                        // ready and assist.
                        case TeamGuardianStateType.READY:
                        case TeamGuardianStateType.ASSISTED:
                            ShowMemberBtn(false, false, true);
                            break;
                        default:
                            ShowMemberBtn(true, true, false);
                            break;
                    }
                }
            }
            else
            {
                BottomSingle.gameObject.SetActive(true);
                BottomTeam.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The flags set the visibility of ready, assist and cancel, in that order.
        /// </summary>
        private void ShowMemberBtn(bool dis_ready, bool dis_assist, bool dis_cancel)
        {
            BtnReady.gameObject.SetActive(dis_ready);
            BtnAssist.gameObject.SetActive(dis_assist);
            BtnCancel.gameObject.SetActive(dis_cancel);
        }

        private void UpdateGuardianInfo_Handler(object param)
        {
            // The panel stays hidden while there is no guardian data.
            if (data.Guardian == null)
            {
                return;
            }

            Transform panel = transform.Find("Root/Panel");
            panel.gameObject.SetActive(true);
            share.DisplayGuardianInfo(data.Guardian);
            // Quick team is offered only to a leader or a player without a team, and only when the
            // guardian's config supports quick team.
            BtnQuickTeam.gameObject.SetActive(QTeamData.Instance.IsTeamLeaderOrNoTeam() && data.SupportQuickTeam(data.Guardian.cfg_id));
        }

        /// <summary>
        /// Redraws the slots from the cached state list first. In team mode it then sends
        /// REFRESH_UI for the current guardian, which needs data.Guardian to be non-null.
        /// </summary>
        private void UpdateTeamInfo_Handler(object param)
        {
            // 刷新组队数据
            UpdategTeamGuardianState_Handler(null);
            if (QGameModeManager.Instance.IsInTeamMode)
            {
                data.RequestOperateTeamGuadian(TeamGuardianOperationType.REFRESH_UI, data.Guardian.cfg_id);
            }
        }
        private void RequestOperateTeamGuardian_Handler(object param)
        {
            if (QGameModeManager.Instance.IsInTeamMode)
            {
                // param is unboxed as an int before the cast, so the event must carry a boxed
                // integer operation value.
                TeamGuardianOperationType op_type = (TeamGuardianOperationType)(int)param;
                data.RequestOperateTeamGuadian(op_type, data.Guardian.cfg_id);
            }
        }
        #endregion

        #region 点击事件
        private void OnClick_BtnClose(GameObject obj)
        {
            // The UI is removed first; in team mode a CLOSE operation is then sent with a cfg id
            // of 0.
            QUIManager.Instance.RemoveUIByName(EUIID.UI_Guardian);
            // 退出组队
            if (QGameModeManager.Instance.IsInTeamMode)
            {
                data.RequestOperateTeamGuadian(TeamGuardianOperationType.CLOSE, 0);
            }
        }

        private void OnClick_BtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(100101);
        }

        private void OnClick_BtnQuickTeam(GameObject obj)
        {
            QCommon.OpenUiQuickMatchTeam();
        }

        /// <summary>
        /// Para1 is split on ';'. For normal and hard mode, field 1 is the number of keys needed,
        /// compared with common plus special keys; for example, with field 1 set to 3, having 2
        /// common and 1 special passes. Daemon mode passes if common keys reach field 1 or daemon
        /// keys reach field 3. An unknown mode leaves isNum false.
        /// </summary>
        private void OnClick_BtnBattleSingle(GameObject obj)
        {
            bool isNum = false;
            switch (QGuardianData.Instance.difficultyMode)
            {
                case GuardianDifficulty.NORMAL_MODE:
                    MiscCfg normal_cfg = CfgManager.GetConfigById<MiscCfg>(GlobalID.MAP_GUARDIAN_NORMAL_CHALLENGE_MISC_ID);
                    string[] normal_str = normal_cfg.Para1.Split(';');
                    int normalTotalKey = int.Parse(normal_str[1]);
                    isNum = share.NormalCommonKey + share.NormalSpecialKey >= normalTotalKey;
                    break;
                case GuardianDifficulty.HARD_MODE:
                    MiscCfg hard_cfg = CfgManager.GetConfigById<MiscCfg>(GlobalID.MAP_GUARDIAN_HARD_CHALLENGE_MISC_ID);
                    string[] hard_str = hard_cfg.Para1.Split(';');
                    int hardKey = int.Parse(hard_str[1]);
                    isNum = share.NormalCommonKey + share.NormalSpecialKey >= hardKey;
                    break;
                case GuardianDifficulty.DAEMON_MODE:
                    MiscCfg daemon_cfg = CfgManager.GetConfigById<MiscCfg>(GlobalID.MAP_GUARDIAN_DAEMON_CHALLENGE_MISC_ID);
                    string[] daemon_str = daemon_cfg.Para1.Split(';');
                    int daemonNormalKey = int.Parse(daemon_str[1]);
                    int daemonChangeCommonKey = int.Parse(daemon_str[3]);
                    isNum = share.NormalCommonKey >= daemonNormalKey || share.DaemonCommonKey >= daemonChangeCommonKey;
                    break;
                default:
                    break;
            }
            if (isNum)
            {
                // Solo challenge is sent with no further check. On failure, the player gets the
                // no-keys tip and the key UI is opened.
                data.RequestChallengeMapGuardian(data.Guardian.cfg_id);
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guardian_No_Keys"), 3, 1);
                QUIManager.Instance.CreateUI(EUIID.UI_GuardianKey);
            }
        }

        /// <summary>
        /// Uses the same key thresholds as the solo button, but also requires data.CheckCanChallege
        /// to pass. On a key shortfall it shows only the tip and does not open the key UI.
        /// </summary>
        private void OnClick_BtnBattleTeam(GameObject obj)
        {
            bool isNum = false;
            switch (QGuardianData.Instance.difficultyMode)
            {
                case GuardianDifficulty.NORMAL_MODE:
                    MiscCfg normal_cfg = CfgManager.GetConfigById<MiscCfg>(GlobalID.MAP_GUARDIAN_NORMAL_CHALLENGE_MISC_ID);
                    string[] normal_str = normal_cfg.Para1.Split(';');
                    int normalTotalKye = int.Parse(normal_str[1]);
                    isNum = share.NormalCommonKey + share.NormalSpecialKey >= normalTotalKye;
                    break;
                case GuardianDifficulty.HARD_MODE:
                    MiscCfg hard_cfg = CfgManager.GetConfigById<MiscCfg>(GlobalID.MAP_GUARDIAN_HARD_CHALLENGE_MISC_ID);
                    string[] hard_str = hard_cfg.Para1.Split(';');
                    int hardKey = int.Parse(hard_str[1]);
                    isNum = share.NormalCommonKey + share.NormalSpecialKey >= hardKey;
                    break;
                case GuardianDifficulty.DAEMON_MODE:
                    MiscCfg daemon_cfg = CfgManager.GetConfigById<MiscCfg>(GlobalID.MAP_GUARDIAN_DAEMON_CHALLENGE_MISC_ID);
                    string[] daemon_str = daemon_cfg.Para1.Split(';');
                    int daemonNormalKey = int.Parse(daemon_str[1]);
                    int daemonChangeCommonKey = int.Parse(daemon_str[3]);
                    isNum = share.NormalCommonKey >= daemonNormalKey || share.DaemonCommonKey >= daemonChangeCommonKey;
                    break;
                default:
                    break;
            }
            if (isNum)
            {
                if (data.CheckCanChallege())
                {
                    data.RequestChallengeMapGuardian(data.Guardian.cfg_id);
                }
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guardian_No_Keys"), 3, 1);
            }
            
        }

        /// <summary>
        /// Unlike the battle buttons, outside daemon mode any nonzero common or special key count
        /// is enough here; daemon mode uses the configured thresholds.
        /// </summary>
        private void OnClick_BtnReady(GameObject obj)
        {
            if (teamGuardianStateDto == null)
            {
                return;
            }

            bool isNum;
            if (data.IsEnterDaemonGuardian)
            {
                MiscCfg daemon_cfg = CfgManager.GetConfigById<MiscCfg>(GlobalID.MAP_GUARDIAN_DAEMON_CHALLENGE_MISC_ID);
                string[] daemon_str = daemon_cfg.Para1.Split(';');
                int daemonNormalKey = int.Parse(daemon_str[1]);
                int daemonChangeCommonKey = int.Parse(daemon_str[3]);
                isNum = share.NormalCommonKey >= daemonNormalKey || share.DaemonCommonKey >= daemonChangeCommonKey;
            }
            else
            {
                isNum = share.NormalCommonKey > 0 || share.NormalSpecialKey > 0;
            }

            if (isNum)
            {
                // Only NOT_READY_OR_ASSISTANT sends GET_READY, and the buttons switch to
                // cancel-only at once, before any new state arrives. A NOT_ENOUGH_KEYS state still
                // shows the tip even when the local count passed. READY, ASSISTED and OFFLINE do
                // nothing.
                switch (teamGuardianStateDto.state)
                {
                    case TeamGuardianStateType.NOT_ENOUGH_KEYS:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guardian_No_Keys"), 3, 1);
                        break;
                    case TeamGuardianStateType.NOT_OPEN_GUARDIAN:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guardian_NotOpen"), 3, 1);
                        break;
                    case TeamGuardianStateType.NOT_READY_OR_ASSISTANT:
                        data.RequestOperateTeamGuadian(TeamGuardianOperationType.GET_READY, 0);
                        BtnReady.gameObject.SetActive(false);
                        BtnAssist.gameObject.SetActive(false);
                        BtnCancel.gameObject.SetActive(true);
                        break;
                }

            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guardian_No_Keys"), 3, 1);
            }
        }

        private void OnClick_BtnAssist(GameObject obj)
        {
            if (teamGuardianStateDto == null)
            {
                return;
            }
            // Only the two not-ready states open the confirm popup; NOT_OPEN_GUARDIAN shows a tip
            // and other states are ignored.
            switch (teamGuardianStateDto.state)
            {
                case TeamGuardianStateType.NOT_OPEN_GUARDIAN:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guardian_NotOpen"), 3, 1);
                    break;
                case TeamGuardianStateType.NOT_READY_OR_ASSISTANT:
                case TeamGuardianStateType.NOT_ENOUGH_KEYS:
                    // %1 and %2 in the text are replaced with the current assist count and the
                    // assist limit.
                    string desc = QLanguage.GetLangCustom("Guardian_AssistDesc").Replace("%1", data.AssistCount.ToString());
                    desc = desc.Replace("%2", QGuardianData.MAP_GUARDIAN_ASSIST_COUNT_LIMIT.ToString());
                    List<string> btnStates = new List<string> { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
                    // Callbacks line up with the button labels by index: cancel has no action, OK
                    // runs DoAssist.
                    List<QCommonPopupUIController.Callback> callbacks = new List<QCommonPopupUIController.Callback> { null, DoAssist };
                    QCommon.CreateCommonPopup(desc, btnStates, callbacks);
                    break;
            }
        }
        /// <summary>
        /// Sent only after the popup's OK. The buttons change when a later state update arrives,
        /// not here.
        /// </summary>
        private void DoAssist()
        {
            data.RequestOperateTeamGuadian(TeamGuardianOperationType.ASSIST, 0);
        }

        private void OnClick_BtnCancel(GameObject obj)
        {
            if (teamGuardianStateDto == null)
            {
                return;
            }
            // Reads the cached state. Right after a local GET_READY, the state is still
            // NOT_READY_OR_ASSISTANT until an update arrives, so this sends nothing until then.
            switch (teamGuardianStateDto.state)
            {
                case TeamGuardianStateType.READY:
                    data.RequestOperateTeamGuadian(TeamGuardianOperationType.CANCEL_PREPARATION, 0);
                    break;
                case TeamGuardianStateType.ASSISTED:
                    data.RequestOperateTeamGuadian(TeamGuardianOperationType.CANCEL_ASSISTANT, 0);
                    break;
            }
        }
        #endregion
    }
}
