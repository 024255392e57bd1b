/*
 * Holds the client-side state for the advanced PvP mode in a lazily created singleton and
 * rebroadcasts every change through QEventCenter events. RegisterMsgHandler binds server responses
 * and a function-state push to handlers, which copy fields into public state. Destroy unbinds them
 * and drops the singleton. The push handler drives the phase machine: it compares the incoming
 * phase with PvpStatus before overwriting it, so it can announce phase entries and request rank
 * and winners data. The winners handler then reorders the top-two list and may open a tip popup
 * through SetTip. Task and rank-reward configuration is grouped by type from CfgManager on demand.
 * CompleteTask removes outstanding tasks whose thresholds the player's win, loss and combo counts
 * have reached.
 */
namespace MELVERIX
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class QAdvancedPVPData : QBaseData
    {
        /// <summary>
        /// Created on first read of Instance and set back to null by Destroy.
        /// </summary>
        private static QAdvancedPVPData instance;
        /// <summary>
        /// Backing field for IsInMatch; set from the match response, and cleared locally by
        /// CancelMatch without a server call.
        /// </summary>
        private bool isInMatch;
        public bool IsPrepare;
        /// <summary>
        /// Guards the one-time seeding of the outstanding task lists in the info handler; once
        /// true, later info responses do not reseed them.
        /// </summary>
        public bool IsInitCompleteTask;
        public bool mIsAdvancedPVPEnterWatch = false;
        /// <summary>
        /// Current phase. The default WAIT_ALL_COMBAT is the phase that IsShowBtn and
        /// NewAdvancedRemind treat as inactive; the push handler compares against it before
        /// assigning, so announcements fire only on a change of phase.
        /// </summary>
        public AdvancedPvpStatue PvpStatus = AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT;
        /// <summary>
        /// Locally chosen type; RequestMatchAdvancedPvp uses it only while the server-reported
        /// nType is ADVANCED_PVP_NO.
        /// </summary>
        public AdvancedPvpType mSelectType;
        public AdvancedPvpType nType;
        public AdvancedPvpDto mMy_info;
        public int mMyRank;
        /// <summary>
        /// Starts empty rather than null so the Count comparison in the winners handler works on
        /// the first response.
        /// </summary>
        public List<AdvancedPvpDto> mFrontRanks_2 = new List<AdvancedPvpDto>();
        public List<AdvancedPvpDto> mFrontRanks_4;
        /// <summary>
        /// Null until a winners response carries one; the winners handler uses the null-to-set
        /// change to detect a newly decided winner.
        /// </summary>
        public AdvancedPvpDto mWinner;
        /// <summary>
        /// Time.time at the last match request that asked for the timestamp to be refreshed.
        /// </summary>
        public float mStartMatchTime;
        public bool mCombat_1;
        public bool mCombat_2;
        public bool mCombat_end_1;
        public bool mCombat_end_2;
        /// <summary>
        /// Full task configuration grouped by task type in config order; the milestone lookups scan
        /// each list in that order.
        /// </summary>
        private Dictionary<int, List<AdvancePvpTaskCfg>> mAdvancePvpTask = new Dictionary<int, List<AdvancePvpTaskCfg>>();
        /// <summary>
        /// Rank reward configuration grouped by RankType; each entry covers the inclusive range
        /// InitRank to EndRank.
        /// </summary>
        private Dictionary<int, List<AdvancePvpRankCfg>> mAdvancePvpRankCfg = new Dictionary<int, List<AdvancePvpRankCfg>>();
        /// <summary>
        /// Tasks not yet met, grouped by type; CompleteTask checks keys 1, 2 and 3 and deletes
        /// entries as their thresholds are reached.
        /// </summary>
        private Dictionary<int, List<AdvancePvpTaskCfg>> mNeedCompleteTaskCfg = new Dictionary<int, List<AdvancePvpTaskCfg>>();
        /// <summary>
        /// Distinct task types seen by the most recent LoadTask, cleared and rebuilt on every call.
        /// </summary>
        public List<int> mTaskType = new List<int>();
        /// <summary>
        /// Set by the push handler in the wait phases so the next winners response shows a tip;
        /// CreateTips clears it, so each arming yields at most one popup.
        /// </summary>
        private bool IsShowFightingUI;
        /// <summary>
        /// -1 means not read yet; OpenFunctionLevel caches the parsed configuration value here.
        /// </summary>
        private int openFunctionLevel = -1;

        /// <summary>
        /// Copies the info response into state. On the first response it seeds the outstanding
        /// tasks and removes those already met, without sending a completion event. It then shows
        /// the function entry if it is unlocked, refreshes the reminder, and broadcasts the change.
        /// </summary>
        private void AdvancedPVPInfoResponse_Handler(QProtoMessage msg)
        {
            GetAdvancedPvpInfoResponse rsp = msg.Msg as GetAdvancedPvpInfoResponse;
            this.mMy_info = rsp.my_info;
            this.mMyRank = rsp.my_rank;
            this.nType = (AdvancedPvpType) rsp.type;
            // mTotalscore writes straight through to the player info object; no local copy exists.
            this.mTotalscore = rsp.total_score;
            this.PvpStatus = (AdvancedPvpStatue) rsp.statue;
            this.mCombat_1 = rsp.combat_1;
            this.mCombat_2 = rsp.combat_2;
            this.mCombat_end_1 = rsp.combat_end_1;
            this.mCombat_end_2 = rsp.combat_end_2;
            // CompleteTask reads mMy_info, so it must run after the assignment above; clearing
            // first avoids appending duplicates in LoadTask.
            if (!this.IsInitCompleteTask)
            {
                this.IsInitCompleteTask = true;
                this.mNeedCompleteTaskCfg.Clear();
                this.CompleteTask(true);
            }
            // Only the show case is sent here; the hide case is sent by the push handler on
            // WAIT_ALL_COMBAT.
            if (this.IsShowBtn())
            {
                Dictionary<FunctionId, bool> param = new Dictionary<FunctionId, bool> {
                    { 
                    FunctionId.ADVANCED_PVP,
                    true }
                };
                QEventCenter.Instance.SendEvent(QEventType.FUNCSHOW_CHANGED, param);
            }
            this.NewAdvancedRemind();
            QEventCenter.Instance.SendEvent(QEventType.ADVANCEDPVP_INFO_CHANGED, null);
        }

        /// <summary>
        /// Only resets the local flag; no request is sent and no event is raised.
        /// </summary>
        public void CancelMatch()
        {
            this.IsInMatch = false;
        }

        /// <summary>
        /// Checks three task types against the player's counters: type 1 against total games
        /// (win_count plus lost_count), type 2 against wins, and type 3 against max_win_combo.
        /// Tasks whose TaskPara is at or below the counter are collected and removed from the
        /// outstanding list. Example: 3 wins and 2 losses with play tasks at 3, 5 and 10 removes 3
        /// and 5 and keeps 10. One NeedRemoveTasks list accumulates across all three types, so the
        /// event carries every task completed in this call.
        /// </summary>
        public void CompleteTask(bool IsInit = false)
        {
            // The count is of task types, not tasks; emptied per-type lists keep their keys, so a
            // reload happens only when the dictionary has no types at all, such as after Clear.
            if (this.mNeedCompleteTaskCfg.Count == 0)
            {
                this.LoadTask(true);
            }
            List<AdvancePvpTaskCfg> NeedRemoveTasks = new List<AdvancePvpTaskCfg>();
            if (this.mNeedCompleteTaskCfg.ContainsKey(1))
            {
                List<AdvancePvpTaskCfg> playTasks = this.mNeedCompleteTaskCfg[1];
                for (int i = 0; i < playTasks.Count; i++)
                {
                    int TaskPara = playTasks[i].TaskPara;
                    if ((this.mMy_info.win_count + this.mMy_info.lost_count) >= TaskPara)
                    {
                        NeedRemoveTasks.Add(playTasks[i]);
                    }
                }
                // The accumulated list also holds items from earlier types, but removeCompleteTask
                // skips anything not in this type's list.
                this.removeCompleteTask(playTasks, NeedRemoveTasks);
                this.mNeedCompleteTaskCfg[1] = playTasks;
            }
            if (this.mNeedCompleteTaskCfg.ContainsKey(2))
            {
                List<AdvancePvpTaskCfg> winTasks = this.mNeedCompleteTaskCfg[2];
                for (int j = 0; j < winTasks.Count; j++)
                {
                    int winPara = winTasks[j].TaskPara;
                    if (this.mMy_info.win_count >= winPara)
                    {
                        NeedRemoveTasks.Add(winTasks[j]);
                    }
                }
                this.removeCompleteTask(winTasks, NeedRemoveTasks);
                this.mNeedCompleteTaskCfg[2] = winTasks;
            }
            if (this.mNeedCompleteTaskCfg.ContainsKey(3))
            {
                List<AdvancePvpTaskCfg> comboTasks = this.mNeedCompleteTaskCfg[3];
                for (int k = 0; k < comboTasks.Count; k++)
                {
                    int comboPara = comboTasks[k].TaskPara;
                    if (this.mMy_info.max_win_combo >= comboPara)
                    {
                        NeedRemoveTasks.Add(comboTasks[k]);
                    }
                }
                this.removeCompleteTask(comboTasks, NeedRemoveTasks);
                this.mNeedCompleteTaskCfg[3] = comboTasks;
            }
            // Init calls stay silent so tasks already met when the data first arrives are not
            // reported as new completions; otherwise the event is sent even when the list is
            // empty.
            if (!IsInit)
            {
                QEventCenter.Instance.SendEvent(QEventType.ADVANCEDPVP_COMPLETETASK, NeedRemoveTasks);
            }
        }

        protected override void DoInit()
        {
        }

        /// <summary>
        /// Unregisters the handlers and drops the singleton, so the next Instance access starts
        /// again from the default field values.
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Returns the Reward of the first range for this rank type that contains rank, inclusive
        /// at both ends, or 0 if the type or a matching range is absent. Example: ranges 1–1 and
        /// 2–10 with rank 5 return the second entry's reward. Rank data is loaded only when the
        /// type is missing.
        /// </summary>
        public int getRankScore(int Type, int rank)
        {
            if (!this.mAdvancePvpRankCfg.ContainsKey(Type))
            {
                this.LoadRankData();
            }
            if (!this.mAdvancePvpRankCfg.ContainsKey(Type))
            {
                return 0;
            }
            List<AdvancePvpRankCfg> list = this.mAdvancePvpRankCfg[Type];
            for (int i = 0; i < list.Count; i++)
            {
                AdvancePvpRankCfg cfg = list[i];
                if ((rank >= cfg.InitRank) && (rank <= cfg.EndRank))
                {
                    return cfg.Reward;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the next milestone: the first task of the type whose TaskPara exceeds the
        /// progress. Once every milestone is passed it returns the last entry, and it returns null
        /// for an empty list. Example: thresholds 5, 10 and 20 with progress 10 give the 20 entry;
        /// progress 25 also gives the 20 entry. task_type must exist in the task configuration,
        /// because the indexer below throws KeyNotFoundException for a missing key.
        /// </summary>
        public AdvancePvpTaskCfg getNextNodeCfg(int task_type, int CurrentProgress)
        {
            if (!this.mAdvancePvpTask.ContainsKey(task_type))
            {
                this.LoadTask(false);
            }
            List<AdvancePvpTaskCfg> list = this.mAdvancePvpTask[task_type];
            for (int i = 0; i < list.Count; i++)
            {
                AdvancePvpTaskCfg cfg = list[i];
                if (cfg.TaskPara > CurrentProgress)
                {
                    return cfg;
                }
            }
            if (list.Count == 0)
            {
                return null;
            }
            return list[list.Count - 1];
        }

        /// <summary>
        /// Stores the player's rank and forwards the whole response to listeners, which read the
        /// ranking lists from it.
        /// </summary>
        private void GetAdvancedPvpRankResponse_Handler(QProtoMessage msg)
        {
            GetAdvancedPvpRankResponse rsp = msg.Msg as GetAdvancedPvpRankResponse;
            this.mMyRank = rsp.my_rank;
            QEventCenter.Instance.SendEvent(QEventType.ADVANCEDPVP_RANK_CHANGED, rsp);
        }

        /// <summary>
        /// Chooses a fighting-UI stage by comparing the old state with the response, so the
        /// comparison must happen before mFrontRanks_2 and mWinner are overwritten. Stage 3 is
        /// chosen when a winner first appears in WAIT_ALL_COMBAT or STEP_3. Stage 1 is chosen when
        /// the top two grows from empty, and stage 2 when it grows from one entry. The top two are
        /// then reordered against the top four. Finally either WINNERS_CHANGED or ENTER_FIGHTING_UI
        /// with the stage is sent.
        /// </summary>
        private void GetAdvancedPvpWinnersResponse_Handler(QProtoMessage msg)
        {
            GetAdvancedPvpWinnersResponse rsp = msg.Msg as GetAdvancedPvpWinnersResponse;
            this.mFrontRanks_4 = rsp.ranks_4;
            // Replacing nulls with empty lists keeps the Count comparisons and IsInRank lookups
            // below from dereferencing null.
            if (this.mFrontRanks_4 == null)
            {
                this.mFrontRanks_4 = new List<AdvancedPvpDto>();
            }
            if (this.mFrontRanks_2 == null)
            {
                this.mFrontRanks_2 = new List<AdvancedPvpDto>();
            }
            int type = -1;
            switch (this.PvpStatus)
            {
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT:
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_3:
                    if ((rsp.winner != null) && (this.mWinner == null))
                    {
                        type = 3;
                    }
                    break;

                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_2:
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_2:
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_3:
                    if ((rsp.ranks_2 != null) && (rsp.ranks_2.Count > this.mFrontRanks_2.Count))
                    {
                        if (this.mFrontRanks_2.Count == 0)
                        {
                            type = 1;
                        }
                        if (this.mFrontRanks_2.Count == 1)
                        {
                            type = 2;
                        }
                    }
                    break;
            }
            // The response list may be null again here; the reorder check below tests for that.
            this.mFrontRanks_2 = rsp.ranks_2;
            this.mWinner = rsp.winner;
            // SetTip reads the lists just assigned, so it must run after them; it fires only while
            // a wait-phase push has armed it.
            if (this.IsShowFightingUI)
            {
                this.SetTip();
            }
            // Puts the finalist from the top-four bracket of positions 0 and 3 first. Example: top
            // four A, B, C, D with top two [B, A]: B is neither A nor D, so the list becomes [A,
            // B]. With fewer than four entries, the only test is whether the first finalist is
            // top-four position 0.
            if ((this.mFrontRanks_2 != null) && ((this.mFrontRanks_4 != null) && ((this.mFrontRanks_2.Count >= 2) && (this.mFrontRanks_4.Count > 0))))
            {
                if (this.mFrontRanks_4.Count >= 4)
                {
                    if ((this.mFrontRanks_2[0].id != this.mFrontRanks_4[0].id) && (this.mFrontRanks_2[0].id != this.mFrontRanks_4[3].id))
                    {
                        AdvancedPvpDto temp = this.mFrontRanks_2[0];
                        this.mFrontRanks_2[0] = this.mFrontRanks_2[1];
                        this.mFrontRanks_2[1] = temp;
                    }
                }
                else if (this.mFrontRanks_2[0].id != this.mFrontRanks_4[0].id)
                {
                    AdvancedPvpDto temp = this.mFrontRanks_2[0];
                    this.mFrontRanks_2[0] = this.mFrontRanks_2[1];
                    this.mFrontRanks_2[1] = temp;
                }
            }
            // With no stage chosen, or during WAIT_ALL_COMBAT (so stage 3 in that phase only
            // refreshes), listeners just reload the lists.
            if ((type == -1) || (this.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT))
            {
                QEventCenter.Instance.SendEvent(QEventType.ADVANCEDPVP_WINNERS_CHANGED, null);
            }
            else
            {
                QEventCenter.Instance.SendEvent(QEventType.ADVANCEDPVP_ENTER_FIGHTING_UI, type);
            }
        }

        /// <summary>
        /// Only notifies listeners; the response body is not read.
        /// </summary>
        private void GetJoinAdvancedPVPCombatResponse_Handler(QProtoMessage msg)
        {
            QEventCenter.Instance.SendEvent(QEventType.ADVANCEDPVP_JOIN_COMBAT_CHANGED, null);
        }

        /// <summary>
        /// Returns the id if it is a loaded task type and 1 otherwise; it does not load, so before
        /// any LoadTask(false) every id maps to 1.
        /// </summary>
        public int getTaskTypeByID(int id)
        {
            if (this.mAdvancePvpTask.ContainsKey(id))
            {
                return id;
            }
            return 1;
        }

        /// <summary>
        /// Shows the purchase tip, stores the remaining score returned by the server on the player
        /// info, and notifies the mall.
        /// </summary>
        private void BuyCreditItemResponse_Handler(QProtoMessage msg)
        {
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Shop_BuySuccess"), 3, 1, 0f);
            BuyCreditItemResponse rsp = msg.Msg as BuyCreditItemResponse;
            this.mTotalscore = rsp.score;
            QEventCenter.Instance.SendEvent(QEventType.ADVANCEDPVP_MALL_SCORE_CHANGED, null);
        }

        /// <summary>
        /// Returns the TaskScore of the task whose threshold equals the progress exactly, or 0 if
        /// none does. Example: thresholds 5 and 10 with progress 10 give the 10 entry's score;
        /// progress 7 gives 0. It has the same key precondition as getNextNodeCfg.
        /// </summary>
        public int CurrentProgressObtainScore(int Type, int Progress)
        {
            if (!this.mAdvancePvpTask.ContainsKey(Type))
            {
                this.LoadTask(false);
            }
            List<AdvancePvpTaskCfg> list = this.mAdvancePvpTask[Type];
            for (int i = 0; i < list.Count; i++)
            {
                AdvancePvpTaskCfg cfg = list[i];
                if (cfg.TaskPara == Progress)
                {
                    return cfg.TaskScore;
                }
            }
            return 0;
        }

        /// <summary>
        /// Used as the OK-button callback of the tip popup.
        /// </summary>
        private void CloseTips()
        {
            QUIManager.Instance.RemoveUIByName("UI_AdvancedPvpTips");
        }

        /// <summary>
        /// Packs content, button labels and callbacks into the string-keyed parameters the popup
        /// controller reads; labels and callbacks pair by index. If a popup of this name is already
        /// open, the new one is not created and its content is dropped.
        /// </summary>
        private void CreateCommonPopup(string content, List<string> listLabel, List<QCommonPopupUIController.Callback> listCallback)
        {
            Dictionary<string, object> paraData = new Dictionary<string, object> {
                { 
                "content",
                content },
                { 
                "btn_label",
                listLabel },
                { 
                "btn_callback",
                listCallback }
            };
            if (QUIManager.Instance.GetUIByName("UI_AdvancedPvpTips") == null)
            {
                GameObject gameObject = QUIManager.Instance.CreateUI("UI_AdvancedPvpTips").objRoot;
                QCommonPopupUIController component = gameObject.GetComponent<QCommonPopupUIController>();
                if (component != null)
                {
                    component.SetParam(paraData);
                }
            }
        }

        /// <summary>
        /// Clearing the flag stops later winners responses from reopening a tip until a push arms
        /// it again; Cancel has no callback, and OK closes the popup.
        /// </summary>
        private void CreateTips(string Content)
        {
            this.IsShowFightingUI = false;
            List<string> listLabel = new List<string> {
                QLanguage.GetLangCustom("Common_Cancel"),
                QLanguage.GetLangCustom("Common_OK")
            };
            List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback> {
                null,
                new QCommonPopupUIController.Callback(this.CloseTips)
            };
            this.CreateCommonPopup(Content, listLabel, listCallback);
        }

        /// <summary>
        /// Lets callers show the current phase tip directly, without the IsShowFightingUI arming
        /// the winners handler needs.
        /// </summary>
        public void CreateUpdateShow()
        {
            this.SetTip();
        }

        /// <summary>
        /// Checks run in order: map restriction, then player level against OpenFunctionLevel, then
        /// mode selection when neither the server nor the player has chosen a type, and only then
        /// the scene change. A missing level config yields 0, so the level check passes.
        /// </summary>
        public void OpenUI()
        {
            if (!QGameModeManager.Instance.CanEnterMap(FunctionId.ADVANCED_PVP))
            {
                QGameModeManager.Instance.ShowForbiddenTips();
            }
            else if (QYPlayerInfoData.Instance.Level < this.OpenFunctionLevel)
            {
                string tips = QLanguage.GetLangCustom("Please_Up_Level");
                tips = tips.Replace("%1", this.OpenFunctionLevel.ToString());
                QCommon.CreateAutoTips(tips, 3, 1, 0f);
            }
            else if ((this.nType == AdvancedPvpType.ADVANCED_PVP_NO) && (this.mSelectType == AdvancedPvpType.ADVANCED_PVP_NO))
            {
                QUIManager.Instance.CreateUI("UI_AdvancedPVPSelectMode");
            }
            else
            {
                QSceneManager.Instance.ChangeScene(0x10);
            }
        }

        /// <summary>
        /// Handles only the ADVANCED_PVP_BASE function state; other states fall through unchanged.
        /// Each phase branch compares the incoming sub_state with the stored PvpStatus, which is
        /// overwritten only at the end, so announcements fire on phase entry rather than on
        /// repeated pushes. The wait phases arm IsShowFightingUI and request fresh winners data,
        /// which leads to SetTip.
        /// </summary>
        private void PushFunctionState_Handler(QProtoMessage msg)
        {
            FunctionStatePush push = msg.Msg as FunctionStatePush;
            switch (push.function_state)
            {
                case FunctionStateEnum.FUNCTION_STATE_ADVANCED_PVP_BASE:
                {
                    AdvancedPvpStatue sub_state = (AdvancedPvpStatue) push.sub_state;
                    // Every branch that sets showNotice also replaces this text, so this initial
                    // value is never sent.
                    string notice = "11";
                    this.mCombat_1 = push.combat_1;
                    this.mCombat_2 = push.combat_2;
                    this.mCombat_end_1 = push.combat_end_1;
                    this.mCombat_end_2 = push.combat_end_2;
                    bool showNotice = false;
                    Dictionary<FunctionId, bool> funcShow = new Dictionary<FunctionId, bool>();
                    switch (sub_state)
                    {
                        case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT:
                            funcShow[FunctionId.ADVANCED_PVP] = false;
                            QEventCenter.Instance.SendEvent(QEventType.FUNCSHOW_CHANGED, funcShow);
                            break;

                        case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1:
                            if (this.PvpStatus != AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1)
                            {
                                // A new round restarts the outstanding tasks from the full config,
                                // and the info request refreshes the counters CompleteTask
                                // compares against.
                                this.mNeedCompleteTaskCfg.Clear();
                                this.LoadTask(true);
                                this.RequestGetAdvancedPvpInfo();
                                notice = QLanguage.GetLangCustom("Advanced_One_Round_Start");
                                showNotice = true;
                                // If the main mode UI is showing, the mode selection screen is
                                // opened before listeners are told to close their views.
                                if (QUIManager.Instance.CurrentIsShowByName("UI_AdvancedPVP"))
                                {
                                    QUIManager.Instance.CreateUI("UI_AdvancedPVPSelectMode");
                                }
                                QEventCenter.Instance.SendEvent(QEventType.ADVANCEDPVP_COLSEUI, null);
                            }
                            break;

                        case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_2:
                            this.IsShowFightingUI = true;
                            this.RequestGetAdvancedPvpRank(5);
                            this.RequestGetAdvancedPvpWinners();
                            break;

                        case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_2:
                            if (this.PvpStatus != AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_2)
                            {
                                notice = QLanguage.GetLangCustom("Advanced_Two_Round_Start");
                                showNotice = true;
                            }
                            break;

                        case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_3:
                            this.IsShowFightingUI = true;
                            this.RequestGetAdvancedPvpWinners();
                            break;

                        case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_3:
                            if (this.PvpStatus != AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_3)
                            {
                                notice = QLanguage.GetLangCustom("Advanced_Three_Round_Start");
                                showNotice = true;
                            }
                            break;
                    }
                    if (showNotice)
                    {
                        QEventCenter.Instance.SendEvent(QEventType.SYSTEM_NOTIFICATION, notice);
                    }
                    // A move from STEP_3 to WAIT_ALL_COMBAT is reported as the season ending
                    // instead of an ordinary phase change; every other transition, including a
                    // repeat of the same phase, sends STATUE_CHANGED with the new phase.
                    if ((sub_state == AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT) && (this.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_3))
                    {
                        this.PvpStatus = sub_state;
                        QEventCenter.Instance.SendEvent(QEventType.ADVANCEDPVP_SEASON_OVER, null);
                    }
                    else
                    {
                        this.PvpStatus = sub_state;
                        QEventCenter.Instance.SendEvent(QEventType.ADVANCEDPVP_STATUE_CHANGED, sub_state);
                    }
                    // Runs after PvpStatus is assigned because the reminder reads it.
                    this.NewAdvancedRemind();
                    break;
                }
            }
        }

        /// <summary>
        /// When any bag is full it shows the bag-full tip and sends nothing.
        /// </summary>
        public void RequestBuyCreditItem(int credit_id, int Count)
        {
            if (QYBagData.Instance.IsAnyBagFull())
            {
                QCommon.CreateBagFullTipsUI();
            }
            else
            {
                BuyCreditItemRequest msg = new BuyCreditItemRequest {
                    credit_id = credit_id,
                    count = Count
                };
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_BUY_CREDIT_ITEM, msg);
            }
        }

        public void RequestGetAdvancedPvpInfo()
        {
            GetAdvancedPvpInfoRequest msg = new GetAdvancedPvpInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_INFO, msg);
        }

        /// <summary>
        /// The type is forwarded unchanged; the push handler passes 5.
        /// </summary>
        public void RequestGetAdvancedPvpRank(int type)
        {
            GetAdvancedPvpRankRequest msg = new GetAdvancedPvpRankRequest {
                type = type
            };
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_RANK, msg);
        }

        public void RequestGetAdvancedPvpWinners()
        {
            GetAdvancedPvpWinnersRequest msg = new GetAdvancedPvpWinnersRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_WINNERS, msg);
        }

        public void RequestJoinAdvancedPvpCombat(bool combat)
        {
            JoinAdvancedPvpCombatRequest request = new JoinAdvancedPvpCombatRequest {
                combat = combat
            };
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_JOIN_ADVANCED_PVP_COMBAT, request);
        }

        /// <summary>
        /// The start time is refreshed unless the caller passes false. The server-reported type
        /// wins over the local choice when set. IsInMatch changes only when the response arrives.
        /// </summary>
        public void RequestMatchAdvancedPvp(bool is_match, bool IsRefreshMatchTime = true)
        {
            if (IsRefreshMatchTime)
            {
                this.mStartMatchTime = Time.time;
            }
            MatchAdvancedPvpRequest request = new MatchAdvancedPvpRequest {
                is_match = is_match,
                type = (this.nType == AdvancedPvpType.ADVANCED_PVP_NO) ? this.mSelectType : this.nType
            };
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_MATCH_ADVANCED_PVP, request);
        }

        /// <summary>
        /// Removes each listed item present in the task list; null lists make this a no-op, and
        /// items absent from the list are ignored.
        /// </summary>
        private void removeCompleteTask(List<AdvancePvpTaskCfg> Task, List<AdvancePvpTaskCfg> needRemoveTask)
        {
            if ((Task != null) && (needRemoveTask != null))
            {
                for (int i = 0; i < needRemoveTask.Count; i++)
                {
                    AdvancePvpTaskCfg item = needRemoveTask[i];
                    if (Task.Contains(item))
                    {
                        Task.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Each registration has a matching entry in UnregisterMsgHandler; new delegate objects
        /// built from the same instance method compare equal under delegate equality.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_INFO, new QMessageService.Message_Handler(this.AdvancedPVPInfoResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_MATCH_ADVANCED_PVP, new QMessageService.Message_Handler(this.MacthAdvancedPvpResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_RANK, new QMessageService.Message_Handler(this.GetAdvancedPvpRankResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_BUY_CREDIT_ITEM, new QMessageService.Message_Handler(this.BuyCreditItemResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_FUNCTION_STATE, new QMessageService.Message_Handler(this.PushFunctionState_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_WINNERS, new QMessageService.Message_Handler(this.GetAdvancedPvpWinnersResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_JOIN_ADVANCED_PVP_COMBAT, new QMessageService.Message_Handler(this.GetJoinAdvancedPVPCombatResponse_Handler));
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_INFO, new QMessageService.Message_Handler(this.AdvancedPVPInfoResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_MATCH_ADVANCED_PVP, new QMessageService.Message_Handler(this.MacthAdvancedPvpResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_RANK, new QMessageService.Message_Handler(this.GetAdvancedPvpRankResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_BUY_CREDIT_ITEM, new QMessageService.Message_Handler(this.BuyCreditItemResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_FUNCTION_STATE, new QMessageService.Message_Handler(this.PushFunctionState_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_WINNERS, new QMessageService.Message_Handler(this.GetAdvancedPvpWinnersResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_JOIN_ADVANCED_PVP_COMBAT, new QMessageService.Message_Handler(this.GetJoinAdvancedPVPCombatResponse_Handler));
        }

        /// <summary>
        /// In WAIT_STEP_2, a player at top-four index i faces index 3−i, so 0 meets 3 and 1 meets
        /// 2. The opponent's one-based position, their name and the player's rank fill %1, %2 and
        /// %3, and the bye text is used when that slot does not exist. Example: a top four of three
        /// entries with the player at index 0 gives a bye. Players outside the top four get the end
        /// tip with their rank and reward. In WAIT_STEP_3, the opponent is the other top-two entry.
        /// </summary>
        private void SetTip()
        {
            string content = "11";
            if (this.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_2)
            {
                int fourIndex = this.IsInRank(GetRankLocationType.em_FourIntoTwo, QYPlayerInfoData.Instance.PlayerId);
                if (fourIndex != -1)
                {
                    content = QLanguage.GetLangCustom("Advanced_Tips");
                    if (this.mFrontRanks_4 == null)
                    {
                        return;
                    }
                    switch (fourIndex)
                    {
                        case 0:
                            if (this.mFrontRanks_4.Count >= 4)
                            {
                                content = content.Replace("%1", "4");
                                content = content.Replace("%2", this.mFrontRanks_4[3].name);
                                content = content.Replace("%3", this.mMyRank.ToString());
                            }
                            else
                            {
                                content = QLanguage.GetLangCustom("ADVANCE_bye");
                            }
                            break;

                        case 1:
                            if (this.mFrontRanks_4.Count >= 3)
                            {
                                content = content.Replace("%1", "3");
                                content = content.Replace("%2", this.mFrontRanks_4[2].name);
                                content = content.Replace("%3", this.mMyRank.ToString());
                            }
                            else
                            {
                                content = QLanguage.GetLangCustom("ADVANCE_bye");
                            }
                            break;

                        case 2:
                            if (this.mFrontRanks_4.Count >= 3)
                            {
                                content = content.Replace("%1", "2");
                                content = content.Replace("%2", this.mFrontRanks_4[1].name);
                                content = content.Replace("%3", this.mMyRank.ToString());
                            }
                            else
                            {
                                content = QLanguage.GetLangCustom("ADVANCE_bye");
                            }
                            break;

                        case 3:
                            if (this.mFrontRanks_4.Count >= 4)
                            {
                                content = content.Replace("%1", "1");
                                content = content.Replace("%2", this.mFrontRanks_4[0].name);
                                content = content.Replace("%3", this.mMyRank.ToString());
                            }
                            else
                            {
                                content = QLanguage.GetLangCustom("ADVANCE_bye");
                            }
                            break;
                    }
                }
                else
                {
                    content = QLanguage.GetLangCustom("Advanced_End_Tips");
                    content = content.Replace("%1", this.mMyRank.ToString());
                    int rankScore = this.getRankScore((int) this.nType, this.mMyRank);
                    content = content.Replace("%2", rankScore.ToString());
                }
                // No popup while the rank is still 0; the rank is set by the info or rank
                // response.
                if (this.mMyRank != 0)
                {
                    this.CreateTips(content);
                }
            }
            if (this.PvpStatus == AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_3)
            {
                int twoIndex = this.IsInRank(GetRankLocationType.em_TwoIntoOne, QYPlayerInfoData.Instance.PlayerId);
                if (twoIndex != -1)
                {
                    if (this.mFrontRanks_2 == null)
                    {
                        return;
                    }
                    content = QLanguage.GetLangCustom("Advanced_Tips");
                    switch (twoIndex)
                    {
                        case 0:
                            if (this.mFrontRanks_2.Count >= 2)
                            {
                                // Adding 1 turns the zero-based index into a position; an opponent
                                // missing from the top four gives -1 and therefore "0".
                                int secondIndex = this.IsInRank(GetRankLocationType.em_FourIntoTwo, this.mFrontRanks_2[1].id);
                                content = content.Replace("%1", (secondIndex + 1).ToString());
                                content = content.Replace("%2", this.mFrontRanks_2[1].name);
                                content = content.Replace("%3", this.mMyRank.ToString());
                            }
                            else
                            {
                                content = QLanguage.GetLangCustom("ADVANCE_bye");
                            }
                            break;

                        case 1:
                            if (this.mFrontRanks_2.Count >= 2)
                            {
                                int firstIndex = this.IsInRank(GetRankLocationType.em_FourIntoTwo, this.mFrontRanks_2[0].id);
                                content = content.Replace("%1", (firstIndex + 1).ToString());
                                content = content.Replace("%2", this.mFrontRanks_2[0].name);
                                content = content.Replace("%3", this.mMyRank.ToString());
                            }
                            break;
                    }
                    this.CreateTips(content);
                }
            }
        }

        /// <summary>
        /// True only when the function is unlocked and the phase is not WAIT_ALL_COMBAT.
        /// </summary>
        private bool IsShowBtn()
        {
            return (QTaskDataNew.IsFunctionUnlock((int)FunctionId.ADVANCED_PVP, 0, 0, QTaskDataNew.UnlockType.OnlyId) && (this.PvpStatus != AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT));
        }

        /// <summary>
        /// Linear search by player id that returns the first matching zero-based index, or -1 when
        /// the list is null or has no match.
        /// </summary>
        private int IsInRank(GetRankLocationType type, int playerId)
        {
            switch (type)
            {
                case GetRankLocationType.em_FourIntoTwo:
                    if (this.mFrontRanks_4 == null)
                    {
                        return -1;
                    }
                    for (int i = 0; i < this.mFrontRanks_4.Count; i++)
                    {
                        if (this.mFrontRanks_4[i].id == playerId)
                        {
                            return i;
                        }
                    }
                    return -1;

                case GetRankLocationType.em_TwoIntoOne:
                    if (this.mFrontRanks_2 == null)
                    {
                        return -1;
                    }
                    for (int j = 0; j < this.mFrontRanks_2.Count; j++)
                    {
                        if (this.mFrontRanks_2[j].id == playerId)
                        {
                            return j;
                        }
                    }
                    return -1;
            }
            return -1;
        }

        /// <summary>
        /// True when the progress reaches every threshold of the type, that is, all its tasks are
        /// done; an empty list gives true. Example: thresholds 5 and 10 with progress 10 give true,
        /// and progress 9 gives false.
        /// </summary>
        public bool IsShowCompleteTaskMarks(int Type, int Progress)
        {
            if (!this.mAdvancePvpTask.ContainsKey(Type))
            {
                this.LoadTask(false);
            }
            List<AdvancePvpTaskCfg> list = this.mAdvancePvpTask[Type];
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].TaskPara > Progress)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Groups rank entries by RankType in config order, appending to any lists already present.
        /// </summary>
        private void LoadRankData()
        {
            IList<CfgBase> config = CfgManager.GetConfig<AdvancePvpRankCfg>();
            for (int i = 0; i < config.Count; i++)
            {
                AdvancePvpRankCfg item = config[i] as AdvancePvpRankCfg;
                if (item != null)
                {
                    int rankType = item.RankType;
                    if (!this.mAdvancePvpRankCfg.ContainsKey(rankType))
                    {
                        List<AdvancePvpRankCfg> list = new List<AdvancePvpRankCfg> {
                            item
                        };
                        this.mAdvancePvpRankCfg[rankType] = list;
                    }
                    else
                    {
                        this.mAdvancePvpRankCfg[rankType].Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds mTaskType on every call. With the flag set it fills the outstanding-task
        /// dictionary, otherwise the full task dictionary. Both append to existing lists, so
        /// callers clear mNeedCompleteTaskCfg before seeding it, and the full dictionary is loaded
        /// only when a lookup finds its key missing.
        /// </summary>
        private void LoadTask(bool IsLoadNeedCompleteTask = false)
        {
            IList<CfgBase> config = CfgManager.GetConfig<AdvancePvpTaskCfg>();
            this.mTaskType.Clear();
            for (int i = 0; i < config.Count; i++)
            {
                AdvancePvpTaskCfg item = config[i] as AdvancePvpTaskCfg;
                if (item != null)
                {
                    if (!this.mTaskType.Contains((int) item.TaskType))
                    {
                        this.mTaskType.Add((int) item.TaskType);
                    }
                    if (IsLoadNeedCompleteTask)
                    {
                        if (!this.mNeedCompleteTaskCfg.ContainsKey((int) item.TaskType))
                        {
                            List<AdvancePvpTaskCfg> list = new List<AdvancePvpTaskCfg> {
                                item
                            };
                            this.mNeedCompleteTaskCfg[(int) item.TaskType] = list;
                        }
                        else
                        {
                            this.mNeedCompleteTaskCfg[(int) item.TaskType].Add(item);
                        }
                    }
                    else if (!this.mAdvancePvpTask.ContainsKey((int) item.TaskType))
                    {
                        List<AdvancePvpTaskCfg> taskList = new List<AdvancePvpTaskCfg> {
                            item
                        };
                        this.mAdvancePvpTask[(int) item.TaskType] = taskList;
                    }
                    else
                    {
                        this.mAdvancePvpTask[(int) item.TaskType].Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// The server's is_match value becomes the stored flag, replacing any local CancelMatch
        /// change.
        /// </summary>
        private void MacthAdvancedPvpResponse_Handler(QProtoMessage msg)
        {
            MatchAdvancedPvpResponse rsp = msg.Msg as MatchAdvancedPvpResponse;
            this.IsInMatch = rsp.is_match;
            QEventCenter.Instance.SendEvent(QEventType.ADVANCEDPVP_MATCH_CHANGED, null);
        }

        /// <summary>
        /// Reads the open level from misc config on every call, unlike the cached
        /// OpenFunctionLevel. The reminder is on only in an active phase at or above that level; if
        /// the config is missing, no update is sent. Para1 must parse as an integer, since
        /// int.Parse throws otherwise.
        /// </summary>
        private void NewAdvancedRemind()
        {
            MiscCfg configById = CfgManager.GetConfigById<MiscCfg>(290011);
            if (configById != null)
            {
                int openLevel = int.Parse(configById.Para1);
                bool hasNew = false;
                if ((this.PvpStatus != AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT) && (QYPlayerInfoData.Instance.Level >= openLevel))
                {
                    hasNew = true;
                }
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { 
                    type = QRemindType.ADVANCEDPVP,
                    hasNew = hasNew
                });
            }
        }

        public bool IsInMatch
        {
            get
            {
                return this.isInMatch;
            }
            set
            {
                this.isInMatch = value;
            }
        }

        /// <summary>
        /// Stored on the player info object, so any code reading that object sees the same score.
        /// </summary>
        public int mTotalscore
        {
            get
            {
                return QYPlayerInfoData.Instance.PlayerInfo.advancedpvpScore;
            }
            set
            {
                QYPlayerInfoData.Instance.PlayerInfo.advancedpvpScore = value;
            }
        }

        /// <summary>
        /// Creates the instance on first access; after Destroy, the next access builds a new one.
        /// </summary>
        public static QAdvancedPVPData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QAdvancedPVPData();
                }
                return instance;
            }
        }

        /// <summary>
        /// Caches the parsed value after the first successful read; a missing config returns 0
        /// without caching, so later calls read again.
        /// </summary>
        public int OpenFunctionLevel
        {
            get
            {
                if (this.openFunctionLevel < 0)
                {
                    MiscCfg configById = CfgManager.GetConfigById<MiscCfg>(290011);
                    if (configById == null)
                    {
                        return 0;
                    }
                    this.openFunctionLevel = int.Parse(configById.Para1);
                }
                return this.openFunctionLevel;
            }
        }

        /// <summary>
        /// Selects which list IsInRank searches: the top four or the top two.
        /// </summary>
        private enum GetRankLocationType
        {
            em_FourIntoTwo,
            em_TwoIntoOne
        }
    }
}
