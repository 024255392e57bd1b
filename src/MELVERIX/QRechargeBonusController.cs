/*
 * Runs a recharge-bonus window: a left column of activity tabs, and a right area that shows the
 * content panel of the selected tab. PreInit takes the shared data singleton, reads one config
 * flag and binds the UI nodes, and PostInit sends two data requests. When the open-activities
 * event arrives, the handler merges static config entries and server-opened activities into
 * _tabExtraActivityList, sorts it, creates buttons and content panels, refreshes red dots and
 * selects a tab. Clicking a tab hides the previous panel, shows the new one and, the first time,
 * attaches a C# controller or Lua behaviour chosen by activity type. The other registered events
 * only refresh red dots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// 充值回馈UI逻辑处理：左侧Tab选择页逻辑处理
    /// tab选择页面单独抽出来，右边tab页面通过AddComponent动态创建脚本
    /// </summary>
    public class QRechargeBonusController : QBaseController
    {
        /// <summary>
        /// One entry per left tab. instance stays null until ShowAllActivityTabs clones a button
        /// for it, and it is kept after that, so later rebuilds skip this entry.
        /// </summary>
        private class ActivityTabInfo
        {
            public int actiType = 0;
            public int actiID = 0;
            public string name = String.Empty;
            public string icon = String.Empty;
            /// <summary>
            /// Sort key, higher first. Both creation paths overwrite this default.
            /// </summary>
            public int weight = 100;
            /// <summary>
            /// A nonzero value turns on the button's "Timelimit" child. Static tabs take cfg.Title;
            /// server-opened tabs always use 1.
            /// </summary>
            public int timeLimited = 0;
            public Transform instance = null;
        }

        /// <summary>
        /// The tab whose panel is showing. It is null until OnClick_LeftTab has finished handling a
        /// tab with a content panel.
        /// </summary>
        ActivityTabInfo _lastClickedTabInfo = null;

        /// <summary>
        /// A value of 1 hides the monthly card everywhere in this class. It stays 0 when the config
        /// row is missing.
        /// </summary>
        int mMonthCardOpenState;

        /// <summary>
        /// Name of the template child used for every activity type from 100 to 200 inclusive.
        /// </summary>
        private int UnknownActivityContentId = 150;

        /// <summary>
        /// All tabs. GetActivityTabInfoByID guards each insert, so an actiID appears at most once.
        /// Entries are added on each rebuild but never removed.
        /// </summary>
        List<ActivityTabInfo> _tabExtraActivityList = new List<ActivityTabInfo>();
        /// <summary>
        /// Content panels, keyed by actiID, except CumulativeConsumption, which is keyed by its
        /// type value so that all such tabs share one panel.
        /// </summary>
        Dictionary<int, Transform> mActivityDictionary = new Dictionary<int, Transform>();

        QRechargeBonusData mdata;

        Transform mLeftTabTemplate = null;
        Transform mTemplateCollection = null;

        UIGrid mLeftUIGrid = null;
        Transform mRightContent = null;

        /// <summary>
        /// The data singleton must be set first, because InitUI and later handlers read mdata.
        /// int.Parse throws if Para1 is not an integer.
        /// </summary>
        protected override void PreInit()
        {
            mdata = QRechargeBonusData.Instance;
            // Paired with DestroyInternalData in DoDestroy.
            mdata.CreateInternalData();

            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(500003, false);
            if (null != cfg)
            {
                mMonthCardOpenState = int.Parse(cfg.Para1);
            }

            InitUI();
        }

        /// <summary>
        /// Each path must exist under this transform; a failed Find returns null and the next call
        /// on it throws. Both templates are hidden so that only the clones made from them appear.
        /// </summary>
        void InitUI()
        {
            Transform panelTf = this.transform.Find("Root/Panel");

            Transform closeBtn = panelTf.Find("BtnClose");
            UIEventListener.Get(closeBtn.gameObject).onClick = OnClick_Close;

            Transform leftcontent = panelTf.Find("LeftContent");
            mLeftTabTemplate = leftcontent.Find("LeftTabTemplate");
            mLeftTabTemplate.gameObject.SetActive(false);
            // Tab buttons are parented to this grid so that it lays them out.
            mLeftUIGrid = leftcontent.Find("ScrollView/UIGrid").GetComponent<UIGrid>();

            mRightContent = panelTf.Find("RightContent");

            mTemplateCollection = panelTf.Find("TemplateCollection");
            mTemplateCollection.gameObject.SetActive(false);
        }

        /// <summary>
        /// Tabs are not built here. GetExtraOpenRechargeActivity_Handler builds them when the event
        /// that RegisterEvent binds to it fires.
        /// </summary>
        protected override void PostInit()
        {
            mdata.IsFirstShowEffect = false;
            mdata.RequestGetExtraOpenRechargeActivities();
            mdata.RequestGetRechargeActivityInfo();
        }

        /// <summary>
        /// 是否满足活动开启的条件：每个活动根据activityType区分具体开启条件
        /// </summary>
        /// <param name="cfg">活动开启的配置表</param>
        /// <param name="serverTimeSeconds">服务器时间的UTC</param>
        /// <returns>返回ture，可以开启，反之则不开启</returns>
        private bool ValidActivityCfgShow(RechargeActivityCfg cfg, int serverTimeSeconds)
        {
            if (null == cfg) { return false; }

            //判断月卡是否可以开启
            if (mMonthCardOpenState == 1 && cfg.ActivityType == (int)GMActivityType.MonthlyCard)
            {
                return false;
            }

            // These types never become static tabs. They can still appear through
            // InitExtraActivityTabs, which filters out only WebPromotion.
            if (cfg.ActivityType == (int)GMActivityType.Rank ||
                cfg.ActivityType == (int)GMActivityType.Accumulate ||
                cfg.ActivityType == (int)GMActivityType.CumulativeConsumption || 
                 cfg.ActivityType == (int)GMActivityType.Charge1GetFree ||
                cfg.ActivityType == (int)GMActivityType.DailyConsumeOpenEgg)
            {
                return false;
            }

            // Visibility for these types is decided entirely by the data object.
            if (cfg.ActivityType == (int)GMActivityType.VIPForeverCard || 
                cfg.ActivityType == (int)GMActivityType.CumulativeLogin ||
                cfg.ActivityType == (int)GMActivityType.Genuine)
            {
                return mdata.SpecialByActivityType(cfg);
            }

            if((int)GMActivityType.ADD_Activity == cfg.ActivityType)
            {
                return IsShowGrowUpTab();
            }

            // Converts the configured date to a timestamp so it can be compared with the server
            // time in seconds.
            int start = QCommon.ActivityOpenDate2TimeStamp(cfg.Start);
            if (start - serverTimeSeconds >= 0) { return false; }

            int end = QCommon.ActivityOpenDate2TimeStamp(cfg.Finish);
            if (end - serverTimeSeconds <= 0) { return false; }

            return true;
        }

        /// <summary>
        /// UI界面存在是否要小红点的标识方法
        /// </summary>
        private void IsNeedRemind()
        {
            for (int i = 0; i < _tabExtraActivityList.Count; i++)
            {
                bool debug = false;
                ActivityTabInfo info = _tabExtraActivityList[i];
                if (null != info.instance && info.instance.gameObject.activeSelf)
                {
                    switch ((GMActivityType)info.actiType)
                    {
                        case GMActivityType.Accumulate:
                            {
                                // The dot shows if any tier's threshold has been reached and its
                                // reward is unclaimed. With amount 300 and tiers 100 (claimed),
                                // 200 (unclaimed) and 500, the tier at 200 matches and the loop
                                // stops.
                                if (null != mdata.internalData)
                                {
                                    int rechargeAmount = mdata.getRechargeAmountByActivityId(info.actiID);
                                    var dto = mdata.GetExtraRechargeActivityDtoByID(info.actiID);
                                    if (null != dto && null != dto.accumulative)
                                    {
                                        List<RechargeActivityAccumulativeDto> accumulative = dto.accumulative;
                                        for (int j = 0; j < accumulative.Count; j++ )
                                        {
                                            var accumulativeDto = accumulative[j];
                                            if (null != accumulativeDto)
                                            {
                                                if (rechargeAmount >= accumulativeDto.recharge_amount && !mdata.RewardIsClaim(info.actiID, accumulativeDto.id))
                                                {
                                                    debug = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case GMActivityType.CumulativeConsumption:
                            {
                                // Same rule as Accumulate, but the tiers come from costDto and are
                                // still compared with getRechargeAmountByActivityId.
                                if (null != mdata.internalData)
                                {
                                    int rechargeAmount = mdata.getRechargeAmountByActivityId(info.actiID);
                                    var dto = mdata.GetExtraRechargeActivityDtoByID(info.actiID);
                                    if (null != dto && null != dto.costDto)
                                    {
                                        List<RechargeActivityAccumulativeDto> accumulative = dto.costDto;
                                        for (int j = 0; j < accumulative.Count; j++)
                                        {
                                            var accumulativeDto = accumulative[j];
                                            if (null != accumulativeDto)
                                            {
                                                if (rechargeAmount >= accumulativeDto.recharge_amount && !mdata.RewardIsClaim(info.actiID, accumulativeDto.id))
                                                {
                                                    debug = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case GMActivityType.VIPForeverCard:
                            // The config row must exist and Para1 must parse as an integer. Below
                            // that VIP level the dot stays off.
                            MiscCfg _config = CfgManager.GetConfigById<MiscCfg>(520003, false);
                            int VipLevel = int.Parse(_config.Para1);
                            if (QYPlayerInfoData.Instance.VipLevel >= VipLevel)
                            {
                                VipDetailDto dto = QVipData.Instance.getVipDetailDtoByVIPLevel(VipLevel);
                                if(null != dto)
                                {
                                    // The dot shows while the detail for that level reports
                                    // buy_item as false.
                                    debug = !dto.buy_item;
                                }                                
                            }
                            break;
                        case GMActivityType.MonthlyCard:
                            // When the month card is switched off (state 1), the flag stays false.
                            // Otherwise the dot means days remain and today's sign is not done.
                            if (mMonthCardOpenState != 1)
                            {
                                if (null != QYPlayerInfoData.Instance.PlayerInfo.month_card_info)
                                {
                                    debug = (QYPlayerInfoData.Instance.PlayerInfo.month_card_info.day > 0 && QYPlayerInfoData.Instance.PlayerInfo.month_card_info.sign == false);
                                }
                                else
                                {
                                    debug = false;
                                }
                            }
                            break;
                        case GMActivityType.CumulativeLogin:
                            debug = QYPlayerInfoData.Instance.IsCumulativeLoginNewRemind();
                            break;
                        case GMActivityType.ADD_Activity:
                            debug = this.mdata.IsShowGrowUpRemind();
                            break;
                    }
                    // Applied even when false, so a dot shown by an earlier pass is cleared.
                    ShowRedReminder(info.instance, debug);
                }
            }
        }

        /// <summary>
        /// Toggles the child named "new". A button without it is silently left alone.
        /// </summary>
        void ShowRedReminder(Transform LeftTab, bool show)
        {
            Transform RedReminder = LeftTab.Find("new");
            if (null != RedReminder)
            {
                RedReminder.gameObject.SetActive(show);
            }
        }

        /// <summary>
        /// 获取对应活动ID对应的标签Tab
        /// </summary>
        /// <param name="id">活动ID</param>
        /// <returns>返回对应的活动Tab</returns>
        private ActivityTabInfo GetActivityTabInfoByID(int id)
        {
            for (int i = 0; i < _tabExtraActivityList.Count; i++)
            {
                ActivityTabInfo info = _tabExtraActivityList[i];
                if (info.actiID == id)
                {
                    return info;
                }
            }
            return null;
        }
        /// <summary>
        /// 初始化 静态活动 左侧Tab， 通过读取RechargeActivityCfg表实现
        /// </summary>
        private void InitStaticActivityTabs()
        {
            // One time value is used for the whole pass, so all rows are judged against the same
            // moment.
            int serverTimeSeconds = QYGlobalData.Instance.GetCurrTime();
            IList<CfgBase> configs = CfgManager.GetConfig<RechargeActivityCfg>();
            for (int i = 0; i < configs.Count; i++)
            {
                // A row of another type becomes null through "as", and ValidActivityCfgShow
                // rejects null.
                RechargeActivityCfg cfg = configs[i] as RechargeActivityCfg;
                if (!ValidActivityCfgShow(cfg, serverTimeSeconds)) { continue; }

                if ((null != cfg) && (cfg.ActivityType != (int)GMActivityType.WebPromotion))
                {
                    ActivityTabInfo activityTabInfo = GetActivityTabInfoByID(cfg.Id);
                    if (null == activityTabInfo)
                    {
                        activityTabInfo = new ActivityTabInfo()
                        {
                            actiType = cfg.ActivityType,
                            actiID = cfg.Id,
                            name = QLanguage.GetLang(LangConfig.RECHARGEACTIVITY_NAME, cfg.Id),
                            icon = cfg.Icon,
                            weight = cfg.Weight,
                            timeLimited = cfg.Title
                        };

                        // Only at creation, an active monthly card (day > 0) gets 10000 added to
                        // its weight. A card weighted 50 becomes 10050 and sorts above a tab
                        // weighted 9000.
                        if ((int)GMActivityType.MonthlyCard == activityTabInfo.actiType && null != QYPlayerInfoData.Instance.PlayerInfo.month_card_info
                            && QYPlayerInfoData.Instance.PlayerInfo.month_card_info.day > 0)
                        {
                            activityTabInfo.weight += 10000;
                        }

                        _tabExtraActivityList.Add(activityTabInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 判断成长计划是否可以开放显示出来
        /// </summary>
        /// <returns>true-成长计划可以显示，false-反之</returns>
        private bool IsShowGrowUpTab()
        {
            MiscCfg lvCfg = CfgManager.GetConfigById<MiscCfg>(970001, false);
            GrowUpPlainDto dto = QVipData.Instance.mPlain;
            if ((QYPlayerInfoData.Instance.Level > int.Parse(lvCfg.Para2) && dto == null)
                || QYPlayerInfoData.Instance.Level < int.Parse(lvCfg.Para3) || dto == null)
            {
                return false;
            }
            if(dto.has_buy)
            {
                IList<CfgBase> config = CfgManager.GetConfig<GrowUpPlanCfg>();
                if(dto.claimed_reward.Count < config.Count)
                {
                    return true;
                }
            }
            else
            {
                int serverTimeSeconds = QYGlobalData.Instance.GetCurrTime();
                // With Para1 = 24 the limit is 86400 seconds: 86399 elapsed still shows the tab,
                // and 86400 hides it.
                if ((serverTimeSeconds - dto.trigger_time) >= (3600 * int.Parse(lvCfg.Para1)))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 初始化 额外开放的充值活动Tab
        /// </summary>
        private void InitExtraActivityTabs()
        {
            List<ProtoBuf.RechargeActivityDto> dtoList = mdata.openedActivities;
            if (null != dtoList)
            {
                for (int i = 0; i < mdata.openedActivities.Count; i++)
                {
                    RechargeActivityDto dto = dtoList[i];
                    if (dto.type != (int)GMActivityType.WebPromotion)
                    {
                        ActivityTabInfo activityTabInfo = GetActivityTabInfoByID(dto.activity_id);
                        if (null == activityTabInfo)
                        {
                            activityTabInfo = new ActivityTabInfo()
                            {
                                actiType = dto.type,
                                actiID = dto.activity_id,
                                name = dto.activity_name,
                                icon = dto.activity_icon,
                                weight = dto.weight,
                                timeLimited = 1
                            };
                            _tabExtraActivityList.Add(activityTabInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 对左侧显示的标签按权重进行排序
        /// </summary>
        private void SortTabs()
        {
            if (null != _tabExtraActivityList)
            {
                // Computed once, outside the comparison, so every comparison in this sort sees the
                // same value.
                bool claimable = QYPlayerInfoData.Instance.IsCumulativeLoginNewRemind();
                _tabExtraActivityList.Sort(new Comparison<ActivityTabInfo>(delegate(ActivityTabInfo info1, ActivityTabInfo info2)
                {
                    int v1 = info1.actiType == (int)GMActivityType.CumulativeLogin && claimable ? 1 : 0;
                    int v2 = info2.actiType == (int)GMActivityType.CumulativeLogin && claimable ? 1 : 0;
                    if (v1 == v2)
                    {
                        return info2.weight - info1.weight;
                    }
                    return v2 - v1;
                }));
            }
        }

        /// <summary>
        /// 在左侧生成所有活动存在的标签
        /// </summary>
        private void ShowAllActivityTabs()
        {
            for (int i = 0; i < _tabExtraActivityList.Count; i++)
            {
                ActivityTabInfo info = _tabExtraActivityList[i];
                if (info != null)
                {
                    Transform trans = info.instance;
                    if (null == trans)
                    {
                        trans = (GameObject.Instantiate(mLeftTabTemplate.gameObject) as GameObject).transform;
                        trans.parent = mLeftUIGrid.transform;
                        trans.LocalNormalize();
                        trans.name = "tab_" + info.actiID;
                        // The template is inactive, so each clone has to be turned on.
                        trans.gameObject.SetActive(true);

                        trans.Find("Label").GetComponent<UILabel>().text = info.name;
                        trans.GetComponent<UISprite>().spriteName = info.icon;
                        trans.Find("Timelimit").gameObject.SetActive((info.timeLimited == 0 ? false : true));
                        info.instance = trans;

                        UIEventListener.Get(trans.gameObject).onClick = OnClick_LeftTab;
                    }
                }
            }
            // Asks the grid to lay out its children again, including the new buttons.
            mLeftUIGrid.repositionNow = true;
        }
        
        /// <summary>
        /// 在本地静态UI显示区 复制出一份旁边主体内容；而不是动态新创建一个新的UI界面
        /// </summary>
        private void CreateAllTabContents()
        {
            Dictionary<string, Transform> cloneDict = new Dictionary<string, Transform>();
            for (int i = 0; i < mTemplateCollection.childCount; i++)
            {
                Transform trans = mTemplateCollection.GetChild(i);
                // Templates are hidden before cloning, so every clone starts hidden and appears
                // only when its tab is selected.
                trans.gameObject.SetActive(false);
                if (!cloneDict.ContainsKey(trans.name))
                {
                    cloneDict[trans.name] = trans;
                }
            }

            for (int i = 0; i < _tabExtraActivityList.Count; i++)
            {
                ActivityTabInfo info = _tabExtraActivityList[i];
                Transform activityInfo = null;

                // Check if tab content already exists
                if (!mActivityDictionary.TryGetValue(info.actiID, out activityInfo))
                {
                    Transform template = null;
                    if (info.actiType >= 100 && info.actiType <= 200)
                    {
                        cloneDict.TryGetValue(UnknownActivityContentId.ToString(), out template);
                    }
                    else
                    {
                        cloneDict.TryGetValue(info.actiType.ToString(), out template);
                    }

                    if (null != template)
                    {
                        // Only one panel exists for all consumption tabs; any later consumption
                        // tab reuses it.
                        if (info.actiType == (int)GMActivityType.CumulativeConsumption && mActivityDictionary.ContainsKey(info.actiType))
                        {
                            continue;
                        }
                        activityInfo = (GameObject.Instantiate(template.gameObject) as GameObject).transform;
                        activityInfo.parent = mRightContent;
                        if (info.actiType != (int)GMActivityType.CumulativeConsumption)
                        {
                            activityInfo.name = info.actiID.ToString();
                            mActivityDictionary.Add(info.actiID, activityInfo);
                        }
                        else
                        {
                            mActivityDictionary.Add(info.actiType, activityInfo);
                            activityInfo.name = info.actiType.ToString();
                        }
                        activityInfo.LocalNormalize();
                    }
                }
            }
            // Only the lookup map is dropped; the templates stay in place under
            // TemplateCollection.
            cloneDict.Clear();
            cloneDict = null;
        }

        /// <summary>
        /// 按照活动ID 获取activityInfo
        /// </summary>
        Transform GetTabContent(int actiId, int actiType)
        {
            Transform activityInfo = null;
            if (actiType == (int)GMActivityType.CumulativeConsumption)
            {
                mActivityDictionary.TryGetValue(actiType, out activityInfo);
            }
            else
            {
                mActivityDictionary.TryGetValue(actiId, out activityInfo);
            }
            return activityInfo;
        }

        void SetLastTabSelected()
        {
            // With nothing selected yet, the first tab in sorted order is selected. Nothing
            // happens while the list is empty, as when DoAwakeUI runs before any tabs exist.
            if (null == _lastClickedTabInfo)
            {
                if (_tabExtraActivityList.Count > 0)
                {
                    ActivityTabInfo info = _tabExtraActivityList[0];
                    if (null != info && null != info.instance)
                    {
                        OnClick_LeftTab(info.instance.gameObject);
                    }
                }
            }
            else
            {
                if (null != _lastClickedTabInfo && null != _lastClickedTabInfo.instance)
                {
                    OnClick_LeftTab(_lastClickedTabInfo.instance.gameObject);
                }
            }
        }

        /// <summary>
        /// Returns the first MonthlyCardCfg whose Group matches, or null.
        /// </summary>
        MonthlyCardCfg GetMonthlyCardCfgByGroup(int Group)
        {
            IList<CfgBase> config = CfgManager.GetConfig<MonthlyCardCfg>();
            for (int i = 0; i < config.Count; ++i)
            {
                MonthlyCardCfg cardCfg = config[i] as MonthlyCardCfg;
                if (null != cardCfg && cardCfg.Group == Group)
                {
                    return cardCfg;
                }
            }
            return null;
        }

        /// <summary>
        /// Re-applies the selection through SetLastTabSelected.
        /// </summary>
        protected override void DoAwakeUI()
        {
            SetLastTabSelected();
        }

        /// <summary>
        /// Releases the data created in PreInit.
        /// </summary>
        protected override void DoDestroy()
        {
            mdata.DestroyInternalData();
        }

        /// <summary>
        /// Six events are registered. Only the open-activities event rebuilds tabs; the rest only
        /// refresh red dots.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_RECHARGE_CLAIM_REWARD, new QEventCenter.Event_Handler(RechargeClaimReward_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_GET_RECHARGE_ACTIVITY_INFO, new QEventCenter.Event_Handler(GetRechargeActivity_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_VIP_UPDATE_REWARD_RESPONSE, new QEventCenter.Event_Handler(RechargeWing_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_GET_OPEN_RECHARGE_ACTIVITIES, new QEventCenter.Event_Handler(GetExtraOpenRechargeActivity_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_MONTH_CARD_GET_REWARD, new QEventCenter.Event_Handler(GetMonthCardReward_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_TAB_REDMINE, new QEventCenter.Event_Handler(UpdateTabRemind_Handler));
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_RECHARGE_CLAIM_REWARD, new QEventCenter.Event_Handler(RechargeClaimReward_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_GET_RECHARGE_ACTIVITY_INFO, new QEventCenter.Event_Handler(GetRechargeActivity_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_VIP_UPDATE_REWARD_RESPONSE, new QEventCenter.Event_Handler(RechargeWing_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_GET_OPEN_RECHARGE_ACTIVITIES, new QEventCenter.Event_Handler(GetExtraOpenRechargeActivity_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_MONTH_CARD_GET_REWARD, new QEventCenter.Event_Handler(GetMonthCardReward_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_TAB_REDMINE, new QEventCenter.Event_Handler(UpdateTabRemind_Handler));
        }

        void UpdateTabRemind_Handler(object param)
        {
            IsNeedRemind();
        }

        void GetMonthCardReward_Handler(object param)
        {
            IsNeedRemind();
        }

        void GetRechargeActivity_Handler(object param)
        {
            IsNeedRemind();
        }

        /// <summary>
        /// The order matters. Static entries come before server ones so that static fields win on a
        /// shared id. Sorting comes before creating buttons so new buttons follow sorted order.
        /// Buttons must exist before IsNeedRemind, and panels must exist before a tab is selected,
        /// because the click looks them up.
        /// </summary>
        void GetExtraOpenRechargeActivity_Handler(object param)
        {
            InitStaticActivityTabs();
            InitExtraActivityTabs();
            SortTabs();
            ShowAllActivityTabs();
            IsNeedRemind();
            CreateAllTabContents();
            SetLastTabSelected();
        }

        void RechargeClaimReward_Handler(object param)
        {
            IsNeedRemind();
        }

        void RechargeWing_Handler(object param)
        {
            IsNeedRemind();
        }

        void OnClick_LeftTab(GameObject obj)
        {
            // The id is the trailing number of the button name: "tab_12" gives 12. A click on the
            // tab that is already selected does nothing.
            int actiID = QCommon.GetIntFromStringEnding(obj.name);
            if (null == _lastClickedTabInfo || ((null != _lastClickedTabInfo) && actiID != _lastClickedTabInfo.actiID))
            {
                // Turns off the previous tab's highlight and hides its panel before the new one is
                // shown.
                if (null != _lastClickedTabInfo && null != _lastClickedTabInfo.instance)
                {
                    _lastClickedTabInfo.instance.Find("lightBg").gameObject.SetActive(false);
                    Transform lastContent = GetTabContent(_lastClickedTabInfo.actiID, _lastClickedTabInfo.actiType);
                    if (null != lastContent)
                    {
                        lastContent.gameObject.SetActive(false);
                    }
                }

                ActivityTabInfo currTabInfo = GetActivityTabInfoByID(actiID);
                if (null != currTabInfo)
                {
                    Transform trans = currTabInfo.instance;
                    if (null != trans)
                    {
                        trans.Find("lightBg").gameObject.SetActive(true);
                        trans.gameObject.SetActive(true);
                    }

                    Transform currentContent = GetTabContent(currTabInfo.actiID, currTabInfo.actiType);
                    if (null != currentContent)
                    {
                        currentContent.gameObject.SetActive(true);
                        // Each type attaches its behaviour to the panel the first time and reuses
                        // it on later clicks. The branches differ in whether data is pushed again
                        // on every click or only on first attach.
                        switch ((GMActivityType)currTabInfo.actiType)
                        {
                            case GMActivityType.Accumulate:
                                {
                                    QLimitedTimeRebateUIController mLimitedTimeRebateUIController = currentContent.GetComponent<QLimitedTimeRebateUIController>();
                                    if (null == mLimitedTimeRebateUIController)
                                    {
                                        mLimitedTimeRebateUIController = currentContent.gameObject.AddComponent<QLimitedTimeRebateUIController>();
                                    }
                                    // SetInfo runs on every click, unlike Rank below, which
                                    // receives its data only when the component is first added.
                                    mLimitedTimeRebateUIController.SetInfo(currTabInfo.actiID);
                                }
                                break;
                            case GMActivityType.Rank:
                                {
                                    QRechargeBonusRankWinController mRechargeBonusRankWinController = currentContent.GetComponent<QRechargeBonusRankWinController>();
                                    if (null == mRechargeBonusRankWinController)
                                    {
                                        mRechargeBonusRankWinController = currentContent.gameObject.AddComponent<QRechargeBonusRankWinController>();
                                        mRechargeBonusRankWinController.ShowContent(this, currTabInfo.actiID);
                                    }
                                }
                                break;
                            case GMActivityType.AngelWing:
                                {
                                    QWingUIController WingWinController = currentContent.GetComponent<QWingUIController>();
                                    if (null == WingWinController)
                                    {
                                        WingWinController = currentContent.gameObject.AddComponent<QWingUIController>();
                                    }
                                }
                                break;
                            case GMActivityType.CumulativeLogin:
                                {
                                    BaseLua lua = currentContent.gameObject.GetComponent<BaseLua>();
                                    if (null == lua)
                                    {
                                        lua = currentContent.gameObject.AddComponent<BaseLua>();
                                        lua.luaFile = "logic/cumulative_login:ui_cumulative_login";
                                        lua.LoadLuaFile();
                                    }
                                }
                                break;
                            case GMActivityType.MonthlyCard:
                                {
                                    // Leaves without recording the selection when the month card
                                    // is switched off.
                                    if (mMonthCardOpenState == 1)
                                    {
                                        return;
                                    }
                                    BaseLua lua = currentContent.gameObject.GetComponent<BaseLua>();
                                    // The activity row must exist, because its Group is read
                                    // directly. The Lua behaviour is attached only if a card
                                    // config is found for that group, and set_info then runs on
                                    // every click.
                                    RechargeActivityCfg activityCfg = CfgManager.GetConfigById<RechargeActivityCfg>(actiID, false);
                                    MonthlyCardCfg cardCfg = GetMonthlyCardCfgByGroup(activityCfg.Group);
                                    if (null == lua && null != cardCfg)
                                    {
                                        lua = currentContent.gameObject.AddComponent<BaseLua>();
                                        lua.luaFile = "logic/month_card:month_card";
                                        lua.LoadLuaFile();
                                    }
                                    if (null != lua)
                                    {
                                        lua.CallLuaFunction("set_info", cardCfg);
                                    }
                                }
                                break;
                            case GMActivityType.Promotion:
                                {
                                    BaseLua lua = currentContent.gameObject.GetComponent<BaseLua>();
                                    if (null == lua)
                                    {
                                        RechargeActivityCfg activityCfg = CfgManager.GetConfigById<RechargeActivityCfg>(actiID, false);
                                        // The Lua behaviour is attached only when the group has
                                        // Promotion configs. set_info is then called once for each
                                        // config, and only on first attach.
                                        List<CfgBase> activityCfgs = mdata.GetCfgByGroup(activityCfg.Group, GMActivityType.Promotion);

                                        if (activityCfgs.Count > 0)
                                        {
                                            lua = currentContent.gameObject.AddComponent<BaseLua>();
                                            lua.luaFile = "logic/promotional_gift:ui_promotional";
                                            lua.LoadLuaFile();
                                            for (int i = 0; i < activityCfgs.Count; ++i)
                                            {
                                                lua.CallLuaFunction("set_info", activityCfgs[i]);
                                            }
                                        }
                                    }
                                }
                                break;
                            case GMActivityType.CumulativeConsumption:
                                {
                                    BaseLua lua = currentContent.gameObject.GetComponent<BaseLua>();
                                    ProtoBuf.RechargeActivityDto dto = mdata.GetExtraRechargeActivityDtoByID(currTabInfo.actiID);
                                    // Without a server dto it leaves before recording the
                                    // selection.
                                    if (null == dto)
                                    {
                                        return;
                                    }
                                    if (null == lua)
                                    {
                                        lua = currentContent.gameObject.AddComponent<BaseLua>();
                                        lua.luaFile = "logic/recharge_consume:re_consume";
                                        lua.LoadLuaFile();
                                    }
                                    // Called on every click, because one shared panel serves all
                                    // consumption activities and must show whichever one was
                                    // clicked.
                                    lua.CallLuaFunction("set_info", currTabInfo.actiID);
                                }
                                break;
                            case GMActivityType.Charge1GetFree:
                                {
                                    BaseLua lua = currentContent.gameObject.GetComponent<BaseLua>();

                                    if (null == lua)
                                    {
                                        lua = currentContent.gameObject.AddComponent<BaseLua>();
                                        lua.luaFile = "logic/open_egg_discount:oe_discount";
                                        lua.LoadLuaFile();
                                        lua.CallLuaFunction("set_info", currTabInfo.actiID);
                                    }
                                }
                                break;
                            case GMActivityType.DailyConsumeOpenEgg:
                                {
                                    BaseLua lua = currentContent.gameObject.GetComponent<BaseLua>();

                                    if (null == lua)
                                    {
                                        lua = currentContent.gameObject.AddComponent<BaseLua>();
                                        lua.luaFile = "logic/gold_touch_double:gd_double";
                                        lua.LoadLuaFile();
                                        lua.CallLuaFunction("set_info", currTabInfo.actiID);
                                    }
                                }
                                break;
                            case GMActivityType.ADD_Activity:
                                {
                                    BaseLua lua = currentContent.gameObject.GetComponent<BaseLua>();
                                    if(null == lua)
                                    {
                                        lua = currentContent.gameObject.AddComponent<BaseLua>();
                                        lua.luaFile = "logic/grow_up_plan:gu_plan";
                                        lua.LoadLuaFile();
                                        if(null != lua)
                                        {
                                            lua.CallLuaFunction("set_info", currTabInfo.actiID);
                                        }
                                    }
                                    // Each visit clears the first-view flag and recomputes the red
                                    // dots, so the growth-plan dot can change right away.
                                    mdata.IsFirstGrowUp = false;
                                    IsNeedRemind();
                                }
                                break;
							case GMActivityType.Genuine:
								{
									BaseLua lua = currentContent.gameObject.GetComponent<BaseLua>();
									if(null == lua)
									{
										lua = currentContent.gameObject.AddComponent<BaseLua>();
										lua.luaFile = "logic/dinosaur_activity:ac_dinosaur";
										lua.LoadLuaFile();
									}
                                    else
                                    {
                                        // The first visit only loads the Lua behaviour; later
                                        // visits ask it to refresh.
                                        lua.CallLuaFunction("update_info", string.Empty);
                                    }
								}
								break;
                            default:
                                {
                                    BaseLua lua = currentContent.gameObject.GetComponent<BaseLua>();
                                    if (null == lua)
                                    {
                                        lua = currentContent.gameObject.AddComponent<BaseLua>();
                                        lua.luaFile = "logic/unknown_activity:un_activity";
                                        lua.LoadLuaFile();
                                        // The id is passed inside an object array, unlike the
                                        // other branches.
                                        object[] parameters = new object[1] { currTabInfo.actiID };
                                        lua.CallLuaFunction("set_info", parameters);
                                    }
                                }
                                break;
                        }
                        // Reached only after a panel was found and its branch did not return, so
                        // selection tracks a tab that is actually showing.
                        _lastClickedTabInfo = currTabInfo;
                    }
                }
            }
        }

        void OnClick_Close(GameObject obj)
        {
            OnClick_CloseUI();
        }

        /// <summary>
        /// NewRemindState runs before the window is removed by its registered name.
        /// </summary>
        void OnClick_CloseUI()
        {
            mdata.NewRemindState();
            QUIManager.Instance.RemoveUIByName("UI_RechargeBonus");
        }
    }
}
