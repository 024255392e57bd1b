/*
 * Keeps the client-side state for recharge bonus activities and turns it into the RECHARGEBONUS
 * reminder flag. Server replies are stored as they arrive: the opened extra activities, and the
 * weekly reward status per activity with its recharge amount and claimed reward ids. Events for
 * recharges, VIP rewards and month-card days also feed in. Almost every change ends in
 * NewRemindState, which re-runs IsShowEffect over all recharge activity configs and pushes the
 * result to the remind manager. A nested InternalData object handles rank and open-check requests.
 * It is reference-counted through CreateInternalData and DestroyInternalData and is torn down
 * after a delay, so a quick re-create can reuse it.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MELVERIX
{
    public class QRechargeBonusData : QBaseData
    {
        /// <summary>
        /// Set to true once a weekly activity info reply has been stored, and reset to false by
        /// Cleanup.
        /// </summary>
        public  bool                       IsRequested;
        /// <summary>
        /// Stays null until the opened-activities reply arrives; GetExtraRechargeActivityDtoByID
        /// and IsOpenActivity read it.
        /// </summary>
        public  List<RechargeActivityDto>  openedActivities;
        /// <summary>
        /// Shared by every caller of CreateInternalData, with its ReferenceCount tracking how many
        /// are still using it.
        /// </summary>
        public InternalData                internalData;
        /// <summary>
        /// Weekly status per activity, replaced as a whole by each weekly info reply and appended
        /// to locally when a claim succeeds.
        /// </summary>
        private List<RechargeActivityWeekyRewardStatusDto> mRechargeActivityRewardStatusDto = new List<RechargeActivityWeekyRewardStatusDto>();
        /// <summary>
        /// Seconds until the next activity start or finish boundary, where -1 means none has been
        /// found since the last Cleanup.
        /// </summary>
        private int   mRefreshTime = -1;
        private bool  mIsFirstGrowUp = true;
        /// <summary>
        /// While true, IsShowEffect reports a reminder without checking any config.
        /// </summary>
        public  bool  IsFirstShowEffect = true;
        private static QRechargeBonusData _instance       = null;
        [ExportToLuaAttribute]
        public static QRechargeBonusData Instance
        {
            get
            {
                // Creates the singleton on first access, including the first access after Destroy
                // has cleared it.
                return _instance ?? (_instance = new QRechargeBonusData());
            }
        }

        [ExportToLuaAttribute]
        public bool IsFirstGrowUp
        {
            get
            {
                return mIsFirstGrowUp;
            }
            set
            {
                // The setter recomputes the reminder because IsShowGrowUpRemind returns true early
                // while this flag is set.
                mIsFirstGrowUp = value;
                NewRemindState();
            }
        }

        [ExportToLuaAttribute]
        public void CreateInternalData()
        {
            // On first use the constructor of InternalData registers its message handlers.
            if (internalData == null)
            {
                internalData = new InternalData();
            }
            else
            {
                // If the object already exists, any delayed teardown queued by DestroyInternalData
                // is cancelled, so a re-create within the delay keeps the same object and its
                // stored ranks.
                QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_RECHARGE_BONUS_INTERNAL);
            }
            // For example, a count that fell to 0 and scheduled a teardown goes back to 1 here,
            // and the teardown is cancelled.
            internalData.ReferenceCount++;
        }

        [ExportToLuaAttribute]
        public void DestroyInternalData()
        {
            if (internalData != null)
            {
                internalData.ReferenceCount--;
                // When the last user leaves, teardown is not done at once but queued as a timer
                // with a delay argument of 8, keyed by the same event type that CreateInternalData
                // cancels.
                if (internalData.ReferenceCount <= 0)
                {
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_RECHARGE_BONUS_INTERNAL, o =>
                    {
                        // The callback destroys whatever internalData holds when it fires and then
                        // clears the field.
                        internalData.Destroy();
                        internalData = null;
                    }, null, 8);
                }
            }
        }

        protected override void DoInit()
        {

        }

        public override void Cleanup()
        {
            // Cancels the countdown that SetRechargeActivityTimeEvent scheduled, then resets the
            // cached server state.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_RECHARGE_ACTIVITY_CUTDOWN);

            mRechargeActivityRewardStatusDto.Clear();
            mRefreshTime = -1;
            IsRequested = false;
            // Unlike DestroyInternalData, this tears the inner object down at once, whatever its
            // reference count is.
            if (internalData != null)
            {
                internalData.Destroy();
                internalData = null;
            }
        }

        public static void Destroy()
        {
            // Instance creates an object on demand, so the handlers are unregistered and cleanup
            // is run before the reference is dropped. The next access then builds a fresh
            // singleton.
            if (Instance != null)
            {
                Instance.UnregisterMsgHandler();
                Instance.Cleanup();
                _instance = null;
            }
        }

        protected override void RegisterMsgHandler()
        {
            // Each registration here has a matching call in UnregisterMsgHandler with the same
            // delegate, which is needed for the handlers to be removed.
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD, ClaimRechargeActivityReward_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_WEEKLY_RECHARGE_ACTIVITY_INFO, GetWeeklyRechargeActivetyResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_MONTH_CARD_DAY, PushMonthCardDay_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_OPEN_RECHARGE_ACTIVITIES, GetOpenExtraRechargeActivitiesResponse_Handler);

            // Recharge and VIP reward events from other systems trigger a refresh of the weekly
            // data or of the reminder.
            QEventCenter.Instance.RegisterEvent(QEventType.EventID_PlayerInfoData_Recharge, UpdateChongzhi_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EventID_VipRewardResopnse, VipRewardResopnse_Handler); 
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD, ClaimRechargeActivityReward_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_WEEKLY_RECHARGE_ACTIVITY_INFO, GetWeeklyRechargeActivetyResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_MONTH_CARD_DAY, PushMonthCardDay_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_OPEN_RECHARGE_ACTIVITIES, GetOpenExtraRechargeActivitiesResponse_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EventID_PlayerInfoData_Recharge, UpdateChongzhi_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EventID_VipRewardResopnse, VipRewardResopnse_Handler);
        }


        public void RequestGetExtraOpenRechargeActivities()
        {
            GetOpenRechargeActivitiesRequest request = new GetOpenRechargeActivitiesRequest();
            // The reply is handled by GetOpenExtraRechargeActivitiesResponse_Handler.
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_OPEN_RECHARGE_ACTIVITIES, request);
        }

        private void GetOpenExtraRechargeActivitiesResponse_Handler(QProtoMessage msg)
        {
            GetOpenRechargeActivitiesResponse param = msg.Msg as GetOpenRechargeActivitiesResponse;
            // Replaces the whole list, then tells listeners that the opened-activity data can now
            // be read.
            Instance.openedActivities = param.acitivity;
            QEventCenter.Instance.SendEvent(QEventType.RechargeBonusActivityDataReady);
        }

        [ExportToLuaAttribute]
        public void RequestClaimRechargeActivityReward(int RechargeActivityCfgID, int RewardCfgId)
        {
            ClaimRechargeActivityRewardRequest request = new ClaimRechargeActivityRewardRequest();
            request.activity_cfg_id = RechargeActivityCfgID;
            request.reward_cfg_id = RewardCfgId;
            // The outcome comes back in ClaimRechargeActivityReward_Handler.
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD, request);
        }


        private void ClaimRechargeActivityReward_Handler(QProtoMessage msg)
        {
            //领取福利是否成功
            ClaimRechargeActivityRewardResponse param = msg.Msg as ClaimRechargeActivityRewardResponse;
            switch (param.result)
            {
                // On success the reward id is recorded locally, so RewardIsClaim and the reminder
                // reflect the claim without another weekly info request.
                case ERechargeActivityRewardResultType.SUCCEED:
                    Instance.AddClaimRechargeActivityRewardDto(param.activity_cfg_id, param.reward_cfg_id);
                    QEventCenter.Instance.SendEvent(QEventType.RechargeBonusRecvReward, param.activity_cfg_id);
                    break;
                case ERechargeActivityRewardResultType.HAVE_TO_RECEIVE:
                    // Each known failure result shows a localized tip; any other result does
                    // nothing here.
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Have_To_Receive"), (int)EMessageBoxType.Ok, ETipPopType.Independent_Promot, 0f);
                    break;
                case ERechargeActivityRewardResultType.CONDITIONS_ARE_NOT_NATISFIED:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Conditions_Are_Not_Natisfied"), (int)EMessageBoxType.Ok, ETipPopType.Independent_Promot, 0f);
                    break;
                case ERechargeActivityRewardResultType.ACTIVITY_TO_OVERDUE:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Activity_To_Overdue"), (int)EMessageBoxType.Ok, ETipPopType.Independent_Promot, 0f);
                    break;
                default:
                    break;
            }
            // The reminder is recomputed after every claim reply, whether it succeeded or failed.
            NewRemindState();
        }


        private void UpdateChongzhi_Handler(object param)
        {
            // A recharge changes recharge_amount on the server, so the weekly info is fetched
            // again, but only once the recharge bonus function is unlocked.
            if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.RECHARGEBONUS))
                RequestGetRechargeActivityInfo();
        }

        private void VipRewardResopnse_Handler(object param)
        {
            ClaimVipRewardResponse Param = (ClaimVipRewardResponse)param;
            if (Param != null)
            {
                // Only a VIP reward claimed at the level named in the PartyPackage misc config
                // affects this module. That is the same level the RULER_BONUS branch of
                // IsShowEffect checks.
                int vipLevel = int.Parse(CfgManager.GetConfigById<MiscCfg>((int)FuncCfgType.PartyPackage).Para1);
                if (Param.vip_level == vipLevel)
                {
                    NewRemindState();
                    QEventCenter.Instance.SendEvent(QEventType.EventID_ViewRedPointUpdate);
                }
            }
        }

        /// <summary>
        /// 判断充值活动是否在可开启时间范围内
        /// </summary>
        public bool CheckActivityNowOpen(RechargeActivityCfg cfg, int serverTimeSec)
        {
            // The open window is half-open, [start, finish). With start 1000 and finish 2000, a
            // time of 999 or 2000 gives false, and 1000 or 1999 gives true.
            int startTime = QCommon.ActivityOpenDate2TimeStamp(cfg.Start);
            if (serverTimeSec < startTime)
            {
                return false;
            }
            else
            {
                int endTime = QCommon.ActivityOpenDate2TimeStamp(cfg.Finish);
                if (serverTimeSec >= endTime)
                {
                    return false;
                }
            }
            return true;
        }


        [ExportToLuaAttribute]
        public void RequestGetRechargeActivityInfo()
        {
            GetWeeklyRechargeActivityInfoRequest request = new GetWeeklyRechargeActivityInfoRequest();
            // The reply is handled by GetWeeklyRechargeActivetyResponse_Handler.
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_WEEKLY_RECHARGE_ACTIVITY_INFO, request);
        }

        private void GetWeeklyRechargeActivetyResponse_Handler(QProtoMessage msg)
        {
            //活动红点
            IsRequested = true;
            GetWeeklyRechargeActivityInfoResponse param = msg.Msg as GetWeeklyRechargeActivityInfoResponse;
            // The server list replaces local state, including any rewards appended by
            // AddClaimRechargeActivityRewardDto.
            mRechargeActivityRewardStatusDto           = param.reward;
            NewRemindState();

            // 领取充值福利后红点变化，导致充值红点次序发生变化，由原来的二级移到了一级,需要重新排序
            QEventCenter.Instance.SendEvent(QEventType.EventID_ViewRedPointUpdate);
            // After the red-point refresh, views showing the rules are also told to update.
            QEventCenter.Instance.SendEvent(QEventType.UpdateRuleView);
        }

        private void PushMonthCardDay_Handler(QProtoMessage msg)
        {
            MonthCardDayPush mcdp = msg.Msg as MonthCardDayPush;
            // Writes the pushed day count into the player's month card info, which the
            // MOTH_CARD_BONUS branch of IsShowEffect reads.
            QYPlayerInfoData.Instance.PlayerInfo.month_card_info.day = mcdp.day;
            NewRemindState();
        }

        [ExportToLuaAttribute]
        public void NewRemindState()
        {
            // IsShowEffect decides whether the RECHARGEBONUS reminder has something new to show,
            // and the result is pushed to the shared remind manager.
            bool hasNew = IsShowEffect();
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.RECHARGEBONUS, hasNew = hasNew });
        }

        public bool IsShowIcon()
        {
            // Returns true unconditionally, so the icon is never hidden by this check.
            return true;
        }

        private void GetRefreshTime()
        {
            // Start and finish times of all activities are gathered into one list; sorting merges
            // them into a single timeline of boundaries.
            List<int> openCloseParams = new List<int>();//开启 关闭 开启 关闭
            IList<CfgBase> cfgs = CfgManager.GetConfig<RechargeActivityCfg>();
            for (int i = 0; i < cfgs.Count; i++)
            {
                RechargeActivityCfg cfg = cfgs[i] as RechargeActivityCfg;

                if (cfg == null) continue;
                // Configs missing either date are left out, so they add no boundary.
                if (string.IsNullOrEmpty(cfg.Start) || string.IsNullOrEmpty(cfg.Finish)) continue;

                int startTime = QCommon.ActivityOpenDate2TimeStamp(cfg.Start);
                int endTime = QCommon.ActivityOpenDate2TimeStamp(cfg.Finish);

                openCloseParams.Add(startTime);
                openCloseParams.Add(endTime);
            }
            // Example: boundaries 100, 300, 500 and 900 with a current time of 400 give
            // mRefreshTime = 500 - 400 = 100.
            openCloseParams.Sort();

            int gameTime = QYGlobalData.Instance.GetCurrTime();
            for (int i = 0; i < openCloseParams.Count; i++)
            {
                // The comparison is strict, so a boundary equal to the current time is skipped. If
                // no boundary lies ahead, mRefreshTime keeps its previous value.
                if (openCloseParams[i] > gameTime)
                {
                    mRefreshTime = openCloseParams[i] - gameTime;
                    break;
                }
            }
        }

        public bool SpecialByActivityType(RechargeActivityCfg cfg)
        {
            // Activity types not handled below return false.
            bool showRemin = false;

            #region 超值礼包特殊处理
            switch (cfg.ActivityType)
            {
                case (int)GMActivityType.SuperGift_BONUS:
                    {
                        MiscCfg giftVipLevel = CfgManager.GetConfigById<MiscCfg>((int)FuncCfgType.ChaoZhiLiBao);
                        // The SuperGift case returns true when the VIP item at the ChaoZhiLiBao
                        // configured level is not yet bought and the activity window is open now.
                        bool bBought = QVipData.Instance.VipLevelItemIsBuy(int.Parse(giftVipLevel.Para1));
                        if (!bBought && CheckActivityNowOpen(cfg, QYGlobalData.Instance.GetCurrTime()))
                        {
                            return true;
                        }
                    }
                    break;
                case (int)GMActivityType.RULER_BONUS:
                    {
                        MiscCfg partVipLevel = CfgManager.GetConfigById<MiscCfg>((int)FuncCfgType.PartyPackage);
                        // The RULER_BONUS case uses the VIP level from the PartyPackage misc
                        // config, and requires both the open window and the item not yet bought.
                        bool bBought = QVipData.Instance.VipLevelItemIsBuy(int.Parse(partVipLevel.Para1));
                        if (!string.IsNullOrEmpty(cfg.Start) && !string.IsNullOrEmpty(cfg.Finish))
                        {
                            if (CheckActivityNowOpen(cfg, QYGlobalData.Instance.GetCurrTime()) && !bBought)
                                showRemin = true;
                        }
                        else if (CheckActivityNowOpen(cfg, QYGlobalData.Instance.GetCurrTime()) && !bBought)
                            showRemin = true;
                    }
                    break;
                case (int)GMActivityType.CumulativeLogin:
                    {
                        // Cumulative login shows only when its own function is unlocked. It also
                        // needs either days left before the maximum, or fewer login records than
                        // the current day number.
                        if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.CUMULATIVE_LOGIN))
                        {
                            if (QYPlayerInfoData.Instance.CumulativeLoginCurrentDay < QYPlayerInfoData.Instance.CumulativeMaxDay ||
                                QYPlayerInfoData.Instance.CumulativeLoginInfo.Count < QYPlayerInfoData.Instance.CumulativeLoginCurrentDay)
                            {
                                showRemin = true;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            #endregion

            return showRemin;
        }

        public void SetRechargeActivityTimeEvent()
        {
            GetRefreshTime();
            // A timer is only scheduled when GetRefreshTime has found a boundary ahead. Cleanup
            // cancels it by the same event type.
            if (mRefreshTime != -1)
                QEventCenter.Instance.SendTimerEvent(QEventType.CORE_RECHARGE_ACTIVITY_CUTDOWN, null, mRefreshTime);
        }

        [System.Obsolete("Still need it?")]
        private void TickRechargeCActivityountDown_Handler(object param)
        {
            GetRefreshTime();
            if (mRefreshTime < 0)
                QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_RECHARGE_ACTIVITY_CUTDOWN);
            QEventCenter.Instance.SendTimerEvent(QEventType.CORE_RECHARGE_ACTIVITY_CUTDOWN, null, mRefreshTime);

            NewRemindState();
            QEventCenter.Instance.SendEvent(QEventType.EventID_ViewRedPointUpdate);
        }

        public bool RewardIsClaim(int RechargeActivityCfgID, int RechargeRewardCfgID)
        {
            // Returns whether the reward appears in the claimed ids of the first status entry for
            // this activity with a non-null id list. Entries with a null list are passed over.
            for (int i = 0; i < mRechargeActivityRewardStatusDto.Count; i++)
            {
                var dto = mRechargeActivityRewardStatusDto[i];
                if (dto.activity_cfg_id == RechargeActivityCfgID)
                {
                    if (dto.reward_cfg_id != null)
                    {
                        for (int j = 0; j < dto.reward_cfg_id.Count; j++)
                        {
                            if (dto.reward_cfg_id[j] == RechargeRewardCfgID) return true;
                        }
                        // Stops at the first matching entry with a list, so later entries for the
                        // same activity are not checked.
                        return false;
                    }
                }
            }
            return false;
        }

        private void AddClaimRechargeActivityRewardDto(int activity_cfg_id, int reward_cfg_id)
        {
            RechargeActivityWeekyRewardStatusDto temp = null;
            // Only the first status entry for the activity is updated. If the weekly info has no
            // entry for it, the claim is not recorded locally.
            for (int i = 0; i < mRechargeActivityRewardStatusDto.Count; i++)
            {
                if (activity_cfg_id == mRechargeActivityRewardStatusDto[i].activity_cfg_id)
                {
                    temp = mRechargeActivityRewardStatusDto[i];
                    break;
                }
            }
            if (temp != null)
            {
                temp.reward_cfg_id.Add(reward_cfg_id);
            }
        }

        /// <summary>
        /// 显示特效动画
        /// </summary>
        private bool IsShowEffect()
        {
            //登录后显示一次
            if (IsFirstShowEffect) return true;

            // Returns true on the first open activity that has something pending, so the order of
            // configs only affects which check runs first.
            int gameTime = QYGlobalData.Instance.GetCurrTime();
            IList<CfgBase> cfgs = CfgManager.GetConfig<RechargeActivityCfg>();
            for (int i = 0; i < cfgs.Count; i++)
            {
                RechargeActivityCfg cfg = cfgs[i] as RechargeActivityCfg;
                if (cfg == null) continue;

                // Activities outside their [start, finish) window are ignored, whatever their
                // type.
                if (!CheckActivityNowOpen(cfg, gameTime))
                    continue;

                switch (cfg.ActivityType)
                {

                    case (int)GMActivityType.RECHARGE_BONSE:
                        {
                            // For this type a reminder is due when some reward tier in the
                            // activity's group is affordable and unclaimed. For example, 300
                            // recharged with tiers of 100 and 500 returns true if tier 100 is
                            // unclaimed.
                            List<CfgBase> rewardCfgs = GetCfgByGroup(cfg.Group, GMActivityType.RECHARGE_BONSE);
                            for (int j = 0; j < rewardCfgs.Count; j++)
                            {
                                RechargeRewardCfg rewardCfg = rewardCfgs[j] as RechargeRewardCfg;
                                if (rewardCfg != null)
                                {
                                    // The amount comes from the stored weekly status and is 0
                                    // until that reply has arrived.
                                    int hasGoldin = getRechargeAmountByActivityId(cfg.Id);//钻石数量
                                    if (hasGoldin >= rewardCfg.NeedMoney && !RewardIsClaim(cfg.Id, rewardCfg.Id))
                                    {
                                        return true;
                                    }
                                }
                            }
                            break;
                        }
                    case (int)GMActivityType.RULER_BONUS:
                        {
                            int vipLevel = int.Parse(CfgManager.GetConfigById<MiscCfg>((int)FuncCfgType.PartyPackage).Para1);
                            // Reports a reminder when the player has reached the configured VIP
                            // level and the detail for that level shows the item not bought. A
                            // missing detail gives no reminder.
                            if (QYPlayerInfoData.Instance.VipLevel >= vipLevel)
                            {
                                VipDetailDto dto = QVipData.Instance.getVipDetailDtoByVIPLevel(vipLevel);
                                if (dto != null)
                                {
                                    if (!dto.buy_item) return true;
                                }
                            }

                        }
                        break;
                    case (int)GMActivityType.MOTH_CARD_BONUS:
                        {
                            int isOpen = 0;

                            // When the MonthCard_switch config is missing, isOpen stays 0 and the
                            // month card check still runs. A Para1 of 1 skips this branch.
                            MiscCfg cfg2 = CfgManager.GetConfigById<MiscCfg>((int)FuncCfgType.MonthCard_switch);
                            if(cfg2!=null)
                            {
                                isOpen = int.Parse(cfg2.Para1);
                            }
                            if (isOpen == 1)
                                break;

                            // A reminder is due while the month card has days left and today's
                            // sign is not done.
                            if (QYPlayerInfoData.Instance.PlayerInfo.month_card_info != null
                                && QYPlayerInfoData.Instance.PlayerInfo.month_card_info.day > 0 && !QYPlayerInfoData.Instance.PlayerInfo.month_card_info.sign)
                                return true;
                        }
                        break;
                    case (int)GMActivityType.CumulativeLogin:
                        {
                            if (QYPlayerInfoData.Instance.IsCumulativeLoginNewRemind())
                                return true;
                        }
                        break;
                    case (int)GMActivityType.GROWUP:
                        {
                            if (IsShowGrowUpRemind())
                                return true;
                        }
                        break;
                    default:
                        break;
                }
            }
            return false;
        }

        public bool IsShowGrowUpRemind()
        {
            MiscCfg monthCardOpenLvCfg = CfgManager.GetConfigById<MiscCfg>((int)EMiscCfgId.MonthCardOpenLvCfg);
            // Below the level in Para3 of the MonthCardOpenLvCfg config, no grow-up reminder is
            // shown.
            if (QYPlayerInfoData.Instance.Level < int.Parse(monthCardOpenLvCfg.Para3))
            {
                return false;
            }

            // No plan data, or a plan that has not been bought, also gives no reminder.
            GrowUpPlainDto dto = QVipData.Instance.mPlain;
            if (dto == null) return false;
            if (dto != null && !dto.has_buy)
            {
                return false;
            }
            // While IsFirstGrowUp is set, the reminder shows once the plan is bought, before any
            // reward is checked.
            if (IsFirstGrowUp) return true;

            IList<CfgBase> cfgs = CfgManager.GetConfig<GrowUpPlanCfg>();
            for (int i = 0; i < cfgs.Count; i++)
            {
                GrowUpPlanCfg cfgbase = cfgs[i] as GrowUpPlanCfg;
                // Otherwise any plan tier whose RequireLevel the player has reached and whose id
                // is not in claimed_reward triggers the reminder.
                if (QYPlayerInfoData.Instance.Level >= cfgbase.RequireLevel)
                {
                    if (!dto.claimed_reward.Contains(cfgbase.Id))
                    {
                        return true;                        
                    }
                }
            }
            return false;
        }

        public void CheckGetGrowUpInfo()
        {
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>((int)EMiscCfgId.MonthCardOpenLvCfg);
            if (cfg == null)
            {
                return;
            }

            // VIP info is requested only when the player's level equals that threshold exactly,
            // not at any level above it.
            if (QYPlayerInfoData.Instance.Level == int.Parse(cfg.Para3))
            {
                QVipData.Instance.RequestGetVipInfo();
            } 
        }

        public List<CfgBase> GetCfgByGroup(int group, GMActivityType type)
        {
            // A new list is built on each call.
            List<CfgBase> cfgs = new List<CfgBase>();

            // Only RECHARGE_BONSE is handled; every other type gets an empty list.
            switch (type)
            {
                case GMActivityType.RECHARGE_BONSE:
                    {
                        IList<CfgBase> rewardCfgs = CfgManager.GetConfig<RechargeRewardCfg>();
                        for (int i = 0; i < rewardCfgs.Count; i++)
                        {
                            RechargeRewardCfg rewardCfg = rewardCfgs[i] as RechargeRewardCfg;
                            if (rewardCfg != null)
                            {
                                if (rewardCfg.Group == group)
                                {
                                    cfgs.Add(rewardCfg);
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            return cfgs;
        }

        [ExportToLuaAttribute]
        public int getRechargeAmountByActivityId(int activityId)
        {
            for (int i = 0; i < mRechargeActivityRewardStatusDto.Count; i++)
            {
                var dto = mRechargeActivityRewardStatusDto[i];
                if (dto.activity_cfg_id == activityId)
                {
                    // Returns the first matching entry's amount, or 0 when no entry exists,
                    // including before the first weekly reply.
                    return dto.recharge_amount;
                }
            }
            return 0;
        }

        [ExportToLuaAttribute]
        public RechargeActivityDto GetExtraRechargeActivityDtoByID(int actiID)
        {
            // Returns null whenever the inner data is absent, even if openedActivities is filled,
            // and while the opened-activities reply has not arrived.
            if (internalData == null || openedActivities == null)
            {
                return null;
            }

            for(int i=0;i<this.openedActivities.Count;++i)
            {
                var dto = openedActivities[i];
                if (dto.activity_id == actiID)
                {
                    return dto;
                }
            }
            return null;
        }

        /// <summary>
        /// 当前开启的特定类型活动的misc_id
        /// 如果没有开启活动 返回-1
        /// </summary>
        public int IsOpenActivity(GMActivityType type)
        {
            // Returns the misc_id of the first opened activity of the given type. A null list, an
            // empty list or no match gives -1.
            if (openedActivities != null && openedActivities.Count > 0)
            {
                for (int i = 0; i < openedActivities.Count; i++)
                {
                    var item = openedActivities[i];
                    if (item.type == (int)type)
                        return item.misc_id;
                }
            }
            return -1;
        }

        /// <summary>
        /// Holds rank data and request wrappers that only live while the outer reference count is
        /// above zero. Each instance registers its own handlers in its constructor and removes them
        /// in Destroy.
        /// </summary>
        public class InternalData
        {
            /// <summary>
            /// Changed by the outer class: incremented in CreateInternalData and decremented in
            /// DestroyInternalData.
            /// </summary>
            public int ReferenceCount;

            private Dictionary<int/*actiType*/, int/*myRank*/> _myRanks = new Dictionary<int, int>();

            public InternalData()
            {
                RegisterMsgHandler();
            }

            private void RegisterMsgHandler()
            {
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_RECHARGE_ACTIVITY_RANK_INFO, RechargeRankListResponse_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_ASK_RECHARGE_ACTIVITY_IS_OPEN, VerifyActivityResponse_Handler);
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_MONTH_CARD_GET_REWARD, GetMonthCardReward_Handler);
            }

            private  void  UnregisterMsgHandler()
            {
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_RECHARGE_ACTIVITY_RANK_INFO, RechargeRankListResponse_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_ASK_RECHARGE_ACTIVITY_IS_OPEN, VerifyActivityResponse_Handler);
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_MONTH_CARD_GET_REWARD, GetMonthCardReward_Handler);
            }

            private void GetMonthCardReward_Handler(object param)
            {
                // Claiming a month card reward can change the sign state, so the outer reminder is
                // recomputed.
                QRechargeBonusData.Instance.NewRemindState();
            }


            public void RequestVerifyActivity(int cfgID)
            {
                AskRechargeActivityIsOpenRequest request = new AskRechargeActivityIsOpenRequest();
                request.activity_cfg_id = cfgID;
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_ASK_RECHARGE_ACTIVITY_IS_OPEN, request);
            }

            private void VerifyActivityResponse_Handler(QProtoMessage msg)
            {
                AskRechargeActivityIsOpenResponse response = msg.Msg as AskRechargeActivityIsOpenResponse;
                // The open flag is passed on as a VerifyActivity event and is not stored here.
                QEventCenter.Instance.SendEvent(QEventType.VerifyActivity,response.is_open);
            }

            public void RequestRechargeRankList(int cfgID)
            {
                GetRechargeActivityRankInfoRequest request = new GetRechargeActivityRankInfoRequest();
                request.activity_cfg_id = cfgID;
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_RECHARGE_ACTIVITY_RANK_INFO, request);
            }

            private void RechargeRankListResponse_Handler(QProtoMessage msg)
            {
                GetRechargeActivityRankInfoResponse response = msg.Msg as GetRechargeActivityRankInfoResponse;
                // The ranking players are forwarded as an event payload; nothing is written to
                // _myRanks by this handler.
                QEventCenter.Instance.SendEvent(QEventType.ConsumeListRankingData, response.recharge_player);
            }

            public int GetMyRankByActivityID(int id)
            {
                int index = -1;
                // Returns -1 for any id never passed to SetMyRankByActivityID.
                if (!_myRanks.TryGetValue(id, out index))
                {
                    index = -1;
                }
                return index;
            }

            public void SetMyRankByActivityID(int id, int rank)
            {
                // Overwrites any earlier rank stored under the same id.
                _myRanks[id] = rank;
            }

            public void Destroy()
            {

                // Clears the stored ranks and detaches the handlers. After this call the object no
                // longer reacts to replies.
                this._myRanks.Clear();

                UnregisterMsgHandler();
            }
        }
    }
}
