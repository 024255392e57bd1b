/*
 * Keeps the client-side model of the activity summary panel. It merges ActivitySummaryCfg rows
 * with the server's list of timing activity ids into per-type lists of ActivitySummaryParam, then
 * fills each entry's unlock state, display text and counters from other data singletons. It also
 * parses configured daily open and close slots to answer time queries for limited-time activities.
 * Server messages arrive through the handlers wired in RegisterMsgHandler. The timing-info
 * response rebuilds everything through InitData, so UpdateActivityState, UpdateActivityState2,
 * Sort and the time queries only give meaningful results after that rebuild. GM-opened activities
 * and the purchase gift bag are tracked from separate responses and pushes, each of which sends UI
 * events after updating state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ProtoBuf;
using System.Linq;

namespace MELVERIX
{
    /// <summary>
    /// Exposed to Lua as a single shared instance through Instance. It combines config rows, server
    /// responses and the state of other data singletons into the entries the activity summary panel
    /// shows.
    /// </summary>
    [ExportToLua]
    public class QActivitySummaryData : QBaseData
    {
        /// <summary>
        /// Every collection is created here so handlers and queries never meet a null list before
        /// the first server response. Guild fight starts unblocked until InitData decides
        /// otherwise.
        /// </summary>
        public QActivitySummaryData()
        {
            ActivitySummaryCfgDic = new Dictionary<int, ActivitySummaryCfg>();

            ActivitySummaryDic = new Dictionary<int, List<ActivitySummaryParam>>();

            GmOpenActivityInfo = new List<GmOpenActivityDto>();

            Activity2SummaryList = new List<ActivitySummaryParam>();

            openActivityTypeList = new List<int>();

            isGuildFightUnlock = true;
        }

        /// <summary>
        /// Created lazily on first access to Instance. Destroy sets it back to null, so the next
        /// access builds a fresh instance with empty collections and a -1 answer count.
        /// </summary>
        private static QActivitySummaryData instance;
        [ExportToLua]
        public static QActivitySummaryData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QActivitySummaryData();
                }

                return instance;
            }
        }

        /// <summary>
        /// Holds -1 until AnswerQuestionNum is assigned. UpdateActivityState prints this raw value
        /// as the current count and compares it with the weekly limit, so with -1 and a limit of 10
        /// the entry shows "-1/10" and still counts as having attempts left.
        /// </summary>
        private int mAnswerQuestionNum = -1;

        /// <summary>
        /// Keyed by MiscId, the function id. InitData adds only when the key is missing and never
        /// clears the dictionary, so the first config seen for a function id stays across rebuilds.
        /// The time parsing and GetDropExp index this dictionary directly.
        /// </summary>
        public Dictionary<int, ActivitySummaryCfg> ActivitySummaryCfgDic;

        /// <summary>
        /// Keyed by the config's Type cast to int. HasNewRemind reaches it as tabId + 1, and Sort
        /// indexes the Permanent and LimitTime keys directly.
        /// </summary>
        public Dictionary<int, List<ActivitySummaryParam>> ActivitySummaryDic;
        /// <summary>
        /// Replaced wholesale by the GM info response and push. GetGmOpenActivityDtoById scans it
        /// for the entry that is active now.
        /// </summary>
        private List<GmOpenActivityDto> GmOpenActivityInfo;
        /// <summary>
        /// Entries whose ShowType routes them to the second activity list. UpdateActivityState2
        /// sets their unlock state and dates, and GetUsedActivity2SummaryList filters it.
        /// </summary>
        private List<ActivitySummaryParam> Activity2SummaryList;

        /// <summary>
        /// Reset to true at the start of every InitData. It is cleared only when guild fight comes
        /// from the config fallback, and UpdateActivityState ANDs it into the guild fight entry's
        /// unlock result.
        /// </summary>
        [ExportToLua]
        public bool isGuildFightUnlock;

        protected override void DoInit()
        {
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Handlers are unregistered before the instance is dropped, so message and event callbacks
        /// no longer reach the old object once a new one is created.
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


        /// <summary>
        /// Every registration here has a matching call in UnregisterMsgHandler that passes the same
        /// method group. Any handler added here must be removed there too, or it keeps firing on a
        /// destroyed instance.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_TIME_OPEN_ACTIVITY_STATE, GetTimeOpenActivityStateResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_TIME_OPEN_ACTIVITY_STATE, GetTimeOpenActivityStatePush_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_TIMING_ACTIVITY_OPEN_INFO, GetTimingActivityOpenInfoResponse_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_CURRENT_TOWER, GetEtCurrentTowerResponse_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_GM_OPEN_ACTIVITY_INFO, GetGmOpenActivityInfo_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_OPEN_PURCHASE_PANEL, GetOpenPurcharsePanel_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_GM_OPEN_ACTIVITY_INFO, PushOpenAcyivityInfo_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_PURCHARSE_PROCESS, PushPurchaseProcess_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PURCHASE_GIFT_BAG_UNLOCK, PurchaseGiftBagUnlock_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.GetNewPlayerLevel, PlayerLevelUp_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_TIME_OPEN_ACTIVITY_STATE, GetTimeOpenActivityStateResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_TIME_OPEN_ACTIVITY_STATE, GetTimeOpenActivityStatePush_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_TIMING_ACTIVITY_OPEN_INFO, GetTimingActivityOpenInfoResponse_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_CURRENT_TOWER, GetEtCurrentTowerResponse_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_GM_OPEN_ACTIVITY_INFO, GetGmOpenActivityInfo_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_OPEN_PURCHASE_PANEL, GetOpenPurcharsePanel_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_GM_OPEN_ACTIVITY_INFO, PushOpenAcyivityInfo_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_PURCHARSE_PROCESS, PushPurchaseProcess_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PURCHASE_GIFT_BAG_UNLOCK, PurchaseGiftBagUnlock_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.GetNewPlayerLevel, PlayerLevelUp_Handler);
        }

        /// <summary>
        /// Returns only unlocked entries, ordered by ClockSerial ascending, as an ArrayList for
        /// Lua. isUnlock is written by UpdateActivityState2, so the result reflects the last time
        /// that method ran. For example, unlocked entries with ClockSerial 7 and 3 come back as 3
        /// then 7.
        /// </summary>
        [ExportToLua]
        public ArrayList GetUsedActivity2SummaryList()
        {
            ArrayList ret = new ArrayList();
            List<ActivitySummaryParam> activitySummaryList = new List<ActivitySummaryParam>();
            foreach (ActivitySummaryParam summary in Activity2SummaryList)
            {
                if (summary.isUnlock)
                {
                    activitySummaryList.Add(summary);
                }
            }
            // Subtraction gives a negative result when summary1 has the smaller ClockSerial, which
            // puts it first.
            activitySummaryList.Sort(delegate(ActivitySummaryParam summary1, ActivitySummaryParam summary2)
            {
                return summary1.Cfg.ClockSerial - summary2.Cfg.ClockSerial;
            });
            ret.AddRange(activitySummaryList);
            return ret;
        }

        /// <summary>
        /// The setter has side effects: it refreshes the answer-question remind dot and broadcasts
        /// ACTIVITYSUMMARY_EXP_UPDATE on every assignment, even when the value does not change.
        /// </summary>
        [ExportToLua]
        public int AnswerQuestionNum
        {
            get
            {
                return mAnswerQuestionNum;
            }
            set
            {
                mAnswerQuestionNum = value;
                QRemindParam remind_param = new QRemindParam();
                remind_param.type = QRemindType.ANSWER_QUESTION;
                // The remind dot shows only for a positive count, so 0 and the initial -1 both
                // clear it.
                remind_param.hasNew = mAnswerQuestionNum > 0;
                QNewEventRemindManager.Instance.UpdateRemind(remind_param);
                QEventCenter.Instance.SendEvent(QEventType.ACTIVITYSUMMARY_EXP_UPDATE);
            }
        }

        /// <summary>
        /// Rebuilds the shown lists in three passes over the config table. The first pass takes the
        /// configs the server listed, in table order. The second adds every Permanent config, plus
        /// each LimitTime config the server did not list, but only if no config already shown has
        /// the same MiscId. The third routes each shown config into ActivitySummaryDic and/or
        /// Activity2SummaryList by ShowType. Rebuilt entries start with default fields until
        /// UpdateActivityState or UpdateActivityState2 runs.
        /// </summary>
        private void InitData(List<int> timingActivityList)
        {
            ActivitySummaryDic.Clear();
            Activity2SummaryList.Clear();
            isGuildFightUnlock = true;
            IList<CfgBase> summaryList = CfgManager.GetConfig<ActivitySummaryCfg>();
            List<ActivitySummaryCfg> showList = new List<ActivitySummaryCfg>();
            for (int i = 0; i < summaryList.Count; i++)
            {
                ActivitySummaryCfg cfg = (ActivitySummaryCfg)summaryList[i];
                // Contains is a linear search, so this pass costs config rows times listed ids.
                if (timingActivityList.Contains(cfg.Id))
                {
                    showList.Add(cfg);
                    continue;
                }
            }
            for (int i = 0; i < summaryList.Count; i++)
            {
                ActivitySummaryCfg cfg = (ActivitySummaryCfg)summaryList[i];
                if (cfg.Type == (int)QActivityType.Permanent)//常开的一定显示
                {
                    showList.Add(cfg);
                    continue;
                }
                //不是常开的
                if (cfg.Type == (int)QActivityType.LimitTime && !timingActivityList.Contains(cfg.Id))
                {
                    // Deduplicates by MiscId rather than Id. For example, if the server listed
                    // config 5 whose MiscId is guild fight, a LimitTime config 9 with the same
                    // MiscId is skipped. If the server listed nothing for guild fight, config 9 is
                    // added as the fallback.
                    bool hasContainsMiscId = false;
                    for (int j = 0; j < showList.Count; j++)
                    {
                        if (showList[j].MiscId == cfg.MiscId)
                        {
                            hasContainsMiscId = true;
                            break;
                        }
                    }
                    if (!hasContainsMiscId)
                    {
                        showList.Add(cfg);
                        // Guild fight reaches this point only when it comes from the config
                        // fallback rather than the server list. The flag is cleared here and set
                        // true again at the start of each rebuild.
                        if (cfg.MiscId == (int)FunctionId.GUILD_FIGHT)
                        {
                            isGuildFightUnlock = false;
                        }
                    }
                }
            }

            // BothList configs fall into both branches below, so they appear in the typed
            // dictionary and in Activity2SummaryList as separate ActivitySummaryParam objects.
            for (int i = 0; i < showList.Count; i++)
            {
                ActivitySummaryCfg cfg = showList[i];
                if (cfg.ShowType == (int)QActivityShowType.WithExpList || cfg.ShowType == (int)QActivityShowType.BothList)
                {
                    // A list is created for a Type the first time one of its configs is seen.
                    // Later configs of that Type are appended in showList order.
                    if (!ActivitySummaryDic.ContainsKey((int)cfg.Type))
                    {
                        ActivitySummaryDic.Add((int)cfg.Type, new List<ActivitySummaryParam> { new ActivitySummaryParam() { Cfg = cfg } });
                    }
                    else
                    {
                        ActivitySummaryDic[(int)cfg.Type].Add(new ActivitySummaryParam() { Cfg = cfg });
                    }
                }

                if (cfg.ShowType == (int)QActivityShowType.Activity2ExpList || cfg.ShowType == (int)QActivityShowType.BothList)
                {
                    // An entry counts as really open unless its Start time is later than now. A
                    // Start of length 0 or 1 means no start limit, so the entry stays open.
                    bool isRealOpen = true;
                    string start = cfg.Start;
                    if (start.Length > 1)
                    {
                        // 判断是否到活动时间
                        DateTime previewTime = Convert.ToDateTime(start);
                        if (DateTime.Compare(QYGlobalData.Instance.GetCurrDateTime(), previewTime) < 0)
                        {
                            isRealOpen = false;
                        }
                    }

                    Activity2SummaryList.Add(new ActivitySummaryParam() { Cfg = cfg, isRealOpen = isRealOpen });
                }

                // The first config seen for a MiscId wins, here and across later rebuilds, because
                // the dictionary is never cleared.
                if (!ActivitySummaryCfgDic.ContainsKey(cfg.MiscId))
                {
                    ActivitySummaryCfgDic.Add(cfg.MiscId, cfg);
                }
            }
            // Must run after the loop above. Parsing indexes ActivitySummaryCfgDic by function id,
            // and ParseWeekTime looks the entry up in ActivitySummaryDic.
            InitActivityOpenAndCloseTimeDic();
        }

        [ExportToLua]
        public void UpdateActivityState()
        {
            foreach (KeyValuePair<int, List<ActivitySummaryParam>> pair in ActivitySummaryDic)
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    ActivitySummaryParam param = pair.Value[i];
                    if (param.Cfg.MiscId == (int)FunctionId.GUILD_FIGHT)
                    {
                        // Guild fight needs both the InitData flag and the normal function unlock
                        // check. Other entries use the unlock check alone.
                        param.isUnlock = isGuildFightUnlock && IsActivitySummaryFunctionUnlock(param);
                    }
                    else
                    {
                        param.isUnlock = IsActivitySummaryFunctionUnlock(param);
                    }

                    if (param.isUnlock)
                    {
                        // Each case below starts from this count label and either appends a green
                        // "[00ff00]...[-]" value to it or replaces it.
                        param.desc = QLanguage.GetLangCustom("Common_Count");

                        switch ((FunctionId)param.Cfg.MiscId)
                        {
                            case FunctionId.CHAPTER:
                            case FunctionId.GUARDIAN:
                            case FunctionId.DAILY_CHALLENGE:
                            case FunctionId.HUNT:
                                // These functions have no daily limit, so they append the no-limit
                                // text and leave hasLeftCount as it was.
                                param.desc += ("  [00ff00]" + QLanguage.GetLangCustom("Common_NoLimit") + "[-]");
                                break;
                            case FunctionId.GUILD:
                                // Replaces the label with weekly progress. For example, 3 finished
                                // tasks out of a comboMax of 5 shows "3/5" with hasLeftCount true.
                                // At 5/5 it becomes false.
                                param.desc = QLanguage.GetLangCustom("Common_Progress") + "  [00ff00]" + QGuildData.Instance.weekly_finishedTaskCount + "/" + QGuildData.Instance.comboMax + "[-]";
                                param.hasLeftCount = QGuildData.Instance.weekly_finishedTaskCount < (int)QGuildData.Instance.comboMax;
                                break;
                            case FunctionId.SLIME:
                            case FunctionId.TREASURE_CAT:
                                // SLIME reads activity config and record id 1, and TREASURE_CAT
                                // reads id 2. The text shows remaining over limit, so a Limit of 3
                                // with count 1 gives "2/3" and hasLeftCount true.
                                ActivityCfg activityCfg = CfgManager.GetConfigById<ActivityCfg>((param.Cfg.MiscId == (int)FunctionId.SLIME) ? 1 : 2);
                                QActivityData.ActivityRec rec = QActivityData.Instance.GetActivityRecord((param.Cfg.MiscId == (int)FunctionId.SLIME) ? 1 : 2);
                                param.desc += ("  [00ff00]" + (activityCfg.Limit - rec.count) + "/" + activityCfg.Limit + "[-]");

                                param.hasLeftCount = rec.count < activityCfg.Limit;
                                break;
                            case FunctionId.PVP:
                                // Shows current stamina over the arena's stamina limit. Attempts
                                // remain while stamina is above zero.
                                param.desc += ("  [00ff00]" + QYPlayerInfoData.Instance.Stamina + "/" + QPVPLadderArenaData.Instance.staminaLimit + "[-]");
                                param.hasLeftCount = QYPlayerInfoData.Instance.Stamina > 0;
                                break;
                            case FunctionId.ANSWER_QUESTION:
                                // num stays 0 when the misc config is missing. int.Parse throws if
                                // Para1 is not an integer. With a limit of 10 and 4 answered, the
                                // text is "4/10" and hasLeftCount is true because 10 > 4.
                                int num = 0;
                                MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscId.WEEKLY_ANSWER_QUESTION_NUMBER_LIMIT);
                                if (miscCfg != null)
                                {
                                    num = int.Parse(miscCfg.Para1);
                                }
                                param.hasLeftCount = num > mAnswerQuestionNum;
                                param.desc += "  [00ff00]" + mAnswerQuestionNum + "/" + num + "[-]";
                                break;
                            case FunctionId.CITY_RUINS:
                            case FunctionId.VIRTUAL_BATTLE:
                            case FunctionId.FALLEN_WELFARE:
                            case FunctionId.GUILD_FIGHT:
                            case FunctionId.WORLD_BOSS:
                            case FunctionId.REFRESH_MONSTER:
                            case FunctionId.REAL_PVP:
                            case FunctionId.ADVANCED_PVP:
                                // Timed activities get either the in-open text with leftOpenTime
                                // 0, or the next opening time. The zero makes open entries sort
                                // ahead of closed ones in the LimitTime sort.
                                bool isOpen = false;
                                string nextOpenTime = string.Empty;
                                JudgeOpen((FunctionId)param.Cfg.MiscId, out isOpen, out nextOpenTime);

                                if (isOpen)
                                {
                                    param.desc = QLanguage.GetLangCustom("Activity_InOpen");
                                    param.leftOpenTime = 0;
                                }
                                else
                                {
                                    param.desc = QLanguage.GetLangCustom("Activity_Open").Replace("%1", nextOpenTime);
                                    // Converts "hour:minute" into a clock number for sorting, not
                                    // a duration. "20:30" becomes 2030. An activity opening at
                                    // 00:30 the next day (30) therefore sorts before one at 23:00
                                    // today (2300).
                                    string[] times = nextOpenTime.Split(':');
                                    param.leftOpenTime = (int.Parse(times[0])) * 100 + int.Parse(times[1]);
                                }

                                break;
                            case FunctionId.ETERNAL_TOWER:
                                // The tower description is set only once a tower has been opened.
                                // Before that, the entry keeps the count label.
                                if (QYGlobalData.Instance.Et_OpenedMaxTower > 0)
                                {
                                    string str = QLanguage.GetLangCustom("EternalTower_Activity_Desc");
                                    str = str.Replace("%1", QLanguage.GetLang(LangConfig.ETERNALTOWERRESOURCE_NAME, QYGlobalData.Instance.Et_OpenedMaxTower));
                                    str = str.Replace("%2", QYGlobalData.Instance.Et_MaxTowerMaxFloor.ToString());
                                    param.desc = str;
                                }
                                break;
                            default:
                                break;
                        }
                        // The function id doubles as the remind type key. When the key is absent,
                        // hasNewRemind keeps its previous value.
                        if (QNewEventRemindManager.Instance.NewRemindDic.ContainsKey((QRemindType)param.Cfg.MiscId))
                        {
                            param.hasNewRemind = QNewEventRemindManager.Instance.NewRemindDic[(QRemindType)param.Cfg.MiscId].hasNew;
                        }
                    }
                    else
                    {
                        // Locked entries get per-config not-open text. hasLeftCount, leftOpenTime
                        // and hasNewRemind are not touched.
                        param.desc = QLanguage.GetLang(LangConfig.ACTIVITYSUMMARY_NOOPENDESC, param.Cfg.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Indexes the Permanent and LimitTime lists directly, so both types must have at least one
        /// shown config. A missing key throws KeyNotFoundException. Sort order depends on the
        /// isUnlock and hasLeftCount values written by UpdateActivityState.
        /// </summary>
        public void Sort()
        {
            // Permanent order: unlocked before locked. Among unlocked entries, the eternal tower
            // comes first, then entries with attempts left, then ascending config Id. Locked
            // entries follow ascending ClockSerial.
            ActivitySummaryDic[(int)QActivityType.Permanent].Sort(delegate(ActivitySummaryParam summary1, ActivitySummaryParam summary2)
            {
                int unlockIndex1 = summary1.isUnlock ? 1 : 0;
                int unlockIndex2 = summary2.isUnlock ? 1 : 0;
                int shopIndex1 = summary1.Cfg.MiscId == (int)FunctionId.ETERNAL_TOWER ? 1 : 0;
                int shopIndex2 = summary2.Cfg.MiscId == (int)FunctionId.ETERNAL_TOWER ? 1 : 0;
                // Each flag is 0 or 1, and subtracting the second from the first puts the entry
                // whose flag is 1 first.
                if (unlockIndex1 == unlockIndex2)
                {
                    if (unlockIndex1 == 1)
                    {
                        if (shopIndex1 == shopIndex2)
                        {
                            int leftCountIndex1 = summary1.hasLeftCount ? 1 : 0;
                            int leftCountIndex2 = summary2.hasLeftCount ? 1 : 0;
                            if (leftCountIndex1 == leftCountIndex2)
                            {
                                return summary1.Cfg.Id - summary2.Cfg.Id;
                            }
                            else
                            {
                                return leftCountIndex2 - leftCountIndex1;
                            }
                        }
                        else
                        {
                            return shopIndex2 - shopIndex1;
                        }
                    }
                    else
                    {
                        return summary1.Cfg.ClockSerial - summary2.Cfg.ClockSerial;
                    }
                }
                else
                {
                    return unlockIndex2 - unlockIndex1;
                }
            });

            //限时特惠排序
            ActivitySummaryDic[(int)QActivityType.LimitTime].Sort(delegate(ActivitySummaryParam summary1, ActivitySummaryParam summary2)
            {
                int unlockIndex1 = summary1.isUnlock ? 1 : 0;
                int unlockIndex2 = summary2.isUnlock ? 1 : 0;
                if (unlockIndex1 == unlockIndex2)
                {
                    if (unlockIndex1 == 1)
                    {
                        if (summary1.leftOpenTime == summary2.leftOpenTime)
                        {
                            return summary1.Cfg.Id - summary2.Cfg.Id;
                        }
                        else
                        {
                            return summary1.leftOpenTime - summary2.leftOpenTime;
                        }
                    }
                    else
                    {
                        return summary1.Cfg.ClockSerial - summary2.Cfg.ClockSerial;
                    }
                }
                else
                {
                    return unlockIndex2 - unlockIndex1;
                }

            });
        }

        /// <summary>
        /// Both outputs are reset first, so an activity that is closed and not listed below returns
        /// false with an empty time.
        /// </summary>
        private void JudgeOpen(FunctionId functionId, out bool isOpen, out string nextOpenTime)
        {
            isOpen = false;
            nextOpenTime = string.Empty;
            if (IsActivityInOpen(functionId))
            {
                isOpen = true;
            }
            else
            {
                // REAL_PVP and FALLEN_WELFARE take the next upcoming slot from the parsed times.
                // REFRESH_MONSTER asks its own data class. The remaining group always shows the
                // first slot of the day, whatever the current time is.
                switch (functionId)
                {
                    case FunctionId.REFRESH_MONSTER:
                        nextOpenTime = QRefreshMonsterData.Instance.GetNextOpenTime();
                        break;
                    case FunctionId.REAL_PVP:
                        nextOpenTime = GetNextOpenTimeDesc((int)FunctionId.REAL_PVP);
                        break;
                    case FunctionId.WORLD_BOSS:
                    case FunctionId.CITY_RUINS:
                    case FunctionId.VIRTUAL_BATTLE:
                    case FunctionId.ADVANCED_PVP:
                    case FunctionId.GUILD_FIGHT:
                        // Requires at least one parsed open slot for these ids, because slot 0 is
                        // read without a count check.
                        nextOpenTime = QCommon.GetTimeStringWithoutSec(ActivityOpenTimeDic[(int)functionId][0].Hour, ActivityOpenTimeDic[(int)functionId][0].Minute);
                        break;
                    case FunctionId.FALLEN_WELFARE:
                        nextOpenTime = GetNextOpenTimeDesc((int)FunctionId.FALLEN_WELFARE);
                        break;
                    default:
                        break;
                }
            }
        }

        public void RequestGetTimingActivityOpenInfo()
        {
            GetTimingActivityOpenInfoRequest msg = new GetTimingActivityOpenInfoRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_TIMING_ACTIVITY_OPEN_INFO, msg);
        }

        /// <summary>
        /// Replaces the whole summary model with the server's list of timing activity config ids.
        /// It does not call UpdateActivityState, so the new entries keep default unlock state and
        /// text until a caller does.
        /// </summary>
        private void GetTimingActivityOpenInfoResponse_Handler(QProtoMessage msg)
        {
            GetTimingActivityOpenInfoResponse response = (GetTimingActivityOpenInfoResponse)msg.Msg;
            InitData(response.activity_cfg_id);
        }

        public void RequestGetTimeOpenActivityState()
        {
            GetTimeOpenActivityStateRequest msg = new GetTimeOpenActivityStateRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_TIME_OPEN_ACTIVITY_STATE, msg);
        }

        /// <summary>
        /// Listeners receive the raw response before the open flags are recomputed.
        /// UPDATE_LIMITEDTIME_ACTIVITY_LIST fires after the recomputation inside
        /// InitActivity2InOpen.
        /// </summary>
        private void GetTimeOpenActivityStateResponse_Handler(QProtoMessage msg)
        {
            GetTimeOpenActivityStateResponse response = (GetTimeOpenActivityStateResponse)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.ACTIVITY2_EVENTLIST_RESPONE, response);
            InitActivity2InOpen(response);
        }

        /// <summary>
        /// As with the response, the raw push is broadcast first and the open flags are updated
        /// afterwards.
        /// </summary>
        private void GetTimeOpenActivityStatePush_Handler(QProtoMessage msg)
        {
            TimeOpenActivityStatePush response = (TimeOpenActivityStatePush)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.ACTIVITY2_EVENTLIST_PUSH, response);
            UpdateAcitvity2InOpen(response);
        }

        /// <summary>
        /// This is registered for GetNewPlayerLevel, and the event argument must be a boxed
        /// int level. Only an exact match with a required level triggers a refresh, so a level that
        /// skips past the threshold does not.
        /// </summary>
        private void PlayerLevelUp_Handler(object param)
        {
            int level = (int)param;
            // Only the eternal tower entry reacts to level changes. A locked entry waits for its
            // unlock level. An unlocked one waits for the next tower's required level.
            ActivitySummaryParam activitySummaryParam = FindParamByFunctionId((int)FunctionId.ETERNAL_TOWER);
            if (activitySummaryParam != null)
            {
                if (!activitySummaryParam.isUnlock)
                {
                    // OpenType is "id;level": its second field is compared with the player level.
                    string[] condition = activitySummaryParam.Cfg.OpenType.Split(';');
                    int requireLv = condition.Length > 1 ? int.Parse(condition[1]) : 0;
                    if (level == requireLv)
                    {
                        // The tower is requested together with a full rebuild, because crossing
                        // the unlock level changes which entries unlock.
                        RequestGetEternalTowerCurrTower();
                        RequestGetTimingActivityOpenInfo();
                    }
                }
                else
                {
                    // For example, if tower 3 is opened and its Next is tower 4 with RequireLevel
                    // 40, reaching exactly level 40 triggers RefreshEternalTowerState.
                    int currTowerId = QYGlobalData.Instance.Et_OpenedMaxTower;
                    if (currTowerId > 0)
                    {
                        EternalTowerResourceCfg currTowerResCfg = CfgManager.GetConfigById<EternalTowerResourceCfg>(currTowerId);
                        if (currTowerResCfg != null && currTowerResCfg.Next > 0)
                        {
                            EternalTowerResourceCfg nextTowerResCfg = CfgManager.GetConfigById<EternalTowerResourceCfg>(currTowerResCfg.Next);
                            if (nextTowerResCfg != null && level == nextTowerResCfg.RequireLevel)
                            {
                                RefreshEternalTowerState();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The selected tower is cleared before the request, so the reply's current tower is not
        /// overridden by a stale selection.
        /// </summary>
        public void RefreshEternalTowerState()
        {
            QYGlobalData.Instance.Et_SelectedTower = 0;
            RequestGetEternalTowerCurrTower();
        }

        public void RequestGetEternalTowerCurrTower()
        {
            GetCurrentTowerRequest msg = new GetCurrentTowerRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_CURRENT_TOWER, msg);
        }

        /// <summary>
        /// Stores the opened tower, the floor to move to and the maximum floor of the top tower.
        /// UpdateActivityState reads the first and last of these for the tower text.
        /// </summary>
        private void GetEtCurrentTowerResponse_Handler(QProtoMessage msg)
        {
            GetCurrentTowerResponse response = (GetCurrentTowerResponse)msg.Msg;
            QYGlobalData.Instance.Et_OpenedMaxTower = response.current_tower;
            QYGlobalData.Instance.Et_MoveToFloor = response.max_floor;
            QYGlobalData.Instance.Et_MaxTowerMaxFloor = response.step_max_floor;
        }

        /// <summary>
        /// Returns false when the entry is missing or locked, using the isUnlock value from the
        /// last UpdateActivityState. Otherwise it asks the owning data class. Function ids with no
        /// case here always report false.
        /// </summary>
        public bool IsActivityInOpen(FunctionId functionId)
        {
            bool isInOpen = false;
            ActivitySummaryParam param = FindParamByFunctionId((int)functionId);
            if (param != null && param.isUnlock)
            {
                switch ((FunctionId)param.Cfg.MiscId)
                {
                    case FunctionId.REFRESH_MONSTER:
                        isInOpen = QRefreshMonsterData.Instance.mIsCrusadeState;
                        break;
                    case FunctionId.ADVANCED_PVP:
                        isInOpen = (QAdvancedPVPData.Instance.PvpStatus != AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT);
                        break;
                    case FunctionId.REAL_PVP:
                        isInOpen = QRealPVPData.Instance.IsOpened;
                        break;
                    case FunctionId.WORLD_BOSS:
                        isInOpen = QWorldBossData.Instance.worldBossState == QWorldBossData.WorldBossState.OpenWorldActive;
                        break;
                    case FunctionId.VIRTUAL_BATTLE:
                        isInOpen = QVirtualBattleData.Instance.IsVirtualBattleOpen();
                        break;
                    case FunctionId.CITY_RUINS:
                        isInOpen = QCityRuinsData.Instance.IsOpen;
                        break;

                    case FunctionId.FALLEN_WELFARE:
                        isInOpen = QFallenWelfareData.Instance.IsFallenWelfareOpened;
                        break;
                    case FunctionId.GUILD_FIGHT:
                        isInOpen = QGuildFightData.Instance.IsOpen;
                        break;
                    default:
                        break;
                }
            }
            return isInOpen;
        }

        /// <summary>
        /// Tab indexes are zero-based while activity types start at 1, so tabId 0 checks type 1.
        /// Returns true when any entry of that type has a new remind.
        /// </summary>
        public bool HasNewRemind(int tabId)
        {
            int type = tabId + 1;
            if (ActivitySummaryDic.ContainsKey(type))
            {
                for (int i = 0; i < ActivitySummaryDic[type].Count; i++)
                {
                    if (ActivitySummaryDic[type][i].hasNewRemind)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region LimitedTime

        /// <summary>
        /// Every id here must have an entry in ActivitySummaryCfgDic when
        /// InitActivityOpenAndCloseTimeDic runs, because parsing indexes that dictionary without
        /// checking.
        /// </summary>
        public readonly List<int> LimitTimeActivityList = new List<int>
        {
            (int)FunctionId.REFRESH_MONSTER,(int)FunctionId.REAL_PVP,(int)FunctionId.ADVANCED_PVP,(int)FunctionId.WORLD_BOSS,(int)FunctionId.CITY_RUINS,(int)FunctionId.VIRTUAL_BATTLE,(int)FunctionId.FALLEN_WELFARE,(int)FunctionId.GUILD_FIGHT,(int)FunctionId.DANCING_FEVER,(int)FunctionId.SEAPEOPLE_CELEBRATION
        };

        /// <summary>
        /// 限时开始/结束时间
        /// </summary>
        public Dictionary<int, List<QTimeStruct>> ActivityOpenTimeDic = new Dictionary<int, List<QTimeStruct>>();
        /// <summary>
        /// Kept index-aligned with ActivityOpenTimeDic: slot i opens at open[i] and closes at
        /// close[i]. GetOpenTimeDesc relies on that pairing.
        /// </summary>
        private Dictionary<int, List<QTimeStruct>> ActivityCloseTimeDic = new Dictionary<int, List<QTimeStruct>>();

        /// <summary>
        /// Both dictionaries are cleared first, so the Add calls below do not hit duplicate keys on
        /// a rebuild.
        /// </summary>
        private void InitActivityOpenAndCloseTimeDic()
        {
            ActivityOpenTimeDic.Clear();
            ActivityCloseTimeDic.Clear();
            for (int i = 0; i < LimitTimeActivityList.Count; i++)
            {
                int functionId = LimitTimeActivityList[i];
                ActivityOpenTimeDic.Add(functionId, new List<QTimeStruct>());
                ActivityCloseTimeDic.Add(functionId, new List<QTimeStruct>());
                ParseActivityOpenAndCloseTime(functionId);
            }
        }

        /// <summary>
        /// OpenTime holds semicolon-separated HHMM values in open;close pairs. For example,
        /// "1200;1300;2000;2130" yields slots 12:00-13:00 and 20:00-21:30. Text without a semicolon
        /// leaves both lists empty, and the time queries then return 0 or an empty string.
        /// </summary>
        private void ParseActivityOpenAndCloseTime(int functionId)
        {
            if (ActivitySummaryCfgDic[functionId].OpenTime.Contains(";"))
            {
                // A weekday list with fewer than 7 fields means the activity runs only on some
                // days. The same openWeeks list is shared by every slot of this activity.
                bool haveWeekLimit = ActivitySummaryCfgDic[functionId].OpenTimeWeek.Split(';').Length < 7;
                List<int> openWeeks = new List<int>();
                if (haveWeekLimit)
                {
                    ParseWeekTime(ref openWeeks, functionId);
                }
                string[] times = ActivitySummaryCfgDic[functionId].OpenTime.Split(';');
                for (int i = 0; i < times.Length; i += 2)
                {
                    int openTime = int.Parse(times[i]);
                    int closeTime = int.Parse(times[i + 1]);
                    if (haveWeekLimit)
                    {
                        // Integer division and remainder split HHMM: 2130 gives Hour 21 and Minute
                        // 30.
                        ActivityOpenTimeDic[functionId].Add(new QTimeStruct() { Hour = (openTime / 100), Minute = (openTime % 100), isWeeks = true, weeks = openWeeks });
                        ActivityCloseTimeDic[functionId].Add(new QTimeStruct() { Hour = (closeTime / 100), Minute = (closeTime % 100), isWeeks = true, weeks = openWeeks });
                    }
                    else
                    {
                        ActivityOpenTimeDic[functionId].Add(new QTimeStruct() { Hour = (openTime / 100), Minute = (openTime % 100) });
                        ActivityCloseTimeDic[functionId].Add(new QTimeStruct() { Hour = (closeTime / 100), Minute = (closeTime % 100) });
                    }
                }
            }
        }

        /// <summary>
        /// Reads OpenTimeWeek through the entry found in ActivitySummaryDic, so the activity must
        /// be among the shown configs. Each semicolon field is parsed with int.Parse.
        /// </summary>
        private void ParseWeekTime(ref List<int> openWeeks, int functionId)
        {
            ActivitySummaryParam param = FindParamByFunctionId(functionId);
            string[] weeks = param.Cfg.OpenTimeWeek.Split(';');
            for (int i = 0; i < weeks.Length; i++)
            {
                openWeeks.Add(int.Parse(weeks[i]));
            }
        }

        /// <summary>
        /// Returns the seconds until the next opening. It takes the first slot later than now
        /// today. When none is later, it counts to the first slot tomorrow. Slots are assumed to be
        /// in ascending order, weekday limits are not consulted, and an empty list gives 0.
        /// </summary>
        [ExportToLua]
        public int GetLeftOpenTime(int functionId)
        {
            List<QTimeStruct> openTimeList = ActivityOpenTimeDic[functionId];
            int leftTime = 0;
            DateTime currDateTime = QYGlobalData.Instance.GetCurrDateTime();
            for (int i = 0; i < openTimeList.Count; i++)
            {
                if (currDateTime.Hour < openTimeList[i].Hour || (currDateTime.Hour == openTimeList[i].Hour && currDateTime.Minute < openTimeList[i].Minute))
                {
                    // Now 11:30:20 with a slot at 12:00 gives 1*3600 + (-30)*60 - 20 = 1780
                    // seconds, which is 29 minutes 40 seconds.
                    leftTime = (openTimeList[i].Hour - currDateTime.Hour) * 3600 + (openTimeList[i].Minute - currDateTime.Minute) * 60 + (0 - currDateTime.Second);
                    break;
                }
                else
                {
                    if (i == openTimeList.Count - 1)
                    {
                        // Now 21:10:15 with slots at 12:00 and 20:00 gives (24-21)*3600 - 10*60 +
                        // 12*3600 - 15 = 53385 seconds, which is 14 hours 49 minutes 45 seconds
                        // until noon tomorrow.
                        leftTime = (24 - currDateTime.Hour) * 3600 - currDateTime.Minute * 60 + (openTimeList[0].Hour * 3600 + openTimeList[0].Minute * 60) + (0 - currDateTime.Second);
                    }
                    continue;
                }
            }
            return leftTime;
        }

        /// <summary>
        /// Returns the seconds until the first close time later than now today. It returns 0 when
        /// every close time has passed or no slots exist. It does not check whether the activity is
        /// currently inside a slot.
        /// </summary>
        [ExportToLua]
        public int GetLeftCloseTime(int functionId)
        {
            List<QTimeStruct> closeTimeList = ActivityCloseTimeDic[functionId];
            int leftTime = 0;
            DateTime currDateTime = QYGlobalData.Instance.GetCurrDateTime();
            for (int i = 0; i < closeTimeList.Count; i++)
            {
                if (currDateTime.Hour < closeTimeList[i].Hour || (currDateTime.Hour == closeTimeList[i].Hour && currDateTime.Minute < closeTimeList[i].Minute))
                {
                    leftTime = (closeTimeList[i].Hour - currDateTime.Hour) * 3600 + (closeTimeList[i].Minute - currDateTime.Minute) * 60 + (0 - currDateTime.Second);
                    break;
                }
                else
                {
                    continue;
                }
            }
            return leftTime;
        }

        /// <summary>
        /// Uses the same slot choice as GetLeftOpenTime, including the wrap to the first slot
        /// tomorrow, but returns the formatted hour and minute. It returns an empty string when
        /// there are no slots.
        /// </summary>
        private string GetNextOpenTimeDesc(int functionId)
        {
            List<QTimeStruct> openTimeList = ActivityOpenTimeDic[functionId];
            string nextTime = string.Empty;
            DateTime currDateTime = QYGlobalData.Instance.GetCurrDateTime();
            for (int i = 0; i < openTimeList.Count; i++)
            {
                if (currDateTime.Hour < openTimeList[i].Hour || (currDateTime.Hour == openTimeList[i].Hour && currDateTime.Minute < openTimeList[i].Minute))
                {
                    nextTime = QCommon.GetTimeStringWithoutSec(openTimeList[i].Hour, openTimeList[i].Minute);
                    break;
                }
                else
                {
                    if (i == openTimeList.Count - 1)
                    {
                        nextTime = QCommon.GetTimeStringWithoutSec(openTimeList[0].Hour, openTimeList[0].Minute);
                    }
                    continue;
                }
            }
            return nextTime;
        }

        /// <summary>
        /// Joins each slot as open time, hyphen, close time, with a single space between slots. For
        /// the pairs above, that is the 12:00 slot followed by the 20:00 slot.
        /// </summary>
        [ExportToLua]
        public string GetOpenTimeDesc(int functionId)
        {
            List<QTimeStruct> openTimeList = ActivityOpenTimeDic[functionId];
            List<QTimeStruct> closeTimeList = ActivityCloseTimeDic[functionId];
            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < openTimeList.Count; i++)
            {
                strBuilder.Append(QCommon.GetTimeStringWithoutSec(openTimeList[i].Hour, openTimeList[i].Minute));
                strBuilder.Append("-");
                strBuilder.Append(QCommon.GetTimeStringWithoutSec(closeTimeList[i].Hour, closeTimeList[i].Minute));
                if (i < openTimeList.Count - 1)
                {
                    strBuilder.Append(" ");
                }
            }

            return strBuilder.ToString();
        }

        #endregion

        #region LimitedTime2

        /// <summary>
        /// Pairs an activity with other function ids that share its open flag in Activity2InOpen.
        /// </summary>
        private class ActivityWithRef
        {
            public int ActivityId;
            public List<int> RefActivityId;
        }

        /// <summary>
        /// A lookup for FALLEN_WELFARE through IsActivity2InOpen returns DANCING_FEVER's flag.
        /// SEAPEOPLE_CELEBRATION has no referenced ids, so RefActivityId stays null.
        /// </summary>
        private readonly List<ActivityWithRef> LimitTimeActivityList2 = new List<ActivityWithRef>
        {
            new ActivityWithRef()
            {
                ActivityId = (int)FunctionId.DANCING_FEVER,RefActivityId = new List<int>{(int)FunctionId.FALLEN_WELFARE}
            },
            new ActivityWithRef()
            {
                ActivityId = (int)FunctionId.SEAPEOPLE_CELEBRATION,
            }
        };

        /// <summary>
        /// An entry is unlocked only when its function unlock check passes and its open flag is
        /// set. The date range and second description are rewritten on every call.
        /// </summary>
        [ExportToLua]
        public void UpdateActivityState2()
        {
            foreach (ActivitySummaryParam summary in Activity2SummaryList)
            {
                summary.isUnlock = IsActivity2Unlock(summary.Cfg.MiscId) && IsActivity2InOpen(summary.Cfg.MiscId);
                summary.desc = Activity2Date2DateTimeStr(summary.Cfg.Start, summary.Cfg.Finish);
                summary.desc1 = QLanguage.GetLang(LangConfig.ACTIVITYSUMMARY_ACTIVITYDESC1, summary.Cfg.Id);

            }
        }

        /// <summary>
        /// Takes characters 2-3, 5-6 and 8-9 of each date, so text shaped like "yyyy-mm-dd..."
        /// becomes "yy.mm.dd-yy.mm.dd". Text shorter than 10 characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string Activity2Date2DateTimeStr(string start, string finish)
        {
            string ret = string.Format("{0}.{1}.{2}-{3}.{4}.{5}",
            start.Substring(2, 2), start.Substring(5, 2), start.Substring(8, 2),
            finish.Substring(2, 2), finish.Substring(5, 2), finish.Substring(8, 2));
            return ret;
        }

        /// <summary>
        /// True as soon as any activity in LimitTimeActivityList2 is both unlocked and flagged
        /// open.
        /// </summary>
        public bool IsActivitySummary2Unlock
        {
            get
            {
                foreach (ActivityWithRef awr in LimitTimeActivityList2)
                {
                    if (IsActivity2Unlock(awr.ActivityId) && IsActivity2InOpen(awr.ActivityId))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Searches Activity2SummaryList rather than ActivitySummaryDic, then recomputes unlock
        /// from config instead of reading the cached isUnlock.
        /// </summary>
        public bool IsActivity2Unlock(int functionId)
        {
            ActivitySummaryParam param = FindParam2ByFunctionId(functionId);
            if (param != null)
            {
                return IsActivitySummaryFunctionUnlock(param);
            }
            return false;
        }

        public ActivitySummaryParam FindParam2ByFunctionId(int function_id)
        {
            foreach (ActivitySummaryParam param in Activity2SummaryList)
            {
                if (function_id == param.Cfg.MiscId)
                {
                    return param;
                }
            }
            return null;
        }

        #endregion

        #region Huodong2

        /// <summary>
        /// Its keys are exactly the ActivityIds in LimitTimeActivityList2. IsActivity2InOpen
        /// indexes it by ActivityId, so a new entry there needs a key here.
        /// </summary>
        private readonly Dictionary<int, bool> Activity2InOpen = new Dictionary<int, bool> { { (int)FunctionId.DANCING_FEVER, false }, { (int)FunctionId.SEAPEOPLE_CELEBRATION, false } };
        private List<int> openActivityTypeList;

        /// <summary>
        /// The id matches either an activity itself or one of its referenced ids. Ids matching
        /// neither report closed.
        /// </summary>
        private bool IsActivity2InOpen(int id)
        {
            foreach (ActivityWithRef awr in LimitTimeActivityList2)
            {
                if (awr.ActivityId == id || (awr.RefActivityId != null && awr.RefActivityId.IndexOf(id) != -1))
                {
                    return this.Activity2InOpen[awr.ActivityId];
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds both open flags from the server's list of open activity types. DANCING_FEVER
        /// follows that list only. SEAPEOPLE_CELEBRATION is also open when now falls inside its
        /// configured preview-to-finish window. Both activities need ActivitySummaryCfgDic entries.
        /// </summary>
        private void InitActivity2InOpen(object param)
        {
            GetTimeOpenActivityStateResponse response = (GetTimeOpenActivityStateResponse)param;

            this.openActivityTypeList = response.open_activity_type;
            foreach (ActivityWithRef awr in LimitTimeActivityList2)
            {
                bool isRealOpen = false;

                string start = ActivitySummaryCfgDic[awr.ActivityId].PreviewTime;
                string finish = ActivitySummaryCfgDic[awr.ActivityId].Finish;
                // A PreviewTime of length 0 or 1 skips the date check and leaves isRealOpen false.
                // Finish is then not parsed.
                if (start.Length > 1)
                {
                    // 判断是否到活动时间
                    DateTime previewTime = Convert.ToDateTime(start);
                    DateTime finishTime = Convert.ToDateTime(finish);
                    // Both comparisons are strict, so the exact preview or finish moment counts as
                    // not open.
                    if (DateTime.Compare(QYGlobalData.Instance.GetCurrDateTime(), previewTime) > 0 && DateTime.Compare(QYGlobalData.Instance.GetCurrDateTime(), finishTime) < 0)
                    {
                        isRealOpen = true;
                    }
                }

                switch (awr.ActivityId)
                {
                    case (int)FunctionId.DANCING_FEVER:
                        Activity2InOpen[(int)FunctionId.DANCING_FEVER] = openActivityTypeList.Contains((int)QLimitTimeActivityType.DanceCelebrations);
                        break;
                    case (int)FunctionId.SEAPEOPLE_CELEBRATION:
                        Activity2InOpen[(int)FunctionId.SEAPEOPLE_CELEBRATION] = (openActivityTypeList.Contains((int)QLimitTimeActivityType.SeapeopleCelebrtation) || isRealOpen);
                        break;
                    default:
                        break;
                }
            }
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_LIMITEDTIME_ACTIVITY_LIST);
            // Refreshes the second list's unlock state and dates after the flags change. Listeners
            // to the event fired just above see the new flags but the previous entry state.
            UpdateActivityState2();
        }


        /// <summary>
        /// Only a dance-celebration push changes a flag. Other activity types just refresh the
        /// list. UpdateActivityState2 is not called here, so the isUnlock values in
        /// Activity2SummaryList keep their previous state until it runs.
        /// </summary>
        private void UpdateAcitvity2InOpen(object param)
        {
            TimeOpenActivityStatePush response = (TimeOpenActivityStatePush)param;
            if (response.activity_type == (int)QLimitTimeActivityType.DanceCelebrations)
            {
                Activity2InOpen[(int)FunctionId.DANCING_FEVER] = response.is_opened;
            }
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_LIMITEDTIME_ACTIVITY_LIST);
        }

        #endregion

        #region Normal

        public bool IsActivityUnlock(int functionId)//专门为了活动奖励中打开开服活动，过滤掉活动不显示的功能Id
        {
            ActivitySummaryParam param = FindParamByFunctionId(functionId);
            if (param != null)
            {
                return IsActivitySummaryFunctionUnlock(param);
            }
            return false;
        }

        /// <summary>
        /// Returns the first entry with this MiscId, in the dictionary's enumeration order, or null
        /// when no shown config has it.
        /// </summary>
        public ActivitySummaryParam FindParamByFunctionId(int function_id)
        {
            foreach (KeyValuePair<int, List<ActivitySummaryParam>> pair in ActivitySummaryDic)
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    ActivitySummaryParam param = pair.Value[i];
                    if (function_id == param.Cfg.MiscId)
                    {
                        return param;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Null-safe for Lua: an activity that is not shown reports locked.
        /// </summary>
        [ExportToLua]
        public bool IsActivitySummaryFunctionUnlockForLua(int functionId)
        {
            ActivitySummaryParam param = FindParamByFunctionId(functionId);
            return param != null && IsActivitySummaryFunctionUnlock(param);
        }

        /// <summary>
        /// OpenType "id;level" checks both parts with UnlockType.All. A single field checks only
        /// the id, with IdAndPlayerLv. For example, "101;30" gives requireId 101 and requireLv 30.
        /// A field TryParse cannot read stays 0.
        /// </summary>
        private bool IsActivitySummaryFunctionUnlock(ActivitySummaryParam param)
        {
            string[] require = param.Cfg.OpenType.Split(';');
            int requireId = 0;
            int requireLv = 0;
            QTaskDataNew.UnlockType unlockType;

            if (require.Length > 1)
            {
                int.TryParse(require[0], out requireId);
                int.TryParse(require[1], out requireLv);
                unlockType = QTaskDataNew.UnlockType.All;
            }
            else
            {
                int.TryParse(require[0], out requireId);
                unlockType = QTaskDataNew.UnlockType.IdAndPlayerLv;
            }
            return QTaskDataNew.IsFunctionUnlock(param.Cfg.MiscId, requireId, requireLv, unlockType);
        }

        #endregion

        #region DropExp

        /// <summary>
        /// Gathers the drop-exp map lists of the open activities in a fixed order: fallen welfare,
        /// city ruins, guild fight. It starts the exp timer for the first map that matches the
        /// player's current map while no battle has been encountered. When nothing matches, any
        /// existing timer is left running.
        /// </summary>
        public void GetDropExp()
        {
            List<int> mapIdList = new List<int>();
            if (QFallenWelfareData.Instance.IsFallenWelfareOpened)
            {
                ActivitySummaryCfg cfg = ActivitySummaryCfgDic[(int)FunctionId.FALLEN_WELFARE];
                mapIdList.AddRange(cfg.DropExpMapList);
            }
            if (QCityRuinsData.Instance.IsOpen)
            {
                ActivitySummaryCfg cfg = ActivitySummaryCfgDic[(int)FunctionId.CITY_RUINS];
                mapIdList.AddRange(cfg.DropExpMapList);
            }
            if (QGuildFightData.Instance.IsOpen)
            {
                ActivitySummaryCfg cfg = ActivitySummaryCfgDic[(int)FunctionId.GUILD_FIGHT];
                mapIdList.AddRange(cfg.DropExpMapList);
            }
            //模糊的假如在地图当中，几个函数生效
            for (int i = 0; i < mapIdList.Count; i++)
            {
                AutoGainExpCfg autoGainExpCfg = CfgManager.GetConfigById<AutoGainExpCfg>(mapIdList[i]);
                if (QYGlobalData.Instance.CurrentMapId == autoGainExpCfg.MapId && !QYGlobalData.Instance.encounteredBattle)
                {
                    // The previous timer is removed before a new one is scheduled, so repeated
                    // calls replace it instead of adding another.
                    QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_FALLENWELFARE_GET_EXP);
                    // Whichever activity's map matched, the timer callback requests fallen welfare
                    // exp.
                    QEventCenter.Instance.SendTimerActionEvent(QEventType.EVENT_FALLENWELFARE_GET_EXP, delegate(object newValue)
                    {
                        QFallenWelfareData.Instance.RequestGetFallenWelfareExp();
                    }, null, autoGainExpCfg.Frequency, false);

                    // is_show is true only for ShowType 1. duration repeats the timer frequency so
                    // the UI can show the interval.
                    Dictionary<string, object> param = new Dictionary<string, object> { { "is_show", autoGainExpCfg.ShowType == 1 }, { "duration", autoGainExpCfg.Frequency } };
                    QEventCenter.Instance.SendEvent(QEventType.FALLEN_WELFARE_DROP_INFO, param);
                    // Stops at the first match, so at most one timer and one info event come from
                    // each call.
                    break;
                }
            }

        }

        #endregion

        #region GmOpenActivity

        public void RequestGetGmOpenActivityInfo()
        {
            GetGmOpenActivityInfoRequest msg = new GetGmOpenActivityInfoRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_GM_OPEN_ACTIVITY_INFO, msg);
        }

        /// <summary>
        /// Replaces the list silently. Unlike the push below, the response sends no event.
        /// </summary>
        private void GetGmOpenActivityInfo_Handler(QProtoMessage msg)
        {
            GetGmOpenActivityInfoResponse response = (GetGmOpenActivityInfoResponse)msg.Msg;
            GmOpenActivityInfo = response.gm_activity_dto;
        }

        /// <summary>
        /// After replacing the list, it asks for the purchase panel state only when the gift bag is
        /// currently open for this player. The limited-time list is refreshed either way.
        /// </summary>
        private void PushOpenAcyivityInfo_Handler(QProtoMessage msg)
        {
            GmOpenActivityInfoPush push = (GmOpenActivityInfoPush)msg.Msg;
            GmOpenActivityInfo = push.gm_activity_dto;
            if (CheckActivityIsOpenByActivityTime((int)FunctionId.LIMIT_PURCHASEGIFTBAG))
            {
                RequestOpenPurchasePanel();
            }
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_LIMITEDTIME_ACTIVITY_LIST);
        }

        /// <summary>
        /// Returns the first entry whose server type maps to this function id and whose window
        /// contains now. The begin time is inclusive and the end time exclusive. Returns null when
        /// no such entry exists.
        /// </summary>
        [ExportToLua]
        public GmOpenActivityDto GetGmOpenActivityDtoById(int functionId)
        {
            int currTime = QYGlobalData.Instance.GetCurrTime();
            for (int i = 0; i < GmOpenActivityInfo.Count; i++)
            {
                GmOpenActivityDto dto = GmOpenActivityInfo[i];
                if (functionId == GmOpenActivityTypeToFunctionIdID(dto.function_id) && dto.begin_time <= currTime && currTime < dto.end_time)
                {
                    return dto;
                }
            }
            return null;
        }

        /// <summary>
        /// Converts server activity types to function ids. Types 10, 11 and 14 map to SKY_TREASURE,
        /// LIMIT_PURCHASEGIFTBAG and FACTION_CONTEND. Any other type maps to 0.
        /// </summary>
        private int GmOpenActivityTypeToFunctionIdID(int type)
        {
            int functionId = 0;
            switch (type)
            {
                case 10:
                    functionId = (int)FunctionId.SKY_TREASURE;
                    break;
                case 11:
                    functionId = (int)FunctionId.LIMIT_PURCHASEGIFTBAG;
                    break;
                case 14:
                    functionId = (int)FunctionId.FACTION_CONTEND;
                    break;
                default:
                    break;
            }
            return functionId;
        }

        #endregion

        #region NormalActivity

        /// <summary>
        /// Answers per function id whether the activity is available now. Ids without a case, and
        /// any case that breaks out, return false.
        /// </summary>
        public bool CheckActivityIsOpenByActivityTime(int functionId)
        {
            int currTime = QYGlobalData.Instance.GetCurrTime();
            switch (functionId)
            {
                case (int)FunctionId.LIMIT_DIAMONDS:
                    MiscCfg doubleDiamondMiscCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscId.DOUBLEDIAMONDS);
                    if (doubleDiamondMiscCfg != null)
                    {
                        // The level gate comes before the date window. Para1 and Para2 are turned
                        // into timestamps, and the window includes its start and excludes its end.
                        int limitLevel = int.Parse(doubleDiamondMiscCfg.Para3);
                        if (QYPlayerInfoData.Instance.Level < limitLevel)
                        {
                            return false;
                        }
                        int beginTime = QCommon.ActivityOpenDate2TimeStamp(doubleDiamondMiscCfg.Para1);
                        int endTime = QCommon.ActivityOpenDate2TimeStamp(doubleDiamondMiscCfg.Para2);
                        if (beginTime <= currTime && currTime < endTime)
                        {
                            return true;
                        }
                        return false;
                    }
                    break;
                case (int)FunctionId.HAI_YAO_XI_LA:
                    int haiyaoTime = QRefreshMonsterData.Instance.GetHaiYaoRecentlyOpenTime();
                    // This case never returns true. It only schedules the broadcast notice when
                    // the next opening is positive and at most 10 in the units
                    // GetHaiYaoRecentlyOpenTime returns, with that value as the timer delay.
                    if (haiyaoTime > 0 && haiyaoTime <= 10f)
                    {
                        QEventCenter.Instance.SendTimerHandlerEvent(QEventType.PLAY_NOTICE, PlayActivityOpenNotice, (int)FunctionId.HAI_YAO_XI_LA, haiyaoTime, 1);
                    }
                    break;
                case (int)FunctionId.SKY_TREASURE:
                    GmOpenActivityDto skyTreatSureDto = GetGmOpenActivityDtoById((int)FunctionId.SKY_TREASURE);
                    if (skyTreatSureDto != null)
                    {
                        MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscId.SKYTREASURE);
                        // Needs an active GM entry and a player level of at least Para1 of the sky
                        // treasure misc config.
                        if (QYPlayerInfoData.Instance.Level >= int.Parse(miscCfg.Para1))
                        {
                            return true;
                        }
                    }
                    break;
                case (int)FunctionId.LIMIT_PURCHASEGIFTBAG:
                    GmOpenActivityDto limitPurchaseGiftBagGmOpenDto = GetGmOpenActivityDtoById((int)FunctionId.LIMIT_PURCHASEGIFTBAG);
                    if (limitPurchaseGiftBagGmOpenDto != null && QYPlayerInfoData.Instance.Level >= limitPurchaseGiftBagGmOpenDto.level_limit)
                    {
                        // PurcharseData is null until the first panel response. A finished
                        // purchase blocks only the same activity id, so a new GM activity id opens
                        // the bag again.
                        if (PurcharseData != null && limitPurchaseGiftBagGmOpenDto.activity_id == PurcharseData.ActivityId && PurcharseData.IsBuyFinish)
                        {
                            return false;
                        }
                        return true;
                    }
                    break;
                case (int)FunctionId.FACTION_CONTEND:
                    GmOpenActivityDto factionContendDto = GetGmOpenActivityDtoById((int)FunctionId.FACTION_CONTEND);
                    if(factionContendDto != null)
                    {
                        // The open-time text is written only once, from the first active entry.
                        // Later calls leave it unchanged.
                        if(string.IsNullOrEmpty(QYGlobalData.Instance.GroupPurchaseOpenTime))
                        {
                            QYGlobalData.Instance.GroupPurchaseOpenTime = QCommon.TimeStamp2DateStr(factionContendDto.begin_time) + "-" + QCommon.TimeStamp2DateStr(factionContendDto.end_time);
                        }
                        return true;
                    }
                    return false;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Timer callback: the parameter is the boxed function id passed when the notice was
        /// scheduled. Only HAI_YAO_XI_LA produces a broadcast.
        /// </summary>
        private void PlayActivityOpenNotice(object param)
        {
            int functionId = (int)param;
            string msg;
            switch (functionId)
            {
                case (int)FunctionId.HAI_YAO_XI_LA:
                    msg = QLanguage.GetLangCustom("Mecha_intrusion");
                    QEventCenter.Instance.SendEvent(QEventType.BROADCAST_UI_NEW_MSG, msg);
                    break;
                default:
                    break;
            }
        }



        #endregion

        #region PurchaseGiftBag

        /// <summary>
        /// Last known gift bag state from the panel response and process pushes: the current tier,
        /// the activity id it belongs to, and whether buying is finished.
        /// </summary>
        private class PurcharseGiftData
        {
            public MoneyPurcharseGiftCfgDto Dto;
            public int ActivityId;
            public bool IsBuyFinish;

            public void SetInfo(MoneyPurcharseGiftCfgDto GiftDto, int Id, bool Compelte)
            {
                Dto = GiftDto;
                ActivityId = Id;
                IsBuyFinish = Compelte;
            }
        }

        /// <summary>
        /// Set back to true by PurchaseGiftBagUnlock_Handler and by every process push.
        /// </summary>
        [ExportToLua]
        public bool IsAllowBuyPurchaseGiftBag = true;//防点击太快控制
        [ExportToLua]
        public bool IsPurchaseGiftBag = false;
        private PurcharseGiftData PurcharseData;
        private void PurchaseGiftBagUnlock_Handler(object param)
        {
            IsAllowBuyPurchaseGiftBag = true;
        }

        [ExportToLua]
        public void RequestOpenPurchasePanel()
        {
            OpenPurchasePanelRequest msg = new OpenPurchasePanelRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_OPEN_PURCHASE_PANEL, msg);
        }

        /// <summary>
        /// The holder is created on the first response and then fully overwritten. The purchase
        /// window and the GM action listeners are notified afterwards.
        /// </summary>
        private void GetOpenPurcharsePanel_Handler(QProtoMessage msg)
        {
            OpenPurchasePanelResponse response = (OpenPurchasePanelResponse)msg.Msg;
            if (PurcharseData == null)
            {
                PurcharseData = new PurcharseGiftData();
            }
            PurcharseData.SetInfo(response.current_process, response.activity_id, response.finish);
            QEventCenter.Instance.SendEvent(QEventType.PURCHASEWINDOWSUPDATA);
            QEventCenter.Instance.SendEvent(QEventType.GMACTIONDATAUPDATA, (int)FunctionId.LIMIT_PURCHASEGIFTBAG);
        }

        /// <summary>
        /// Reads and writes through PurcharseData, so it needs a panel response to have arrived
        /// first.
        /// </summary>
        [ExportToLua]
        public MoneyPurcharseGiftCfgDto PurchaseGiftDto
        {
            get
            {
                return this.PurcharseData.Dto;
            }
            set
            {
                this.PurcharseData.Dto = value;
            }
        }
        /// <summary>
        /// A push with no current tier means the bag is sold out: the bag window closes, buying is
        /// marked finished and the limited-time list refreshes. In every case the pending unlock
        /// timer is cancelled and buying is allowed again. It assumes a panel response has already
        /// created PurcharseData.
        /// </summary>
        private void PushPurchaseProcess_Handler(QProtoMessage msg)
        {
            PurcharseProcessPush response = (PurcharseProcessPush)msg.Msg;
            PurcharseData.Dto = response.current_process;
            PurcharseData.ActivityId = response.activity_id;
            if (response.current_process == null)
            {
                QUIManager.Instance.RemoveUIByName("UI_PurchaseGiftBag");
                this.PurcharseData.IsBuyFinish = true;
                QEventCenter.Instance.SendEvent(QEventType.UPDATE_LIMITEDTIME_ACTIVITY_LIST);
            }
            QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_PURCHASE_GIFT_BAG_UNLOCK);
            IsAllowBuyPurchaseGiftBag = true;
            if (QUIManager.Instance.GetUIByName("UI_GiftBagInfo") == null)//显示购买弹窗
            {
                QUIManager.Instance.CreateUI("UI_GiftBagInfo");
                // Builds both the item list for the add-item display and a "cfg_id,count" string
                // joined by semicolons. Items (501,2) and (502,1) give "501,2;502,1".
                List<addItemStruct> ItemList = new List<addItemStruct>();
                StringBuilder strBuilder = new StringBuilder();
                for (int i = 0; i < response.items.Count; i++)
                {
                    ItemList.Add(new addItemStruct { nAddItemCfgId = response.items[i].cfg_id, nAddItemNum = response.items[i].count ,IsShowIcon = QCommonAddItemData.Instance.IsNeedShowIcon(response.items[i].cfg_id)})  ;
                    strBuilder.Append(response.items[i].cfg_id);
                    strBuilder.Append(",");
                    strBuilder.Append(response.items[i].count);
                    if (i + 1 < response.items.Count) { strBuilder.Append(";"); }
                }
                QCommonAddItemData.Instance.SetAddItem(ItemList);
                QEventCenter.Instance.SendEvent(QEventType.PURCHASE_GIFT_BAG_MONEY_UPDATE, strBuilder.ToString());
            }
            // The window and GM listeners are notified whether or not the popup was created.
            QEventCenter.Instance.SendEvent(QEventType.PURCHASEWINDOWSUPDATA);
            QEventCenter.Instance.SendEvent(QEventType.GMACTIONDATAUPDATA, (int)FunctionId.LIMIT_PURCHASEGIFTBAG);
        }
        #endregion
    }
}
