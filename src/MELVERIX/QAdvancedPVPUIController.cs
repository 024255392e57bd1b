/*
 * Drives the two-tab screen of a staged PVP activity: a qualifying tab with matchmaking, three
 * life hearts, score, rank and three task-progress rows, and a finals tab with a seven-slot
 * bracket of portraits, three combat slots with watch or time labels, and prepare and join
 * buttons. PreInit binds the shared QAdvancedPVPData singleton and InitUI caches the hierarchy,
 * wires clicks and requests data. PostInit then picks the tab for the current phase. Events
 * registered in RegisterEvent rebuild the view from that singleton, mostly through setInfo, which
 * chains SetUIStateByPvpStatue, setPromotionInfo and setFinalStartTime. Timer callbacks play the
 * promotion animation and the task-completion effects in sequence, and Update re-sends the match
 * request while a match is pending.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// The base-class hooks are overridden here. PostInit reads fields that InitUI assigns from
    /// PreInit, so PreInit must run first. Every handler added in RegisterEvent is removed in
    /// UnregisterEvent.
    /// </summary>
    public class QAdvancedPVPUIController : QBaseController
    {
        private const int ADVANCED_ROUND_FINAL = 7;
        /// <summary>
        /// Number of task rows. InitUI looks up children mark0..mark2 and EffectPos0..EffectPos2
        /// with this bound. setTaskProgress and the effect code index mTaskCompleteMark 0 to 2
        /// directly, so the prefab and this value must agree.
        /// </summary>
        private const int MaxTaskNum = 3;
        /// <summary>
        /// Number of heart children heart0..heart2. setInfo loops over a literal 3, and
        /// OnClickStartMatch blocks matching at three losses, so those places must change together
        /// with this value.
        /// </summary>
        private const int MaxLifeNum = 3;
        /// <summary>
        /// Shared activity state. Most values shown here are read from it. This controller also
        /// writes IsInMatch, IsPrepare, mSelectType and mIsAdvancedPVPEnterWatch back to it, and
        /// other screens can see them.
        /// </summary>
        private QAdvancedPVPData mdata;
        private Transform mCountdown;
        private UILabel mCountdownUILabel;
        private Transform mBtnStartMatch;
        private Transform mBtnCancelMatch;
        private Transform mMatch;
        private UILabel mMatchTime;
        private UILabel mScore;
        private UILabel mRankUILabel;
        private Transform mFinals;
        private UILabel mFinalsTotalScore;
        private UILabel mFinalsMyRank;
        private Transform mFinalsPrepareBtn;
        private Transform mFinalsJoinbattle;
        private Transform mCutDownDescribe;
        private Transform mMatchpanel;
        private Transform mRule;
        private UILabel mRuleDesc1;
        private UILabel mRuleDesc2;
        private UILabel mRuleDesc3;
        private UISprite mSelectType;
        private Transform mInformation;
        private UILabel mWaitLabel;
        private Transform mPrepareMatch;
        private Transform mPrepareTime;
        private UILabel StateLabel;
        private UILabel mCombat1;
        private UILabel mCombat2;
        private UILabel mCombat_end_1;
        private UILabel mCombat_end_2;

        private Transform mfinalBtn;
        private Transform mQualifying;
        /// <summary>
        /// Bracket portrait slots found as Role0..Role6 under the finals panel. Indices 0 to 3 hold
        /// the top four, 4 and 5 hold the two finalists, and the last slot holds the winner. A
        /// missing RoleN child is skipped, which shifts every later index.
        /// </summary>
        private List<Transform> mRole = new List<Transform>();
        /// <summary>
        /// Connector line per bracket slot, each with a "yellow" and a "grey" child. Yellow marks a
        /// player who advanced from that slot. Index j follows the top-four order, and j + 4
        /// follows the finalist order.
        /// </summary>
        private List<Transform> mRoleSpriteLine = new List<Transform>();
        /// <summary>
        /// One entry per finals combat. Index 0 is combat 1, index 1 is combat 2 and index 2 is
        /// combat 3, matching MiscCfgType Advanced_Pvp_Combat_1..3. setPromotionInfo indexes
        /// mWatchBtn and mTimeDescribe up to 2 without count checks, so all three children must
        /// exist.
        /// </summary>
        private int MAX_WatchOrJoin_BTN_NUM = 3;
        private List<Transform> mWatchBtn = new List<Transform>();
        /// <summary>
        /// Per-combat label that shows the start time, the ended text or the Self_Match text. It is
        /// hidden whenever the matching watch button is shown in its place.
        /// </summary>
        private List<UILabel> mTimeDescribe = new List<UILabel>();
        private Transform mRoleTemplate;
        private List<Transform> mTaskCompleteMark = new List<Transform>();
        private List<Transform> mEffectPos = new List<Transform>();
        private List<Transform> mLifeRedHeart = new List<Transform>();
        /// <summary>
        /// NGUI colour prefixes put in front of task progress text. setTaskProgress closes each
        /// coloured string with "[-]".
        /// </summary>
        private string CompleteTaskColor = "[76EE00]";
        private string NoCompleteTaskColor = "[F4A460]";

        /// <summary>
        /// Pooled effect that marks the tab of the current phase while the user is looking at the
        /// other tab. OnClickFinal and OnClickQualifying reparent it between the two tab buttons.
        /// </summary>
        private GameObject mFX_8_AdvancedPVP_fx;
        /// <summary>
        /// Backdrop shown only while the promotion effect plays. ShowPromotionEffect_Handler turns
        /// it on and DestroyShowPromotionEffect turns it off.
        /// </summary>
        private Transform mPlayEffectBg;
        private Transform transPrivateChat;
        private UILabel lblPrivateChat;

        /// <summary>
        /// Values match AdvancePvpTaskCfg.TaskType. A value minus one indexes mEffectPos and
        /// mTaskCompleteMark. None (0) sends setTaskProgress to its default branch, which refreshes
        /// all three rows.
        /// </summary>
        public enum TaskType
        {
            None = 0,
            Total_BattleNum = 1,
            Win_BattleNum = 2,
            Double_Win = 3,
        }

        /// <summary>
        /// Promotion stage being animated: 1 for the first finalist, 2 for the second, 3 for the
        /// winner. ShowPromotionEffect_Handler sets it, and it is read again after the 4-second
        /// timer and after the portrait tween finishes.
        /// </summary>
        private int mShowPromotionPlayer = 0;
        /// <summary>
        /// Temporary cloned portrait that flies into its bracket slot. Only the latest clone is
        /// held, and TweenPositionPlayFinished destroys it.
        /// </summary>
        private Transform mNewRole;
        protected override void PreInit()
        {
            // InitUI reads mdata.IsInMatch and sends requests through mdata, so this assignment
            // must come first.
            mdata = QAdvancedPVPData.Instance;
            InitUI();
        }

        /// <summary>
        /// Returns seconds until the activity next opens, using only the first open-time entry
        /// registered for ADVANCED_PVP. That entry's hour and minute become seconds of the day,
        /// compared with the current seconds value. Example without a weekday list: opening 20:00
        /// gives 72000 and now 21:00 gives 75600, so the result is 86400 + 72000 - 75600 = 82800.
        /// </summary>
        private int GetCutDownTime()
        {
            QTimeStruct openTime = QActivitySummaryData.Instance.ActivityOpenTimeDic[(int)FunctionId.ADVANCED_PVP][0];
            int fromOpenTime = openTime.Hour * 3600 + openTime.Minute * 60;
            int currTime = QYGlobalData.Instance.GetCurrSeconds();
            int tDay = QCommon.GetDayOfWeek(QYGlobalData.Instance.GetCurrDateTime());
            int tTime = 0;
            // A weekday list limits opening to those days. Without it the activity counts as
            // opening every day.
            if (openTime.weeks != null)
            {
                // Today counts only when today is listed and the opening time has not yet passed.
                // Otherwise the next listed day is used.
                if (openTime.weeks.Contains(tDay) && currTime < fromOpenTime)
                {
                    tTime = fromOpenTime - currTime;
                }
                else
                {
                    // Example: weeks {1, 3}, today 3 at 21:00, opening 20:00. GetNextOpenDay
                    // returns 1 + 7 - 3 = 5, so the result is 5 * 86400 + 72000 - 75600 seconds.
                    tTime = GetNextOpenDay(openTime.weeks, tDay) * GlobalValue.SECOND_COUNT_ONE_DAY + fromOpenTime - currTime;
                }

            }
            else
            {
                if (currTime < fromOpenTime)
                {
                    tTime = fromOpenTime - currTime;
                }
                else
                {
                    tTime = GlobalValue.SECOND_COUNT_ONE_DAY + fromOpenTime - currTime;
                }
            }
            // Clamps to zero so the countdown label never receives a negative value.
            return Mathf.Max(tTime, 0);
        }

        /// <summary>
        /// Returns how many days ahead the first listed weekday later than currentDay is, or the
        /// days until the first listed weekday of next week when none is later. On the Sunday
        /// constant it returns the first list entry itself. The list
        /// is assumed to be in ascending order, since the first match wins.
        /// </summary>
        private int GetNextOpenDay(List<int> weeks,int currentDay)
        {
            if (currentDay == QCommonDefine.SUNDAY)
            {
                return weeks[0];
            }
            for (int i = 0; i < weeks.Count; i++)
            {
                if (weeks[i] > currentDay)
                {
                    return weeks[i] - currentDay;
                }
            }
            // Wraps to the following week. Example: weeks {2, 4} and currentDay 5 give 2 + 7 - 5 =
            // 4 days.
            return weeks[0] + 7 - currentDay;
        }
        /// <summary>
        /// Caches the whole hierarchy by fixed paths under Root/Panel, wires click handlers, sets
        /// the initial match-button state, requests activity info, starts the opening countdown and
        /// fills localized captions. Most Find and GetComponent results are used without a null
        /// check, so each path must exist in the prefab or a NullReferenceException is thrown. Only
        /// the caption "Label" lookups near the end tolerate a missing child.
        /// </summary>
        private void InitUI()
        {
            Transform tFormation;
            Transform tShopBtn;
            Transform tRankBtn;
            Transform tHelpBtn;
            Transform tPanel = transform.Find("Root/Panel");
            Transform tExitBtn = tPanel.Find("M_Anchor_TR/BtnClose");
            UIEventListener.Get(tExitBtn.gameObject).onClick = OnclickCloseBtn;

            mPlayEffectBg = tPanel.Find("PlayEffectBg");
            // Hidden until a promotion effect plays.
            mPlayEffectBg.gameObject.SetActive(false);

            mPrepareMatch = tPanel.Find("M_Anchor_B/PrepareMatch");
            Transform tCancekJoinBtn = mPrepareMatch.Find("CancelPrepareBtn");
            mPrepareTime = mPrepareMatch.Find("Time");

            Transform InformationPanel = tPanel.Find("M_Anchor_R/Information");
            mInformation = InformationPanel;
            for (int i = 0; i < MaxLifeNum; ++i)
            {
                Transform lifeHeart = mInformation.Find("heart/heart" + i);
                mLifeRedHeart.Add(lifeHeart);
            }

            mWaitLabel = tPanel.Find("M_Anchor_B/WaitLabel").GetComponent<UILabel>();

            mScore = InformationPanel.Find("Score/TotalScore").GetComponent<UILabel>();
            mRankUILabel = InformationPanel.Find("Rank/RankScroce").GetComponent<UILabel>();

            Transform tHeat = tPanel.Find("M_Anchor_Center/heats");
            tFormation = InformationPanel.Find("BtnArray");
            StateLabel = tHeat.Find("StateLabel").GetComponent<UILabel>();
            // StateLabel starts hidden. SetUIStateByPvpStatue still writes the numeric status into
            // it.
            StateLabel.gameObject.SetActive(false);
            Transform tPromotion = tPanel.Find("M_Anchor_L");
            mQualifying = tPromotion.Find("qualifying");
            mfinalBtn = tPromotion.Find("final");
            Transform Top = tPanel.Find("M_Anchor_Top");
            mSelectType = Top.Find("ContestName/SelectType").GetComponent<UISprite>();

            tShopBtn = InformationPanel.Find("Score/BtnShop");
            Transform tPrivateChat = tPromotion.Find("PrivateChat");
            UIEventListener.Get(tPrivateChat.gameObject).onClick = OnClick_GoPrivateChat;
            lblPrivateChat = tPrivateChat.Find("Count").GetComponent<UILabel>();
            // Initial unread count. Later changes arrive through RefreshPrivateChatCount_Handler.
            QFriendData.RefreshPrivateChatCount(lblPrivateChat, QFriendData.Instance.numNotRead);
            tHelpBtn = InformationPanel.Find("BtnHelp");

            mFinals = tPanel.Find("M_Anchor_R/Finals");
            Transform tFinalShopBtn = mFinals.Find("Score/BtnShop");
            mFinalsTotalScore = mFinals.Find("Score/TotalScore").GetComponent<UILabel>();
            mFinalsMyRank = mFinals.Find("Rank/MyRank").GetComponent<UILabel>();
            Transform bFinalRankBtn = mFinals.Find("Rank/BtnRank");
            Transform tFinalHelpBtn = mFinals.Find("BtnHelp");
            Transform tFinalFormation = mFinals.Find("BtnArray");
            mFinalsPrepareBtn = mFinals.Find("Preparebattle");
            mFinalsJoinbattle = mFinals.Find("joinbattle");
            mCutDownDescribe = mFinals.Find("CutDownDescribe");


            // Collects up to seven bracket slots and their connector lines in index order. Every
            // line starts grey, and setsetPromotionLine turns the advanced ones yellow.
            for (int i = 0; i < 7; ++i)
            {
                Transform tRole = mFinals.Find("Role" + i);
                if (tRole != null) mRole.Add(tRole);
                Transform RoleLine = mFinals.Find("Role" + i + "Sp");
                if (RoleLine != null)
                {
                    mRoleSpriteLine.Add(RoleLine);
                    RoleLine.Find("yellow").gameObject.SetActive(false);
                    RoleLine.Find("grey").gameObject.SetActive(true);
                }
            }
            mRoleTemplate = mFinals.Find("RoleTemplate");
            Transform WatchBtnPanel = mFinals.Find("Btn/Watch");
            // OnClickWatch parses the trailing number of the button name, so BtnWatch_0..2 select
            // combats 1 to 3. A button that is absent is skipped, but later code indexes all
            // three.
            for (int i = 0; i < MAX_WatchOrJoin_BTN_NUM; i++)
            {
                Transform Btn = WatchBtnPanel.Find("BtnWatch_" + i);
                if (Btn != null)
                {
                    UIEventListener.Get(Btn.gameObject).onClick = OnClickWatch;
                    mWatchBtn.Add(Btn);
                }
            }

            Transform TimeDescribePanel = mFinals.Find("Btn/TimeDescribe");
            for (int i = 0; i < MAX_WatchOrJoin_BTN_NUM; i++)
            {
                // The null check only guards the component. A missing TimeDescribe_N/Label path
                // throws on GetComponent before the check runs.
                UILabel TimeDesc = TimeDescribePanel.Find("TimeDescribe_" + i + "/Label").GetComponent<UILabel>();
                if (TimeDesc != null) mTimeDescribe.Add(TimeDesc);
            }
            tRankBtn = InformationPanel.Find("Rank/BtnRank");


            Transform tBottom = tPanel.Find("M_Anchor_B");
            mCountdown = tBottom.Find("Countdown");
            mBtnStartMatch = tBottom.Find("BtnStartMatch");
            mBtnStartMatch.gameObject.SetActive(true);
            mCountdownUILabel = mCountdown.Find("CountdownLable").GetComponent<UILabel>();
            UILabel title = mCountdown.Find("Title").GetComponent<UILabel>();

            mMatchpanel = tPanel.Find("M_Anchor_R/Matchpanel");
            mMatchpanel.gameObject.SetActive(false);
            mMatch = mMatchpanel.Find("Match");
            mBtnCancelMatch = mMatchpanel.Find("BtnCancelMatch");
            mMatchTime = mMatch.Find("Time").GetComponent<UILabel>();

            mRule = InformationPanel.Find("Rule");

            mCombat1 = tHeat.Find("Combat1").GetComponent<UILabel>();
            mCombat2 = tHeat.Find("Combat2").GetComponent<UILabel>();
            mCombat_end_1 = tHeat.Find("Combat_end_1").GetComponent<UILabel>();
            mCombat_end_2 = tHeat.Find("Combat_end_2").GetComponent<UILabel>();

            // Completion marks start hidden. The task-effect handlers turn them on once the data
            // reports the task complete.
            for (int i = 0; i < MaxTaskNum; ++i)
            {
                Transform mark = mRule.Find("mark" + i);
                mTaskCompleteMark.Add(mark);
                mark.gameObject.SetActive(false);
                Transform pos = mRule.Find("EffectPos" + i);
                mEffectPos.Add(pos);
            }

            mRuleDesc1 = mRule.Find("Desc1").GetComponent<UILabel>();
            mRuleDesc2 = mRule.Find("Desc2").GetComponent<UILabel>();
            mRuleDesc3 = mRule.Find("Desc3").GetComponent<UILabel>();


            // IsInMatch lives on the shared data object, so reopening the screen while a match
            // request is outstanding shows Cancel instead of Start.
            if (mdata.IsInMatch)
            {
                mBtnStartMatch.gameObject.SetActive(false);
                mBtnCancelMatch.gameObject.SetActive(true);
            }
            else
            {
                mBtnStartMatch.gameObject.SetActive(true);
                mBtnCancelMatch.gameObject.SetActive(false);
            }

            // Asks the data layer for activity info. The view fills in when the data events
            // handled below arrive.
            mdata.RequestGetAdvancedPvpInfo();
            UIEventListener.Get(tFormation.gameObject).onClick = OnClickFormation;
            UIEventListener.Get(mQualifying.gameObject).onClick = OnClickQualifying;
            UIEventListener.Get(mfinalBtn.gameObject).onClick = OnClickFinal;
            UIEventListener.Get(tFinalShopBtn.gameObject).onClick = OnClickShop;
            UIEventListener.Get(tShopBtn.gameObject).onClick = OnClickShop;
            UIEventListener.Get(tHelpBtn.gameObject).onClick = OnClickHelp;
            UIEventListener.Get(bFinalRankBtn.gameObject).onClick = OnClickRank;
            UIEventListener.Get(tFinalHelpBtn.gameObject).onClick = OnClickHelp;
            UIEventListener.Get(tFinalFormation.gameObject).onClick = OnClickFormation;
            UIEventListener.Get(tRankBtn.gameObject).onClick = OnClickRank;
            UIEventListener.Get(mBtnStartMatch.gameObject).onClick = OnClickStartMatch;
            UIEventListener.Get(mBtnCancelMatch.gameObject).onClick = OnClickCancekMatch;
            UIEventListener.Get(tCancekJoinBtn.gameObject).onClick = OnClickCancelPrepareBtn;
            UIEventListener.Get(mFinalsPrepareBtn.gameObject).onClick = OnClickPrepare;
            UIEventListener.Get(mFinalsJoinbattle.gameObject).onClick = OnClickJoin;

            ActivitySummaryParam param = QActivitySummaryData.Instance.FindParamByFunctionId(210044);
            title.text = QLanguage.GetLang(LangConfig.ACTIVITYSUMMARY_OPENTIMEDESC, param.Cfg.Id);
            QCountDownLabelController cd = mCountdownUILabel.GetComponent<QCountDownLabelController>();
            // Starts the countdown to the next opening, computed once here. The Countdown node is
            // shown only in the waiting status.
            cd.SetCountDownTimeAux(GetCutDownTime(), QCountDownLabelController.ShowTimeType.Normal, false);

            // Caption lookups are null-checked, so a button without a "Label" child keeps its
            // prefab text.
            Transform tChangeFont = tShopBtn.Find("Label");
            string strTitle = QLanguage.GetLangCustom("Common_ExchangeReward");
            if (tChangeFont != null) tChangeFont.GetComponent<UILabel>().text = strTitle;
            tChangeFont = tFinalShopBtn.Find("Label");
            if (tChangeFont != null) tChangeFont.GetComponent<UILabel>().text = strTitle;
            tChangeFont = tRankBtn.Find("Label");
            strTitle = QLanguage.GetLangCustom("Rank_Title");
            if (tChangeFont != null) tChangeFont.GetComponent<UILabel>().text = strTitle;
            tChangeFont = bFinalRankBtn.Find("Label");
            if (tChangeFont != null) tChangeFont.GetComponent<UILabel>().text = strTitle;
            tChangeFont = tHelpBtn.Find("Label");
            strTitle = QLanguage.GetLangCustom("Common_RuleDesc");
            if (tChangeFont != null) tChangeFont.GetComponent<UILabel>().text = strTitle;
            tChangeFont = tFinalHelpBtn.Find("Label");
            if (tChangeFont != null) tChangeFont.GetComponent<UILabel>().text = strTitle;
            tChangeFont = tFormation.Find("Label");
            strTitle = QLanguage.GetLangCustom("Formation_Title");
            if (tChangeFont != null) tChangeFont.GetComponent<UILabel>().text = strTitle;
            tChangeFont = tFinalFormation.Find("Label");
            if (tChangeFont != null) tChangeFont.GetComponent<UILabel>().text = strTitle;
            tChangeFont = mFinalsPrepareBtn.Find("Label");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_ReadyToBattle");
            }
            tChangeFont = tExitBtn.Find("Label");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Exit");
            }

            tChangeFont = InformationPanel.Find("Score/Label");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Glory");
            }
            tChangeFont = InformationPanel.Find("Rank/Label");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Title_Rank");
            }
            tChangeFont = InformationPanel.Find("heart/Label");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_PhysicalPower");
            }
            tChangeFont = mCountdown.Find("OpenDesc");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("WORLDBOSSSPRETARTNAME");
            }

            tChangeFont = mFinals.Find("Score/Label");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Glory");
            }
            tChangeFont = mFinals.Find("Rank/Label");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Rank_Title");
            }
            string watchText = QLanguage.GetLangCustom("Interactive_WatchCombat");
            for (int i = 0; i < mWatchBtn.Count; ++i)
            {
                tChangeFont = mWatchBtn[i].Find("Label");
                if (tChangeFont != null)
                {
                    tChangeFont.GetComponent<UILabel>().text = watchText;
                }
            }
            tChangeFont = mBtnStartMatch.Find("Label");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_StartMatch");
            }
            tChangeFont = mFinals.Find("bg1/Label");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("AdvancePvp_FinalDesc");
            }

            tChangeFont = mMatch.Find("Name");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Team_MatchedTime");
            }
            tChangeFont = mMatch.Find("Circle/Bg/Label");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Team_Match");
            }
            tChangeFont = mBtnCancelMatch.Find("Label");
            if (tChangeFont != null)
            {
                tChangeFont.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_CancelMatch");
            }
            // These three lookups are not null-checked. The prepare panel must contain the cancel
            // button label, Circle/Bg/Label and Name.
            UILabel tlabel = tCancekJoinBtn.Find("Label").GetComponent<UILabel>();
            tlabel.text = QLanguage.GetLangCustom("Common_CancelPrepare");
            tlabel = mPrepareMatch.Find("Circle/Bg/Label").GetComponent<UILabel>();
            tlabel.text = QLanguage.GetLangCustom("Activity_UI_State_Member_Waitting");
            tlabel = mPrepareMatch.Find("Name").GetComponent<UILabel>();
            tlabel.text = QLanguage.GetLangCustom("Common_StartCombatCountdown");

        }


        /// <summary>
        /// Shows the qualifying tab during the three qualifying statuses and the finals tab for
        /// every other status. The tab handlers are called with null so their "already showing"
        /// early return is bypassed. The phase effect is created only after that call, so the first
        /// tab switch finds it null and leaves it alone. It is created under the tab that is not
        /// selected and starts hidden.
        /// </summary>
        protected override void PostInit()
        {
            Transform tSelectedTab;
            if (mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT ||
                mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1 ||
                mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1_MATCH_END)
            {
                OnClickQualifying(null);
                mInformation.gameObject.SetActive(true);
                mFinals.gameObject.SetActive(false);
                tSelectedTab = mfinalBtn;
            }
            else
            {
                OnClickFinal(null);
                mInformation.gameObject.SetActive(false);
                mFinals.gameObject.SetActive(true);
                tSelectedTab = mQualifying;
            }
            // Parents the effect under the unselected tab. The tab handlers later move it and
            // switch it on only when the user views the tab of the other phase.
            QFxManager.FxInfo tFX_8_AdvancedPVP_fxInfo = QFxManager.Instance.CreateFxWithPool("8_AdvancedPVP_fx", QFxType.Other, tSelectedTab, Vector3.zero, Quaternion.identity, false);
            if (tFX_8_AdvancedPVP_fxInfo != null)
            {
                mFX_8_AdvancedPVP_fx = tFX_8_AdvancedPVP_fxInfo.fxObject;
                mFX_8_AdvancedPVP_fx.SetActive(false);
            }
        }

        /// <summary>
        /// Sets the bottom-area controls for each activity status. A status not listed here leaves
        /// them as they were.
        /// </summary>
        private void SetUIStateByPvpStatue(AdvancedPvpStatue Advancedstste)
        {
            StateLabel.text = "CurrentState=====" + (int)Advancedstste;
            switch (Advancedstste)
            {
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT:
                    {
                        mCountdown.gameObject.SetActive(true);
                        mBtnStartMatch.gameObject.SetActive(false);
                        mBtnCancelMatch.gameObject.SetActive(false);
                        mWaitLabel.gameObject.SetActive(true);
                        mWaitLabel.text = QLanguage.GetLangCustom("Advanced_Pvp_Statue_Wait_All_Combat");
                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1:
                    {
                        mCountdown.gameObject.SetActive(false);
                        mBtnStartMatch.gameObject.SetActive(true);
                        mBtnCancelMatch.gameObject.SetActive(false);
                        mWaitLabel.gameObject.SetActive(true);
                        mWaitLabel.text = QLanguage.GetLangCustom("Advanced_Pvp_Statue_Step1");
                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1_MATCH_END:
                    {
                        // Ending the qualifying match phase withdraws any outstanding match.
                        // OnClickCancekMatch re-enables the Start button, so the lines after it
                        // must run afterwards to hide it again.
                        if (mdata.IsInMatch)
                        {
                            OnClickCancekMatch(null);
                        }
                        mMatchpanel.gameObject.SetActive(false);
                        mCountdown.gameObject.SetActive(false);
                        mBtnStartMatch.gameObject.SetActive(false);
                        mBtnCancelMatch.gameObject.SetActive(false);
                        mWaitLabel.gameObject.SetActive(true);
                        mWaitLabel.text = QLanguage.GetLangCustom("Advanced_Pvp_Statue_Step1_Match_End");
                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_2:
                    {
                        mCountdown.gameObject.SetActive(false);
                        mBtnStartMatch.gameObject.SetActive(false);
                        mBtnCancelMatch.gameObject.SetActive(false);
                        mWaitLabel.gameObject.SetActive(true);
                        mWaitLabel.gameObject.SetActive(true);
                        mWaitLabel.gameObject.SetActive(true);
                        mWaitLabel.text = QLanguage.GetLangCustom("Advanced_Pvp_Wait_Step2");
                        // The stage-2 and stage-3 statuses force the finals tab. OnClickFinal
                        // clears the portraits and requests winners each time it is called.
                        OnClickFinal(null);
                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_2:
                    {
                        mCountdown.gameObject.SetActive(false);
                        mBtnStartMatch.gameObject.SetActive(false);
                        mBtnCancelMatch.gameObject.SetActive(false);
                        OnClickFinal(null);
                        mWaitLabel.gameObject.SetActive(true);
                        mWaitLabel.text = QLanguage.GetLangCustom("Advanced_Pvp_Step2");
                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_3:
                    {
                        mCountdown.gameObject.SetActive(false);
                        mBtnStartMatch.gameObject.SetActive(false);
                        mBtnCancelMatch.gameObject.SetActive(false);
                        OnClickFinal(null);
                        mWaitLabel.gameObject.SetActive(true);
                        mWaitLabel.text = QLanguage.GetLangCustom("Advanced_Pvp_Wait_Step3");
                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_3:
                    {
                        mCountdown.gameObject.SetActive(false);
                        mBtnStartMatch.gameObject.SetActive(false);
                        mBtnCancelMatch.gameObject.SetActive(false);
                        OnClickFinal(null);
                        mWaitLabel.gameObject.SetActive(true);
                        mWaitLabel.text = QLanguage.GetLangCustom("Advanced_Pvp_Step3");
                    }
                    break;
            }
        }

        /// <summary>
        /// Full refresh from mdata, run on info changes, open-info updates and winners-info
        /// updates. It writes the combat flags to the debug labels, score and rank in both panels,
        /// hearts and the mode sprite. It then runs the status layout, the finals layout and the
        /// combat start times, in that order.
        /// </summary>
        private void setInfo()
        {
            mCombat1.text = "mCombat1==" + mdata.mCombat_1;
            mCombat2.text = "mCombat2==" + mdata.mCombat_2;
            mCombat_end_1.text = "mCombat_end_1==" + mdata.mCombat_end_1;
            mCombat_end_2.text = "mCombat_end_2==" + mdata.mCombat_end_2;

            // Calls mdata.CompleteTask(false) only while the data layer reports
            // IsInitCompleteTask.
            if (mdata.IsInitCompleteTask)
            {
                mdata.CompleteTask(false);
            }

            mRankUILabel.text = mdata.mMyRank.ToString();
            mScore.text = mdata.mTotalscore.ToString();

            mFinalsTotalScore.text = mdata.mTotalscore.ToString();
            mFinalsMyRank.text = mdata.mMyRank.ToString();

            // Heart i stays enabled while i >= lost_count. Example: lost_count 1 disables heart 0
            // and keeps hearts 1 and 2. Three or more losses disable all hearts.
            for (int i = 0; i < 3; ++i)
            {
                QCommon.SetBtnEnabled(mLifeRedHeart[i], i >= mdata.mMy_info.lost_count);
            }

            // A nonzero nType takes precedence over the player's mSelectType.
            // RefreshSelectMode_Handler and OnClickStartMatch use the same rule. A value outside
            // the three known modes leaves the current sprite unchanged.
            int select=(int)mdata.nType!=0?(int)mdata.nType:(int)mdata.mSelectType;           
            switch (select)
            {
                case (int)AdvancedPvpType.ADVANCED_PVP_LIGHT_MARSHAL:
                    mSelectType.spriteName = "AdvancedPVP_ui_03";
                    break;
                case (int)AdvancedPvpType.ADVANCED_PVP_DARK_MARSHAL:
                    mSelectType.spriteName = "AdvancedPVP_ui_04";
                    break;
                case (int)AdvancedPvpType.ADVANCED_PVP_PVE:
                    mSelectType.spriteName = "AdvancedPVP_ui_05";
                    break;
                default:
                    break;
            }

            SetUIStateByPvpStatue(mdata.PvpStatus);
            setPromotionInfo();
            setFinalStartTime();
        }

        protected override void RegisterEvent()
        {
            // Each event registered here has a matching removal in UnregisterEvent. Keep the two
            // lists identical when adding handlers.
            QEventCenter.Instance.RegisterEvent(QEventType.ADVANCEDPVP_INFO_CHANGED, UpDateAdvancePvpInfo_handler);
            QEventCenter.Instance.RegisterEvent(QEventType.UPDATE_ADVANCED_PVP_TOTAL_SCORE, UpDateTotalScore_handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GAME_MODE_CHANGE, UpdateGameMode_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_ADWANCED_OPEN_INFO, UpdateAdvancedOpenInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.ADVANCEDPVP_WINNERS_CHANGED, UpdateAdvancedPVPWinners_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.UPDATE_ADVANCED_PVP_WINNERS_INFO, UpdateWinnersInfo_Handle);
            QEventCenter.Instance.RegisterEvent(QEventType.CANCEL_JOIN_COMBAT, CancelJoinAdvancedPVPCombat_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.ADVANCEDPVP_COMPLETETASK, AdvancedPVPShowTaskCompleteEffect_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SHOW_PROMOTION_EFFECT, ShowPromotionEffect_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_ADVANCEDPVP_SHOW_SELECT_MODE, ShowAdvanceShowSelectMode_Handler);   
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_ADVANCED_REFRESH_SELECTE_MODE, RefreshSelectMode_Handler);
            
            QEventCenter.Instance.RegisterEvent(QEventType.UPDATE_ADVANCED_PVP_REFRESH_RANK, UpdateAdvanceRank_handler);

            QEventCenter.Instance.RegisterEvent(QEventType.REFRESH_PRIVATE_COUNT, RefreshPrivateChatCount_Handler);
        }

        protected override void UnregisterEvent()
        {

            QEventCenter.Instance.UnregisterEvent(QEventType.ADVANCEDPVP_INFO_CHANGED, UpDateAdvancePvpInfo_handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.UPDATE_ADVANCED_PVP_TOTAL_SCORE, UpDateTotalScore_handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GAME_MODE_CHANGE, UpdateGameMode_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_ADWANCED_OPEN_INFO, UpdateAdvancedOpenInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.ADVANCEDPVP_WINNERS_CHANGED, UpdateAdvancedPVPWinners_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.UPDATE_ADVANCED_PVP_WINNERS_INFO, UpdateWinnersInfo_Handle);
            QEventCenter.Instance.UnregisterEvent(QEventType.CANCEL_JOIN_COMBAT, CancelJoinAdvancedPVPCombat_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.ADVANCEDPVP_COMPLETETASK, AdvancedPVPShowTaskCompleteEffect_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SHOW_PROMOTION_EFFECT, ShowPromotionEffect_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_ADVANCEDPVP_SHOW_SELECT_MODE, ShowAdvanceShowSelectMode_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_ADVANCED_REFRESH_SELECTE_MODE, RefreshSelectMode_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.UPDATE_ADVANCED_PVP_REFRESH_RANK, UpdateAdvanceRank_handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.REFRESH_PRIVATE_COUNT, RefreshPrivateChatCount_Handler);
        }
        /// <summary>
        /// Rank is shown in both the qualifying and the finals panel, so both labels are updated.
        /// </summary>
        private void UpdateAdvanceRank_handler(object param)
        {
            mRankUILabel.text = mdata.mMyRank.ToString();
            mFinalsMyRank.text = mdata.mMyRank.ToString();
        }
        /// <summary>
        /// Same mode-to-sprite mapping as in setInfo, run alone when only the selected mode
        /// changes.
        /// </summary>
        private void RefreshSelectMode_Handler(object param)
        {

            int select = (int)mdata.nType != 0 ? (int)mdata.nType : (int)mdata.mSelectType;
            switch (select)
            {
                case (int)AdvancedPvpType.ADVANCED_PVP_LIGHT_MARSHAL:
                    mSelectType.spriteName = "AdvancedPVP_ui_03";
                    break;
                case (int)AdvancedPvpType.ADVANCED_PVP_DARK_MARSHAL:
                    mSelectType.spriteName = "AdvancedPVP_ui_04";
                    break;
                case (int)AdvancedPvpType.ADVANCED_PVP_PVE:
                    mSelectType.spriteName = "AdvancedPVP_ui_05";
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Opens the mode-selection screen the same way OnClickStartMatch does when no mode is
        /// chosen, including setting IsCallOpen to false on its controller.
        /// </summary>
        private void ShowAdvanceShowSelectMode_Handler(object param)
        {
            QUIManager.UI_Instance ui=QUIManager.Instance.CreateUI(EUIID.UI_AdvancedPVPSelectMode);
            if (ui != null)
            {
                QAdvancedPVPSelectModeUIController ctl = ui.objRoot.GetComponent<QAdvancedPVPSelectModeUIController>();
                if (ctl != null)
                {
                    ctl.IsCallOpen = false;
                }
            }
        }
        /// <summary>
        /// The param must be a boxed int stage from 1 to 3, or the cast throws. The stage is stored
        /// before the effect starts because both later callbacks read it. If the pooled effect
        /// cannot be created, no timer is scheduled and the bracket is not advanced.
        /// </summary>
        private void ShowPromotionEffect_Handler(object param)
        {
            setFinalStartTime();
            int order = (int)param;
            mShowPromotionPlayer = order;
            QFxManager.FxInfo tUIFxInfo = QFxManager.Instance.CreateFxWithPool("8_AdvancedPVP_up", QFxType.Other, transform, Vector3.zero, Quaternion.identity, false);
            if (tUIFxInfo != null)
            {
                tUIFxInfo.fxObject.transform.localRotation = Quaternion.Euler(0, 180, 0);
                QSoundManager.Instance.PlaySfx((int)SoundID.SOUND_ID_ADVANCEDPVP_UP);
                QCommon.ChangeParticleRenderQueue(tUIFxInfo.fxObject.transform, 3045);
                mPlayEffectBg.gameObject.SetActive(true);
                // The effect object travels as the timer parameter, so DestroyShowPromotionEffect
                // destroys exactly this instance about four seconds later.
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.ADVANCED_PLAY_EFFECT_CUT_DOWN, DestroyShowPromotionEffect, tUIFxInfo.fxObject, 4f, 1);
            }

        }

        /// <summary>
        /// Runs when the promotion effect ends. It hides the backdrop and destroys the effect. It
        /// then shows the bracket as it stood before this stage and launches the flying portrait of
        /// the promoted player toward its slot. Stage 1 shows only the top four and flies finalist
        /// 0 to the slot chosen by GetShowIndex. Stage 2 also shows finalist 0 and flies finalist 1
        /// to slot 5. Stage 3 shows both finalists and flies the winner to slot 6.
        /// </summary>
        private void DestroyShowPromotionEffect(object param)
        {
            GameObject effect = (GameObject)param;
            if (effect == null)
            {
                return;
            }
            mPlayEffectBg.gameObject.SetActive(false);
            GameObject.Destroy(effect);
            switch (mShowPromotionPlayer)
            {
                case 1:  //半决赛第一位玩家
                    setFrontMangHeadInfo(4);
                    if (mdata.mFrontRanks_2 != null && mdata.mFrontRanks_2.Count > 0)
                    {
                        int ShowIndex = GetShowIndex();
                        setPromotionHeadEffectData(mRole[ShowIndex], mdata.mFrontRanks_2[0]);
                    }
                    break;
                case 2:
                    setFrontMangHeadInfo(5);   //半决赛第二位玩家
                    if (mdata.mFrontRanks_2 != null && mdata.mFrontRanks_2.Count > 1)
                    {
                        setPromotionHeadEffectData(mRole[5], mdata.mFrontRanks_2[1]);
                    }
                    break;
                case 3:
                    {
                        setFrontMangHeadInfo(6);
                        if (mdata.mWinner != null)
                        {
                            setPromotionHeadEffectData(mRole[6], mdata.mWinner);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Clones the hidden role template under the finals panel and fills it with the player's
        /// portrait only. It then starts a scale tween from 6 to 1 and a position tween to the
        /// destination slot. The clone and the slots are direct children of the finals panel, so
        /// the slot's localPosition is a valid target.
        /// </summary>
        private void setPromotionHeadEffectData(Transform parent, AdvancedPvpDto dto)
        {
            QSoundManager.Instance.PlaySfx((int)SoundID.SOUND_ID_ADVANCEDPVP_UPUI);
            GameObject role = GameObject.Instantiate(mRoleTemplate.gameObject) as GameObject;
            mNewRole=role.transform;
            Transform FinalsPanel = mFinals;
            role.SetActive(true);
            role.transform.parent = FinalsPanel;
            UnityExtension.LocalNormalize(role.transform);
            role.name = "NewRole";
            setHeadInfo(role.transform, dto, true);
            TweenScale tTweenScale = role.GetComponent<TweenScale>();
            if (tTweenScale != null)
            {
                tTweenScale.from = new Vector3(6.0f, 6.0f, 6.0f);
                tTweenScale.to = Vector3.one;
                tTweenScale.ResetToBeginning();
            }
            TweenPosition tTweenPosition = role.GetComponent<TweenPosition>();
            if (tTweenPosition != null)
            {
                // The tween starts at local (1, 1, 1), near the panel's origin, and ends on the
                // slot. Finishing calls TweenPositionPlayFinished.
                tTweenPosition.from = Vector3.one;
                tTweenPosition.to = parent.localPosition;
                tTweenPosition.ResetToBeginning();
                EventDelegate.Add(tTweenPosition.onFinished, TweenPositionPlayFinished);
            }
        }
        /// <summary>
        /// Runs after the flying portrait arrives. It fills the bracket one stage further than
        /// DestroyShowPromotionEffect did and plays a short effect 30 units above the slot for that
        /// stage. It then removes the clone so that only the real slot portrait remains. Any other
        /// stage value places the effect on slot 4.
        /// </summary>
        private void TweenPositionPlayFinished()
        {
            Transform trans;
            switch (mShowPromotionPlayer)
            {
                case 1:  //半决赛第一位玩家
                    setFrontMangHeadInfo(5);
                    trans = mRole[4];
                    break;
                case 2:
                    setFrontMangHeadInfo(6);   //半决赛第二位玩家
                    trans = mRole[5];
                    break;
                case 3:
                    {
                        setFrontMangHeadInfo(7);
                        trans = mRole[6];
                    }
                    break;
                default:
                    trans = mRole[4];
                    break;
            }
            QFxManager.FxInfo tUIFxInfo = QFxManager.Instance.CreateFxWithPool("8_AdvancedPVP_02", QFxType.Other, trans, Vector3.zero, Quaternion.identity, false);
            if (tUIFxInfo != null&&tUIFxInfo.fxObject!=null)
            {
                GameObject tEffectObject = tUIFxInfo.fxObject;
                tUIFxInfo.fxObject.transform.localPosition = new Vector3(0, 30.0f, 0);
                // The effect object is destroyed through DestroyGameObject about two seconds
                // later.
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DestroyGameObject, tEffectObject, 2f, 1);
            }
            if (mNewRole != null)
            {
                GameObject.Destroy(mNewRole.gameObject);                
            }
        }
        private void CancelJoinAdvancedPVPCombat_Handler(object param)
        {
        }
        /// <summary>
        /// Withdraws the finals reservation, clears the shared IsPrepare flag and hides the prepare
        /// panel. UpdateGameMode_Handler also calls it with null.
        /// </summary>
        private void OnClickCancelPrepareBtn(GameObject obj)
        {
            mdata.RequestJoinAdvancedPvpCombat(false);
            mdata.IsPrepare = false;
            mPrepareMatch.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reserves the player's finals combat and shows a countdown to its start. A team member
        /// gets a tip and nothing else happens. In stage 2, top-four positions 0 and 3 fight combat
        /// 1 and positions 1 and 2 fight combat 2. In stage 3, any finalist fights combat 3. A
        /// player outside the relevant list, or any other status, leaves tInitCfg null and returns
        /// without a request.
        /// </summary>
        private void OnClickPrepare(GameObject obj)
        {
            if (QTeamData.Instance.IsInTeam())
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Has_Joined_Team"), (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                return;
            }
            //更新CutDown为正确的时间
            MiscCfg tInitCfg = null;
            int order = 0;
            int PlayerId = QYPlayerInfoData.Instance.PlayerId;
            if (mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_2 || mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_2)
            {
                order = PlayerIsFirstFour(PlayerId);
                if (order == -1)
                {
                    return;
                }
                else
                {
                    switch (order)
                    {
                        case 0:
                        case 3:
                            tInitCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscCfgType.Advanced_Pvp_Combat_1);
                            break;
                        default:
                            tInitCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscCfgType.Advanced_Pvp_Combat_2);
                            break;
                    }
                }
            }
            if (mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_3 || mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_3)
            {
                order = PlayerIsFirstTwo(PlayerId);
                if (order == -1)
                {
                    return;
                }
                tInitCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscCfgType.Advanced_Pvp_Combat_3);
            }
            if (tInitCfg == null)
            {
                return;
            }
            int tStart = int.Parse(tInitCfg.Para1);  ///开始时间为小时*100+分钟  例如930
            // Example: Para1 "2130" gives 21 * 3600 + 30 * 60 = 77400 seconds. At 76000 the
            // countdown gets 1400. Once the start has passed it is floored at 0.
            int tFromOpenTime = (tStart / 100) * 3600 + (tStart % 100) * 60;
            int currTime = QYGlobalData.Instance.GetCurrSeconds();
            int regVal = 0;
            if (tFromOpenTime >= currTime)
            {
                regVal = (tFromOpenTime - currTime);
            }
            QCountDownLabelController countDown = mPrepareTime.GetComponent<QCountDownLabelController>();
            if (countDown != null)
            {
                countDown.SetCountDownTimeAux(regVal, QCountDownLabelController.ShowTimeType.WithoutHours, false);
            }
            mPrepareMatch.gameObject.SetActive(true);
            mdata.RequestJoinAdvancedPvpCombat(true);
            mdata.IsPrepare = true;
        }
        private void OnClickJoin(GameObject obj)
        {
            if (QTeamData.Instance.IsInTeam())
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Has_Joined_Team"), (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                return;
            }
            // Sends the same join request as OnClickPrepare, but without the prepare panel,
            // countdown or IsPrepare flag.
            mdata.RequestJoinAdvancedPvpCombat(true);
        }

        /// <summary>
        /// Requests spectating of a finals combat chosen by the trailing number of the clicked
        /// button's name. Combat 1 watches top-four entry 0, combat 2 watches entry 1 and the final
        /// watches finalist 0. The final is gated on mCombat_1 and mCombat_end_1, the same flags
        /// setPromotionInfo reads for stage 3. A combat not yet started or already ended only shows
        /// a tip.
        /// </summary>
        private void OnClickWatch(GameObject obj)
        {
            int WatchBattleNum = QCommon.GetIntFromStringEnding(obj.name);
            switch (WatchBattleNum)
            {
                case 0:
                    {
                        if (mdata.mCombat_1 && !mdata.mCombat_end_1)
                        {
                            if (mdata.mFrontRanks_4.Count > 0)
                            {
                                QMapData.Instance.RequestWatchCombat(mdata.mFrontRanks_4[0].id, WatchCombatType.WATCH_ADVANCED_COMBAT);
                                mdata.mIsAdvancedPVPEnterWatch = true;
                            }
                        }
                        else if (!mdata.mCombat_1)
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Battle_No_Start"), (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                        }
                        else
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("already_end"), (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                        }
                    }
                    break;
                case 1:
                    {
                        if (mdata.mCombat_2 && !mdata.mCombat_end_2)
                        {
                            if (mdata.mFrontRanks_4.Count >= 2)
                            {
                                QMapData.Instance.RequestWatchCombat(mdata.mFrontRanks_4[1].id, WatchCombatType.WATCH_ADVANCED_COMBAT);
                                mdata.mIsAdvancedPVPEnterWatch = true;
                            }
                        }
                        else if (!mdata.mCombat_2)
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Battle_No_Start"), (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                        }
                        else
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("already_end"), (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                        }
                    }
                    break;
                case 2:
                    {
                        if (mdata.mCombat_1 && !mdata.mCombat_end_1)
                        {
                            if (mdata.mFrontRanks_2.Count > 0)
                            {
                                QMapData.Instance.RequestWatchCombat(mdata.mFrontRanks_2[0].id, WatchCombatType.WATCH_ADVANCED_COMBAT);
                                mdata.mIsAdvancedPVPEnterWatch = true;
                            }
                        }
                        else if (!mdata.mCombat_1)
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Battle_No_Start"), (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                        }
                        else
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("already_end"), (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                        }
                        break;
                    }
                default:
                    break;
            }

        }
        /// <summary>
        /// Requests winners again and shows the finals panel. setInfo already runs
        /// setPromotionInfo, so the extra call repeats that layout with the same data.
        /// </summary>
        private void UpdateWinnersInfo_Handle(object param)
        {
            mdata.RequestGetAdvancedPvpWinners();
            mFinals.gameObject.SetActive(true);
            setInfo();
            setPromotionInfo();
        }
        private void UpdateAdvancedOpenInfo_Handler(object param)
        {
            setInfo();
            setPromotionInfo();
        }
        /// <summary>
        /// Fills the bracket portraits up to a stage. The top four are always filled. With Num 5
        /// finalist 0 is also placed in the slot from GetShowIndex. With 6 both finalists go to
        /// slots 4 and 5. With 7 the winner is also placed in the last slot. Values 1 to 4, or any
        /// value not listed, fill only the top four. It ends by refreshing the finals layout.
        /// </summary>
        private void setFrontMangHeadInfo(int Num)
        {
            for (int i = 0; i < mdata.mFrontRanks_4.Count && i < mRole.Count; ++i)
            {
                if (i < mdata.mFrontRanks_4.Count)
                {
                    setHeadInfo(mRole[i], mdata.mFrontRanks_4[i]);
                }
            }
            switch (Num)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    break;
                case 5:
                    if (mdata.mFrontRanks_2.Count > 0)
                    {
                        int ShowIndex = GetShowIndex();
                        setHeadInfo(mRole[ShowIndex], mdata.mFrontRanks_2[0]);
                    }
                    break;
                case 6:
                    for (int i = 0; i < mdata.mFrontRanks_2.Count; ++i)
                    {
                        if (i + 4 < mRole.Count)
                        {
                            setHeadInfo(mRole[i + 4], mdata.mFrontRanks_2[i]);
                        }
                    }
                    break;
                case 7:
                    for (int i = 0; i < mdata.mFrontRanks_2.Count; ++i)
                    {
                        if (i + 4 < mRole.Count)
                        {
                            setHeadInfo(mRole[i + 4], mdata.mFrontRanks_2[i]);
                        }
                    }
                    if (mdata.mWinner != null)
                    {
                        setHeadInfo(mRole[mRole.Count - 1], mdata.mWinner);
                    }
                    break;
            }
            setPromotionInfo();
        }
        /// <summary>
        /// Picks the finalist slot (4 or 5) for finalist 0 by bracket half. Top-four positions 0
        /// and 3 meet in combat 1 and feed slot 4, and positions 1 and 2 feed slot 5. Example: top
        /// four ids [11, 22, 33, 44] with finalist 33 gives 5. With fewer than four entries only
        /// position 0 maps to 4. Empty lists give 4.
        /// </summary>
        private int GetShowIndex()
        {
            if (mdata.mFrontRanks_2.Count <= 0 || mdata.mFrontRanks_4.Count <= 0)
            {
                return 4;
            }
            int pid = mdata.mFrontRanks_2[0].id;  //找到半决赛的第一位的玩家ID
            int ShowIndex = 4;
            if (mdata.mFrontRanks_4.Count >= 4)
            {
                if (mdata.mFrontRanks_4[0].id == pid || mdata.mFrontRanks_4[3].id == pid)
                {
                    ShowIndex = 4;
                }
                else
                {
                    ShowIndex = 5;
                }
            }
            else
            {
                ShowIndex = (mdata.mFrontRanks_4[0].id == pid) ? 4 : 5;
            }

            return ShowIndex;
        }
        /// <summary>
        /// A winners change redraws the whole bracket. mRole.Count is 7 when all slots exist, which
        /// selects the full-bracket case including the winner.
        /// </summary>
        private void UpdateAdvancedPVPWinners_Handler(object param)
        {
            setFinalStartTime();
            setFrontMangHeadInfo(mRole.Count);
        }
        /// <summary>
        /// Writes each combat's configured start into its time label. A start time already passed
        /// shows the ended text instead. Example: Para1 "2105" becomes "21:05", because minutes are
        /// padded to two digits. Any passed combat also writes the ended text into the first label.
        /// </summary>
        private void setFinalStartTime()
        {
            for (int order = 0; order < MAX_WatchOrJoin_BTN_NUM; ++order)
            {
                MiscCfg tInitCfg = null;
                if (order == 0)
                {
                    tInitCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscCfgType.Advanced_Pvp_Combat_1);
                }
                else if (order == 1)
                {
                    tInitCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscCfgType.Advanced_Pvp_Combat_2);
                }
                else
                {
                    tInitCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscCfgType.Advanced_Pvp_Combat_3);
                }
                int tStart = int.Parse(tInitCfg.Para1);  ///开始时间为小时*100+分钟  例如930
                int tFromOpenTime = (tStart / 100) * 3600 + (tStart % 100) * 60;///活动开始时间的距离当日0点所经过的秒数
                int currTime = QYGlobalData.Instance.GetCurrSeconds();
                if (tFromOpenTime < currTime)
                {
                    string Ovdesc = QLanguage.GetLangCustom("already_end");
                    mTimeDescribe[0].text = Ovdesc;
                    mTimeDescribe[order].text = Ovdesc;
                }
                else
                {
                    mTimeDescribe[order].text = (tStart / 100) + ":" + (tStart % 100).ToString("00");
                }
            }
        }


        /// <summary>
        /// Returns true while a combat's result is still unknown. For combat 1 that means no
        /// finalist yet, for combat 2 fewer than two finalists, and for combat 3 no winner. Callers
        /// use true to show a disabled watch button in place of the time label. Any other number
        /// returns false.
        /// </summary>
        private bool IsShowWatchBtn(int WatchBattleNum)
        {
            switch (WatchBattleNum)
            {
                case 1:
                    {
                        if (mdata.mFrontRanks_2 != null)
                        {
                            if (mdata.mFrontRanks_2.Count <= 0)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                case 2:
                    {
                        if (mdata.mFrontRanks_2 != null)
                        {
                            if (mdata.mFrontRanks_2.Count <= 1)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                case 3:
                    {
                        return (mdata.mWinner == null);
                    }
                default:
                    break;
            }
            return false;
        }
        /// <summary>
        /// Lays out the finals slots, the join and prepare buttons and the prepare countdown for
        /// the current status. It first rewrites the start times, then ends by refreshing the
        /// bracket lines. During qualifying everything shows plain times. Stage 2 leaves slot 2 as
        /// a time label and delegates slots 0 and 1 to setPvpTwoState. Stage 3 leaves slots 0 and 1
        /// as times and lays out slot 2 by the player's role.
        /// </summary>
        private void setPromotionInfo()
        {
            int PlayerId = QYPlayerInfoData.Instance.PlayerId;

            setFinalStartTime();

            switch (mdata.PvpStatus)
            {
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT:
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1:
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1_MATCH_END:
                    {
                        for (int i = 0; i < MAX_WatchOrJoin_BTN_NUM; ++i)
                        {
                            mWatchBtn[i].gameObject.SetActive(false);
                            mTimeDescribe[i].gameObject.SetActive(true);
                        }
                        mFinalsJoinbattle.gameObject.SetActive(false);
                        mFinalsPrepareBtn.gameObject.SetActive(false);
                        mCutDownDescribe.gameObject.SetActive(false);
                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_2:
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_2:
                    {
                        mWatchBtn[2].gameObject.SetActive(false);
                        mTimeDescribe[2].gameObject.SetActive(true);

                        setPvpTwoState();
                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_3:
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_3:
                    {
                        mWatchBtn[0].gameObject.SetActive(false);
                        mTimeDescribe[0].gameObject.SetActive(true);
                        mWatchBtn[1].gameObject.SetActive(false);
                        mTimeDescribe[1].gameObject.SetActive(true);
                        int order = PlayerIsFirstTwo(PlayerId);
                        // A spectator sees the final's watch button four seconds after layout
                        // while the combat runs. Before that, a pending result shows a disabled
                        // button and an ended combat shows only the time label.
                        if (order == -1)///直接半决赛的名单中不包含该玩家
                        {
                            if (mdata.mCombat_1 && !mdata.mCombat_end_1)
                            {
                                // The watch button is shown after a four-second delay with param
                                // 3. DelayTimeShowWatchBtn checks again that the combat is still
                                // running before showing it.
                                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DelayTimeShowWatchBtn, 3, 4f, 1);
                                mTimeDescribe[2].gameObject.SetActive(false);
                            }
                            else if (IsShowWatchBtn(3))
                            {
                                mWatchBtn[2].gameObject.SetActive(true);
                                QCommon.SetBtnEnabled(mWatchBtn[2], false);
                                mTimeDescribe[2].gameObject.SetActive(false);
                            }
                            else
                            {
                                mWatchBtn[2].gameObject.SetActive(false);
                                mTimeDescribe[2].gameObject.SetActive(true);
                            }
                            mCutDownDescribe.gameObject.SetActive(false);
                            mFinalsJoinbattle.gameObject.SetActive(false);
                            mFinalsPrepareBtn.gameObject.SetActive(false);
                        }
                        else if (mdata.mCombat_1 && !mdata.mCombat_end_1)
                        {
                            mWatchBtn[2].gameObject.SetActive(false);
                            mTimeDescribe[2].gameObject.SetActive(true);
                            mTimeDescribe[2].text = QLanguage.GetLangCustom("Self_Match");
                            mCutDownDescribe.gameObject.SetActive(false);
                            mFinalsJoinbattle.gameObject.SetActive(true);
                            mFinalsPrepareBtn.gameObject.SetActive(false);
                        }
                        else if (!mdata.mCombat_1)
                        {
                            mWatchBtn[2].gameObject.SetActive(false);
                            mTimeDescribe[2].gameObject.SetActive(true);
                            mTimeDescribe[2].text = QLanguage.GetLangCustom("Self_Match");
                            mFinalsJoinbattle.gameObject.SetActive(false);
                            mFinalsPrepareBtn.gameObject.SetActive(true);
                            mCutDownDescribe.gameObject.SetActive(true);
                        }
                        else
                        {
                            mWatchBtn[2].gameObject.SetActive(false);
                            mTimeDescribe[2].gameObject.SetActive(true);
                            mFinalsJoinbattle.gameObject.SetActive(false);
                            mFinalsPrepareBtn.gameObject.SetActive(false);
                            mCutDownDescribe.gameObject.SetActive(false);
                        }
                        // The combat-3 countdown is set for every stage-3 layout, even when the
                        // countdown node is hidden.
                        setPrepareCutDownDescribe(3);
                    }
                    break;
            }
            setsetPromotionLine();
        }

        /// <summary>
        /// Turns connector lines yellow for advanced players. A top-four line j lights when its id
        /// is among the finalists. A finalist line i + 4 lights when its id is the winner. This
        /// method only sets yellow; InitUI and OnClickFinal reset lines to grey. The top-four loop
        /// indexes mRoleSpriteLine[j] without a bound check.
        /// </summary>
        private void setsetPromotionLine()
        {
            if (mdata.mFrontRanks_2 != null && mdata.mFrontRanks_4 != null && mdata.mFrontRanks_2.Count > 0 && mdata.mFrontRanks_4.Count > 0)
            {
                for (int i = 0; i < mdata.mFrontRanks_2.Count; ++i)
                {
                    int pid = mdata.mFrontRanks_2[i].id;
                    for (int j = 0; j < mdata.mFrontRanks_4.Count; ++j)
                    {
                        if (mdata.mFrontRanks_4[j].id == pid)
                        {
                            mRoleSpriteLine[j].Find("yellow").gameObject.SetActive(true);
                            mRoleSpriteLine[j].Find("grey").gameObject.SetActive(false);
                        }
                    }
                }
            }
            if (mdata.mWinner != null && mdata.mFrontRanks_2 != null)
            {
                int pid = mdata.mWinner.id;
                for (int i = 0; i < mdata.mFrontRanks_2.Count; ++i)
                {
                    if (mdata.mFrontRanks_2[i].id == pid && i + 4 < mRoleSpriteLine.Count)
                    {
                        mRoleSpriteLine[i + 4].Find("yellow").gameObject.SetActive(true);
                        mRoleSpriteLine[i + 4].Find("grey").gameObject.SetActive(false);
                    }
                }
            }
        }
        /// <summary>
        /// Timer callback with the combat number 1, 2 or 3. It checks the combat flags again at
        /// fire time, because the combat may have ended during the delay. Combat 3 uses the
        /// combat-1 flags, as the stage-3 layout does.
        /// </summary>
        private void DelayTimeShowWatchBtn(object param)
        {
            int watchType = (int)param;
            switch (watchType)
            {
                case 1:
                    {
                        if (mdata.mCombat_1 && !mdata.mCombat_end_1 && mWatchBtn[0] != null)
                        {
                            mWatchBtn[0].gameObject.SetActive(true);
                            QCommon.SetBtnEnabled(mWatchBtn[0], true);
                        }
                    }
                    break;
                case 2:
                    {
                        if (mdata.mCombat_2 && !mdata.mCombat_end_2 && mWatchBtn[1] != null)
                        {
                            mWatchBtn[1].gameObject.SetActive(true);
                            QCommon.SetBtnEnabled(mWatchBtn[1], true);
                        }
                    }
                    break;
                case 3:
                    {
                        if (mdata.mCombat_1 && !mdata.mCombat_end_1 && mWatchBtn[2] != null)
                        {
                            mWatchBtn[2].gameObject.SetActive(true);
                            QCommon.SetBtnEnabled(mWatchBtn[2], true);
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Stage-2 layout for finals slots 0 and 1. A player outside the top four gets spectator
        /// handling for both combats. Top-four positions 0 and 3 get their own controls on combat 1
        /// and spectator handling on combat 2. Positions 1 and 2 get the reverse. Spectator
        /// handling shows the watch button four seconds later while the combat runs, a disabled
        /// button while its result is pending, and the time label otherwise.
        /// </summary>
        private void setPvpTwoState()
        {
            int PlayerId = QYPlayerInfoData.Instance.PlayerId;
            int order = PlayerIsFirstFour(PlayerId);
            if (order == -1)///直接半决赛的名单中不包含该玩家
            {
                if (mdata.mCombat_1 && !mdata.mCombat_end_1)
                {
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DelayTimeShowWatchBtn, 1, 4f, 1);
                    mTimeDescribe[0].gameObject.SetActive(false);
                }
                else if (IsShowWatchBtn(1))
                {
                    mWatchBtn[0].gameObject.SetActive(true);
                    QCommon.SetBtnEnabled(mWatchBtn[0], false);
                    mTimeDescribe[0].gameObject.SetActive(false);
                }
                else
                {
                    mWatchBtn[0].gameObject.SetActive(false);
                    mTimeDescribe[0].gameObject.SetActive(true);
                }


                if (mdata.mCombat_2 && !mdata.mCombat_end_2)
                {
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DelayTimeShowWatchBtn, 2, 4f, 1);
                    mTimeDescribe[1].gameObject.SetActive(false);
                }
                else if (IsShowWatchBtn(2))
                {
                    mWatchBtn[1].gameObject.SetActive(true);
                    QCommon.SetBtnEnabled(mWatchBtn[1], false);
                    mTimeDescribe[1].gameObject.SetActive(false);
                }
                else
                {
                    mWatchBtn[1].gameObject.SetActive(false);
                    mTimeDescribe[1].gameObject.SetActive(true);
                }
                mFinalsJoinbattle.gameObject.SetActive(false);
                mFinalsPrepareBtn.gameObject.SetActive(false);
                mCutDownDescribe.gameObject.SetActive(false);
            }
            else if (order == 0 || order == 3)
            {
                if (mdata.mCombat_2 && !mdata.mCombat_end_2)
                {
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DelayTimeShowWatchBtn, 2, 4f, 1);
                    mTimeDescribe[1].gameObject.SetActive(false);
                }
                else if (IsShowWatchBtn(2))
                {
                    mWatchBtn[1].gameObject.SetActive(true);
                    QCommon.SetBtnEnabled(mWatchBtn[1], false);
                    mTimeDescribe[1].gameObject.SetActive(false);
                }
                else
                {
                    mWatchBtn[1].gameObject.SetActive(false);
                    mTimeDescribe[1].gameObject.SetActive(true);
                }
                if (mdata.mCombat_1 && !mdata.mCombat_end_1)
                {
                    mWatchBtn[0].gameObject.SetActive(false);
                    mTimeDescribe[0].gameObject.SetActive(true);
                    mTimeDescribe[0].text = QLanguage.GetLangCustom("Self_Match");
                    mCutDownDescribe.gameObject.SetActive(false);
                    mFinalsJoinbattle.gameObject.SetActive(true);
                    mFinalsPrepareBtn.gameObject.SetActive(false);
                }
                else if (!mdata.mCombat_1)
                {
                    mWatchBtn[0].gameObject.SetActive(false);
                    mTimeDescribe[0].gameObject.SetActive(true);
                    mTimeDescribe[0].text = QLanguage.GetLangCustom("Self_Match");
                    mFinalsJoinbattle.gameObject.SetActive(false);
                    mFinalsPrepareBtn.gameObject.SetActive(true);
                    mCutDownDescribe.gameObject.SetActive(true);
                }
                else
                {
                    mWatchBtn[0].gameObject.SetActive(false);
                    mTimeDescribe[0].gameObject.SetActive(true);
                    mFinalsJoinbattle.gameObject.SetActive(false);
                    mFinalsPrepareBtn.gameObject.SetActive(false);
                    mCutDownDescribe.gameObject.SetActive(false);
                }
                setPrepareCutDownDescribe(1);
            }
            else
            {
                if (mdata.mCombat_1 && !mdata.mCombat_end_1)
                {
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DelayTimeShowWatchBtn, 1, 4f, 1);
                    mTimeDescribe[0].gameObject.SetActive(false);
                }
                else if (IsShowWatchBtn(1))
                {
                    mWatchBtn[0].gameObject.SetActive(true);
                    QCommon.SetBtnEnabled(mWatchBtn[0], false);
                    mTimeDescribe[0].gameObject.SetActive(false);
                }
                else
                {
                    mWatchBtn[0].gameObject.SetActive(false);
                    mTimeDescribe[0].gameObject.SetActive(true);
                }
                if (mdata.mCombat_2 && !mdata.mCombat_end_2)
                {
                    mWatchBtn[1].gameObject.SetActive(false);
                    mTimeDescribe[1].gameObject.SetActive(true);
                    mTimeDescribe[1].text = QLanguage.GetLangCustom("Self_Match");
                    mCutDownDescribe.gameObject.SetActive(false);
                    mFinalsJoinbattle.gameObject.SetActive(true);
                    mFinalsPrepareBtn.gameObject.SetActive(false);
                }
                else if (!mdata.mCombat_2)
                {
                    mWatchBtn[1].gameObject.SetActive(false);
                    mTimeDescribe[1].gameObject.SetActive(true);
                    mTimeDescribe[1].text = QLanguage.GetLangCustom("Self_Match");
                    mFinalsJoinbattle.gameObject.SetActive(false);
                    mFinalsPrepareBtn.gameObject.SetActive(true);
                    mCutDownDescribe.gameObject.SetActive(true);
                }
                else
                {
                    mWatchBtn[1].gameObject.SetActive(false);
                    mTimeDescribe[1].gameObject.SetActive(true);
                    mFinalsJoinbattle.gameObject.SetActive(false);
                    mFinalsPrepareBtn.gameObject.SetActive(false);
                    mCutDownDescribe.gameObject.SetActive(false);
                }
                setPrepareCutDownDescribe(2);
            }

        }

        /// <summary>
        /// Fills the prepare countdown for combat 1, 2 or 3 by putting the number into the "%1" of
        /// the Battle_Cut_Down text. Any number other than 1 or 2 uses the combat-3 config. The
        /// seconds passed on are the start minus the current time, without clamping. After the
        /// start they are negative, unlike OnClickPrepare, which floors at 0.
        /// </summary>
        private void setPrepareCutDownDescribe(int CombatNumber)
        {
            MiscCfg tInitCfg = null;
            switch (CombatNumber)
            {
                case 1:
                    tInitCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscCfgType.Advanced_Pvp_Combat_1);
                    break;
                case 2:
                    tInitCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscCfgType.Advanced_Pvp_Combat_2);
                    break;
                default:
                    tInitCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscCfgType.Advanced_Pvp_Combat_3);
                    break;
            }
            string desc = QLanguage.GetLangCustom("Battle_Cut_Down");
            desc = desc.Replace("%1", CombatNumber.ToString());
            UILabel lable = mCutDownDescribe.Find("FontDescribe").GetComponent<UILabel>();
            lable.text = desc;
            QCountDownLabelController countDown = mCutDownDescribe.Find("CutDowntime").GetComponent<QCountDownLabelController>();
            int tStart = int.Parse(tInitCfg.Para1);  ///开始时间为小时*100+分钟  例如930
            tStart = (tStart / 100) * 3600 + (tStart % 100) * 60;///活动开始时间的距离当日0点所经过的秒数
            int currTime = QYGlobalData.Instance.GetCurrSeconds();
            int regVal = 0;
            regVal = tStart - currTime;
            countDown.SetCountDownTimeAux(regVal, QCountDownLabelController.ShowTimeType.Normal, false);
        }

        /// <summary>
        /// Returns the player's bracket position in the top four, which decides the combat pairing,
        /// or -1 when the list is null or does not contain the player.
        /// </summary>
        private int PlayerIsFirstFour(int PlayerId)
        {
            if (mdata.mFrontRanks_4 == null)
            {
                return -1;
            }
            for (int i = 0; i < mdata.mFrontRanks_4.Count; ++i)
            {
                if (PlayerId == mdata.mFrontRanks_4[i].id)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Same as PlayerIsFirstFour, but for the finalist list.
        /// </summary>
        private int PlayerIsFirstTwo(int PlayerId)
        {
            if (mdata.mFrontRanks_2 == null)
            {
                return -1;
            }
            for (int i = 0; i < mdata.mFrontRanks_2.Count; ++i)
            {
                if (PlayerId == mdata.mFrontRanks_2[i].id)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Blanks a bracket slot. OnClickFinal uses it on every slot so that stale portraits stay
        /// hidden until the winners data refills them.
        /// </summary>
        private void HideHeadInfo(Transform Role)
        {
            UISprite tPortraitIcon = Role.Find("Sprite_PortraitIcon").GetComponent<UISprite>();
            tPortraitIcon.gameObject.SetActive(false);
            UILabel tLv = Role.Find("Label_LV").GetComponent<UILabel>();
            tLv.gameObject.SetActive(false);
            UILabel tGuildName = Role.Find("Label").GetComponent<UILabel>();
            tGuildName.gameObject.SetActive(false);
        }
        /// <summary>
        /// Shows a player's portrait, built from the profession config and worn clothes, along with
        /// the name and the bracketed guild name. The name label moves to y = -39 when a guild line
        /// is present and to -25 when it is absent. The flying clone passes IsHideNameAndLevel to
        /// show only the portrait. A missing profession config leaves the icon sprite unchanged.
        /// </summary>
        private void setHeadInfo(Transform Role, AdvancedPvpDto dto, bool IsHideNameAndLevel = false)
        {
            UISprite tPortraitIcon = Role.Find("Sprite_PortraitIcon").GetComponent<UISprite>();
            tPortraitIcon.gameObject.SetActive(true);
            ProfessionCfg tProfessionCfg = CfgManager.GetConfigById<ProfessionCfg>(dto.profession);
            if (tProfessionCfg != null)
            {
                tPortraitIcon.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");
                tPortraitIcon.spriteName = tProfessionCfg.GetIconByEquip(dto.clothes).ToString();
            }
            UILabel tLv = Role.Find("Label_LV").GetComponent<UILabel>();
            tLv.text = dto.name;
            Vector3 PLv = tLv.transform.localPosition;
            UILabel tGuildName = Role.Find("Label").GetComponent<UILabel>();
            if (!string.IsNullOrEmpty(dto.guild_name))
            {
                tGuildName.text = QLanguage.GetLangCustom("Square_Brackets_Left") + dto.guild_name + QLanguage.GetLangCustom("Square_Brackets_Right");
                PLv.y = -39f;
            }
            else
            {
                PLv.y = -25f;
                tGuildName.text = string.Empty;
            }
            tLv.transform.localPosition = PLv;
            if (IsHideNameAndLevel)
            {
                tGuildName.gameObject.SetActive(false);
                tLv.gameObject.SetActive(false);
            }
            else
            {
                tGuildName.gameObject.SetActive(true);
                tLv.gameObject.SetActive(true);
            }


        }

        /// <summary>
        /// Renders one task row from the next config node for the player's progress. Progress is
        /// total battles (wins + losses), wins, or longest win streak. A completed node shows
        /// progress against TaskPara in the complete colour. When IsPhaseComplete is set, it shows
        /// progress over itself and the score obtained so far. Otherwise it uses the not-complete
        /// colour and hides the mark. Example: 3 wins, 2 losses, TaskPara 10, TaskScore 50 gives
        /// NoCompleteTaskColor + "5/10" and NoCompleteTaskColor + "50", each closed with "[-]". A
        /// null config leaves the row untouched.
        /// </summary>
        private void setTaskProgress(int type, bool IsPhaseComplete)
        {
            switch (type)
            {
                case (int)TaskType.Total_BattleNum:
                    {
                        string desc = QLanguage.GetLangCustom("Part_In_Total_Count");
                        string score;
                        AdvancePvpTaskCfg cfg = mdata.getNextNodeCfg((int)TaskType.Total_BattleNum, mdata.mMy_info.win_count + mdata.mMy_info.lost_count);
                        if (cfg != null)
                        {
                            if (mdata.IsShowCompleteTaskMarks(cfg.TaskType, mdata.mMy_info.win_count + mdata.mMy_info.lost_count))
                            {
                                desc = desc.Replace("%1", CompleteTaskColor + (mdata.mMy_info.win_count + mdata.mMy_info.lost_count) + "/" + cfg.TaskPara);
                                score = CompleteTaskColor + cfg.TaskScore;
                            }
                            else
                            {
                                if (IsPhaseComplete)
                                {
                                    int tScore = mdata.CurrentProgressObtainScore((int)TaskType.Total_BattleNum, mdata.mMy_info.win_count + mdata.mMy_info.lost_count);
                                    desc = desc.Replace("%1", CompleteTaskColor + (mdata.mMy_info.win_count + mdata.mMy_info.lost_count) + "/" + (mdata.mMy_info.win_count + mdata.mMy_info.lost_count));
                                    score = CompleteTaskColor + tScore;
                                }
                                else
                                {
                                    desc = desc.Replace("%1", NoCompleteTaskColor + (mdata.mMy_info.win_count + mdata.mMy_info.lost_count) + "/" + cfg.TaskPara);
                                    score = NoCompleteTaskColor + cfg.TaskScore;
                                }
                                mTaskCompleteMark[0].gameObject.SetActive(false);
                            }
                            desc = desc + "[-]";
                            score = score + "[-]";
                            mRuleDesc1.text = desc;
                            mRuleDesc1.transform.Find("Desc_Score").GetComponent<UILabel>().text = score;
                        }
                    }
                    break;
                case (int)TaskType.Win_BattleNum:
                    {

                        string desc = QLanguage.GetLangCustom("Win_Total_Count");
                        string score;
                        AdvancePvpTaskCfg cfg = mdata.getNextNodeCfg((int)TaskType.Win_BattleNum, mdata.mMy_info.win_count);
                        if (cfg != null)
                        {
                            if (mdata.IsShowCompleteTaskMarks(cfg.TaskType, mdata.mMy_info.win_count))
                            {
                                desc = desc.Replace("%1", CompleteTaskColor + mdata.mMy_info.win_count + "/" + cfg.TaskPara);
                                score = CompleteTaskColor + cfg.TaskScore;
                            }
                            else
                            {
                                if (IsPhaseComplete)
                                {
                                    int tScore = mdata.CurrentProgressObtainScore((int)TaskType.Win_BattleNum, mdata.mMy_info.win_count);
                                    desc = desc.Replace("%1", CompleteTaskColor + mdata.mMy_info.win_count + "/" + mdata.mMy_info.win_count);
                                    score = CompleteTaskColor + tScore;
                                }
                                else
                                {
                                    desc = desc.Replace("%1", NoCompleteTaskColor + mdata.mMy_info.win_count + "/" + cfg.TaskPara);
                                    score = NoCompleteTaskColor + cfg.TaskScore;
                                }
                                mTaskCompleteMark[1].gameObject.SetActive(false);
                            }
                            desc = desc + "[-]";
                            score = score + "[-]";
                            mRuleDesc2.text = desc;
                            mRuleDesc2.transform.Find("Desc_Score").GetComponent<UILabel>().text = score;
                        }
                    }
                    break;
                case (int)TaskType.Double_Win:
                    {
                        string desc = QLanguage.GetLangCustom("Alawy_Win_Total_Count");
                        string score;
                        AdvancePvpTaskCfg cfg = mdata.getNextNodeCfg((int)TaskType.Double_Win, mdata.mMy_info.max_win_combo);
                        if (cfg != null)
                        {
                            if (mdata.IsShowCompleteTaskMarks(cfg.TaskType, mdata.mMy_info.max_win_combo))
                            {
                                desc = desc.Replace("%1", CompleteTaskColor + mdata.mMy_info.max_win_combo + "/" + cfg.TaskPara);
                                score = CompleteTaskColor + cfg.TaskScore;
                            }
                            else
                            {
                                if (IsPhaseComplete)
                                {
                                    int tScore = mdata.CurrentProgressObtainScore((int)TaskType.Double_Win, mdata.mMy_info.max_win_combo);
                                    desc = desc.Replace("%1", CompleteTaskColor + mdata.mMy_info.max_win_combo + "/" + mdata.mMy_info.max_win_combo);
                                    score = CompleteTaskColor + tScore;
                                }
                                else
                                {
                                    desc = desc.Replace("%1", NoCompleteTaskColor + mdata.mMy_info.max_win_combo + "/" + cfg.TaskPara);
                                    score = NoCompleteTaskColor + cfg.TaskScore;
                                }
                                mTaskCompleteMark[2].gameObject.SetActive(false);
                            }
                            desc = desc + "[-]";
                            score = score + "[-]";
                            mRuleDesc3.text = desc;
                            mRuleDesc3.transform.Find("Desc_Score").GetComponent<UILabel>().text = score;
                        }

                    }
                    break;
                default:
                    // Type 0, or any unknown type, refreshes all three rows with IsPhaseComplete
                    // false, whatever flag was passed.
                    setTaskProgress((int)TaskType.Total_BattleNum, false);
                    setTaskProgress((int)TaskType.Win_BattleNum, false);
                    setTaskProgress((int)TaskType.Double_Win, false);
                    break;
            }
        }
        /// <summary>
        /// Queue of newly completed task configs, stored by reference from the event parameter.
        /// playEffect removes entries from its front, so the sender's list empties as the effects
        /// play.
        /// </summary>
        private List<AdvancePvpTaskCfg> mAchieveCompleteTask;
        /// <summary>
        /// While tasks are queued, re-renders every task type listed in mdata.mTaskType. Queued
        /// types get IsPhaseComplete true, so they show the finished-phase style until their effect
        /// plays. Other types render normally.
        /// </summary>
        private void RefreshNoComplete()
        {
            if (mAchieveCompleteTask != null)
            {
                for (int i = 0; i < mdata.mTaskType.Count; ++i)
                {
                    int type = mdata.mTaskType[i];
                    setTaskProgress(type, !IsNeedRefresh(type));
                }
                return;

            }
        }
        /// <summary>
        /// Returns false for a type still in the completion queue and true for any other type. With
        /// no queue it returns false.
        /// </summary>
        private bool IsNeedRefresh(int tasktype)
        {
            if (mAchieveCompleteTask != null)
            {
                for (int i = 0; i < mAchieveCompleteTask.Count; ++i)
                {
                    int type = mAchieveCompleteTask[i].TaskType;
                    if (type == tasktype)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// The parameter must be a list of task configs. Outside the waiting status, a non-empty
        /// list replaces the queue, re-renders the rows and starts playEffect at 1.5-second
        /// intervals. The count passed is one more than the queued tasks, leaving a final call for
        /// the cleanup branch. Otherwise, when no queue is pending, the rows are refreshed and
        /// marks are shown for tasks already complete.
        /// </summary>
        private void AdvancedPVPShowTaskCompleteEffect_Handler(object param)
        {
            List<AdvancePvpTaskCfg> param1 = (List<AdvancePvpTaskCfg>)param;

            if (param1 == null)
            {
                return;
            }
            if (mdata.PvpStatus != AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT && param1.Count > 0)
            {
                ///有新完成的任务，播放动画
                mAchieveCompleteTask = param1;
                RefreshNoComplete();
                // Example: two completed tasks pass a count of 3: effect for task A, effect for
                // task B, then cleanup.
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.ADVANCED_PLAY_EFFECT_CUT_DOWN, playEffect, null, 1.5f, mAchieveCompleteTask.Count + 1);
            }
            else if (mAchieveCompleteTask == null || (mAchieveCompleteTask != null && mAchieveCompleteTask.Count == 0))
            {
                //《只刷新 下方介绍文字》它是根据完成状态判断是否刷新颜色 IsPhaseComplete
                setTaskProgress(0, false);
                if (mdata.IsShowCompleteTaskMarks((int)TaskType.Total_BattleNum, mdata.mMy_info.win_count + mdata.mMy_info.lost_count))
                {
                    mTaskCompleteMark[0].gameObject.SetActive(true);
                }
                if (mdata.IsShowCompleteTaskMarks((int)TaskType.Win_BattleNum, mdata.mMy_info.win_count))
                {
                    mTaskCompleteMark[1].gameObject.SetActive(true);
                }
                if (mdata.IsShowCompleteTaskMarks((int)TaskType.Double_Win, mdata.mMy_info.max_win_combo))
                {
                    mTaskCompleteMark[2].gameObject.SetActive(true);
                }
            }
        }

        List<GameObject> mEffect = new List<GameObject>();
        /// <summary>
        /// Each call plays the sparkle, with sound, at the effect position of the first queued task
        /// and removes that task from the queue. It schedules playEffectComplete one second later
        /// to restore the row and mark. A task type outside 1 to 3 is dropped without an effect.
        /// With the queue empty it refreshes all rows and destroys every effect created so far.
        /// </summary>
        private void playEffect(object param)
        {
            if (mAchieveCompleteTask.Count > 0)
            {
                AdvancePvpTaskCfg tCfg = mAchieveCompleteTask[0];
                int type = tCfg.TaskType;
                if (type > 0 && type < mEffectPos.Count + 1)
                {
                    QFxManager.FxInfo tUIFxInfo = QFxManager.Instance.CreateFxWithPool("8_jifenrenwu", QFxType.Other, mEffectPos[type - 1], Vector3.zero, Quaternion.identity, false);
                    mEffect.Add(tUIFxInfo.fxObject);
                    QSoundManager.Instance.PlaySfx((int)SoundID.SOUND_ID_ADVANCEDPVP_TASK);
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.ADVANCED_PLAY_EFFECT_CUT_DOWN, playEffectComplete, tCfg, 1f, 1);
                }
                mAchieveCompleteTask.Remove(mAchieveCompleteTask[0]);
            }
            else
            {
                setTaskProgress(0, true);
                for (int i = 0; i < mEffect.Count; ++i)
                {
                    GameObject.Destroy(mEffect[i]);
                }
            }
        }
        /// <summary>
        /// Re-renders the one row whose effect just finished and shows its completion mark if the
        /// data now reports the task complete.
        /// </summary>
        private void playEffectComplete(object param)
        {
            AdvancePvpTaskCfg tCfg = (AdvancePvpTaskCfg)param;
            if (tCfg == null)
            {
                return;
            }
            int type = tCfg.TaskType;
            switch (type)
            {
                case 1:
                    setTaskProgress((int)TaskType.Total_BattleNum, false);
                    if (mdata.IsShowCompleteTaskMarks((int)TaskType.Total_BattleNum, mdata.mMy_info.win_count + mdata.mMy_info.lost_count))
                    {
                        mTaskCompleteMark[0].gameObject.SetActive(true);
                    }
                    break;
                case 2:
                    setTaskProgress((int)TaskType.Win_BattleNum, false);
                    if (mdata.IsShowCompleteTaskMarks((int)TaskType.Win_BattleNum, mdata.mMy_info.win_count))
                    {
                        mTaskCompleteMark[1].gameObject.SetActive(true);
                    }
                    break;
                case 3:
                    setTaskProgress((int)TaskType.Double_Win, false);
                    if (mdata.IsShowCompleteTaskMarks((int)TaskType.Double_Win, mdata.mMy_info.max_win_combo))
                    {
                        mTaskCompleteMark[2].gameObject.SetActive(true);
                    }
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Switches to the finals tab. A click while finals are already visible does nothing, while
        /// a null call always runs. The tab is enlarged and marked selected, and the
        /// qualifying-phase effect moves onto the qualifying tab during stage 1. Portraits and
        /// lines are cleared and winners are requested again, so the bracket reappears from the
        /// winners events.
        /// </summary>
        private void OnClickFinal(GameObject obj)
        {
            if (obj != null && mFinals.gameObject.activeSelf)
            {
                return;
            }
            mInformation.gameObject.SetActive(false);
            mFinals.gameObject.SetActive(true);
            if (mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT)
            {
                mCountdown.gameObject.SetActive(false);
            }
            mBtnStartMatch.gameObject.SetActive(false);
            mQualifying.localScale = Vector3.one;
            if (mFX_8_AdvancedPVP_fx != null)
            {
                if (mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1 || mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1_MATCH_END)
                {
                    mFX_8_AdvancedPVP_fx.transform.parent = mQualifying;
                    mFX_8_AdvancedPVP_fx.transform.localPosition = new Vector3(0.0f, 10.0f, 0.0f);
                    mFX_8_AdvancedPVP_fx.SetActive(true);
                }
                else
                {
                    mFX_8_AdvancedPVP_fx.SetActive(false);
                }
            }
            mQualifying.Find("selected").gameObject.SetActive(false);
            mfinalBtn.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            mfinalBtn.Find("selected").gameObject.SetActive(true);
            for (int i = 0; i < mRole.Count; ++i)
            {
                HideHeadInfo(mRole[i]);
            }

            for (int i = 0; i < mRoleSpriteLine.Count; ++i)
            {
                mRoleSpriteLine[i].Find("yellow").gameObject.SetActive(false);
                mRoleSpriteLine[i].Find("grey").gameObject.SetActive(true);
            }

            mdata.RequestGetAdvancedPvpWinners();
            setFinalStartTime();
        }
        private void OnClickQualifying(GameObject obj)
        {
            if (obj != null && mInformation.gameObject.activeSelf)
            {
                return;
            }
            mInformation.gameObject.SetActive(true);
            mFinals.gameObject.SetActive(false);
            // Countdown visibility is set here for every status. The switch below repeats it for
            // the waiting status and shows Start in stage 1.
            mCountdown.gameObject.SetActive(mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT);
            switch (mdata.PvpStatus)
            {
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT:
                    {
                        mCountdown.gameObject.SetActive(true);
                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1:
                    {
                        mBtnStartMatch.gameObject.SetActive(true);

                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1_MATCH_END:
                    {

                    }
                    break;
                default:
                    break;
            }
            mfinalBtn.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            if (mFX_8_AdvancedPVP_fx != null)
            {
                // During any finals status, the phase effect sits on the finals tab while the user
                // views qualifying.
                if (mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_2 ||
                    mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_2 ||
                    mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_3 ||
                    mdata.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_3)
                {
                    mFX_8_AdvancedPVP_fx.transform.parent = mfinalBtn;
                    mFX_8_AdvancedPVP_fx.transform.localPosition = Vector3.zero;
                    mFX_8_AdvancedPVP_fx.SetActive(true);
                }
                else
                {
                    mFX_8_AdvancedPVP_fx.SetActive(false);
                }
            }
            mfinalBtn.Find("selected").gameObject.SetActive(false);
            mQualifying.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            mQualifying.Find("selected").gameObject.SetActive(true);
        }

        /// <summary>
        /// The param is a boxed int game mode. Entering team mode shows a tip and withdraws from
        /// the current phase: a pending qualifying match is cancelled and a finals reservation is
        /// dropped. The waiting status has nothing to withdraw.
        /// </summary>
        private void UpdateGameMode_Handler(object param)
        {
            QGameMode mode = (QGameMode)(int)param;
            if (mode == QGameMode.TEAM_MODE)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Has_Joined_Team"), (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                switch (mdata.PvpStatus)
                {
                    case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT:
                        break;
                    case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1:
                    case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1_MATCH_END:
                        //退出匹配
                        if (mdata.IsInMatch)
                        {
                            OnClickCancekMatch(null);
                        }
                        break;
                    default:
                        //退出预约
                        if (mdata.IsPrepare)
                        {
                            OnClickCancelPrepareBtn(null);
                        }
                        break;
                }
            }
        }

        private void UpDateTotalScore_handler(object param)
        {
            mScore.text = mdata.mTotalscore.ToString();
            mFinalsTotalScore.text = mdata.mTotalscore.ToString();
        }


        private void UpDateAdvancePvpInfo_handler(object param)
        {
            setInfo();
        }
        private void OnClickHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(200101);
        }
        private void OnClickShop(GameObject obj)
        {
            QUIManager.Instance.CreateUI(EUIID.UI_AdvancedPVPShop);
        }
        private void OnClickRank(GameObject obj)
        {
            QUIManager.Instance.CreateUI(EUIID.UI_AdvancedPVPRank);
        }

        private void OnClickFormation(GameObject obj)
        {
            QUIManager.Instance.CreateUI(EUIID.UI_Formation);
        }

        /// <summary>
        /// Stops matching. The first argument pairs with true in OnClickStartMatch. The second is
        /// true on both button paths and false on Update's periodic re-sends. IsInMatch is cleared
        /// so Update stops polling.
        /// </summary>
        private void OnClickCancekMatch(GameObject obj)
        {
            mdata.RequestMatchAdvancedPvp(false, true);
            mMatchpanel.gameObject.SetActive(false);
            mdata.IsInMatch = false;
            mMatch.gameObject.SetActive(false);
            mBtnStartMatch.gameObject.SetActive(true);
            mBtnCancelMatch.gameObject.SetActive(false);
        }

        /// <summary>
        /// Starts qualifying matching after several checks. Three or more losses or team membership
        /// block it with a tip. The number of front formation pets must not exceed the numeric
        /// value of the active mode. Example: mode value 3 with 4 front pets shows
        /// Formation_pet_error with %1 = 3. With no mode at all, the mode picker opens instead.
        /// </summary>
        private void OnClickStartMatch(GameObject obj)
        {
            if (mdata.mMy_info.lost_count >= 3)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Life_Num_Is_Zero"), (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                return;
            }
            if (QTeamData.Instance.IsInTeam())
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Has_Joined_Team"), (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                return;
            }
            // Resets the re-send threshold so Update's doubling schedule restarts at 10 seconds
            // for this match.
            InterValTime = 10;
            List<PetDto> frontDtos = QFormationData.Instance.GetFrontPetInfo();
            if ((int)mdata.nType != 0)
            {
                if (frontDtos.Count > (int)mdata.nType)
                {
                    string str = QLanguage.GetLangCustom("Formation_pet_error");
                    str = str.Replace("%1", ((int)mdata.nType).ToString());
                    QCommon.CreateAutoTips(str, (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                    return;
                }
            }
            else
            {
                if ((int)mdata.mSelectType == 0)    //没有选择模式的，弹出选择模式
                {
                    QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI(EUIID.UI_AdvancedPVPSelectMode);
                    if (ui != null)
                    {
                        QAdvancedPVPSelectModeUIController ctl = ui.objRoot.GetComponent<QAdvancedPVPSelectModeUIController>();
                        if (ctl != null)
                        {
                            ctl.IsCallOpen = false;
                        }
                    }
                    return;
                }
                if (frontDtos.Count > (int)mdata.mSelectType)
                {
                    string str = QLanguage.GetLangCustom("Formation_pet_error");
                    str = str.Replace("%1", ((int)mdata.mSelectType).ToString());
                    QCommon.CreateAutoTips(str, (int)GlobalValue.tipTypes.NETWORK_TIPS, 1);
                    return;
                }
            }


            mdata.RequestMatchAdvancedPvp(true, true);
            mdata.IsInMatch = true;
            mMatchpanel.gameObject.SetActive(true);
            mMatch.gameObject.SetActive(true);
            mBtnStartMatch.gameObject.SetActive(false);
            mBtnCancelMatch.gameObject.SetActive(true);
        }

        private void OnclickCloseBtn(GameObject obj)
        {
            // Cancels pending promotion and task-effect timers so they do not fire after the UI is
            // removed. It also clears the selected mode on the shared data before leaving the
            // scene.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.ADVANCED_PLAY_EFFECT_CUT_DOWN);
            mdata.mSelectType = AdvancedPvpType.ADVANCED_PVP_NO;
            QUIManager.Instance.RemoveUIByName(EUIID.UI_AdvancedPVP.ToString());
            QSceneManager.Instance.ChangeScene(2048, 16, -1);
        }
        protected override void DoDestroy()
        {
            // Same timer cleanup as the close button, for destruction by any other path.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.ADVANCED_PLAY_EFFECT_CUT_DOWN);
        }

        /// <summary>
        /// Elapsed seconds at which Update next re-sends the match request. The threshold doubles
        /// after each re-send.
        /// </summary>
        int InterValTime = 10;
        /// <summary>
        /// While matching, shows elapsed time since mdata.mStartMatchTime as minutes and seconds,
        /// and re-sends the match request on a doubling schedule at 10, 20, 40, 80 seconds and so
        /// on. Example: at 25 s elapsed with the threshold at 20, a request is sent and the
        /// threshold becomes 40.
        /// </summary>
        void Update()
        {
            if (mdata != null && mdata.IsInMatch)
            {
                float endTime = Time.time;
                int ticket = (int)(endTime - mdata.mStartMatchTime);
                if (ticket >= InterValTime)
                {
                    InterValTime += InterValTime;
                    mdata.RequestMatchAdvancedPvp(true, false);
                }
                mMatchTime.text = QCommon.Sec2TimeStringWithoutHours(ticket);
            }
        }

        private void OnClick_GoPrivateChat(object param)
        {
            QUIManager.Instance.CreateUI(EUIID.UI_PrivateChat);
        }

        private void RefreshPrivateChatCount_Handler(object param)
        {
            // A null parameter counts as zero unread messages.
            int msgCount1 = param != null ? (int)param : 0;
            QFriendData.RefreshPrivateChatCount(lblPrivateChat, msgCount1);
        }

    }
}
