/*
 * Drives the three-tab ladder arena window: a rival list to challenge, a credit reward shop, and a
 * fight log with revenge buttons. PreInit seeds the reward claim counts and wires the NGUI
 * hierarchy. PostInit picks the starting tab and asks the server for reward info and rivals.
 * Replies arrive through the message and event handlers added in RegisterEvent, which fill pooled
 * list items and the shared rank, stamina and credit labels. Player numbers come from the
 * QPVPLadderArenaData singleton, while ladderRewardDic holds the claim count for each reward. A
 * timed lock, counted down in Update, blocks tab switches and the refresh, challenge, revenge and
 * reward icon clicks for a short while.
 */
using ProtoBuf;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QPVPLadderArenaUIController : QBaseController
    {
        //定义属性组件变量
        private GameObject m_btnClose; // 关闭按钮
        private GameObject m_btnRefresh; // 刷新按钮
        private UILabel m_labelCreditHint; // 积分提示
        private UILabel m_labelStaminaValue; // 体力
        private UILabel m_labelRankValue; // 排名
        private UILabel m_labelCreditValue; // 积分
        private UILabel m_labelLogHint; // log提示
        private Transform mBtnHelp_1; //帮助

        // Scroll view
        private UIScrollView m_srcvRival;
        private UIScrollView m_srcvReward;
        private UIScrollView m_srcvLog;

        // Scroll view child Grid
        private UIGrid m_gridRival;
        private UIGrid m_gridReward;
        private UIGrid m_gridLog;

        // Prefab
        private GameObject prefab_rivalItem; // 目标
        private GameObject prefab_rewardItem; // 挑战后获得的奖励

        // 动态创建子项
        private List<GameObject> m_rivalItemList = new List<GameObject>();
        /// <summary>
        /// One component per reward cell; the first cells match the config entries in order, and
        /// the rest are empty fillers that round the count up to a multiple of four.
        /// </summary>
        private List<QPVPLadderArenaRewardItem> m_rewardItemList = new List<QPVPLadderArenaRewardItem>();
        /// <summary>
        /// Pooled fight-log rows, cloned from the same rival prefab and reused the same way as the
        /// rival rows.
        /// </summary>
        private List<GameObject> m_LogItemList = new List<GameObject>();

        // tab
        private UIToggle[] m_tabs = new UIToggle[TAB_NUM];
        private UILabel[] m_tabLabels = new UILabel[TAB_NUM];
        private UISprite[] m_tabHL = new UISprite[TAB_NUM];
        private GameObject[] m_pages = new GameObject[TAB_NUM];

        // 3个Tab
        private const int TAB_NUM = 3;

        /// <summary>
        /// Index of the active tab, saved into the shared data when a challenge is accepted so
        /// PostInit can return to it.
        /// </summary>
        private int selectedTabId;
        /// <summary>
        /// Maps a reward config Id to the number of times that reward has been claimed; the count
        /// picks the credit price from the config's CreditsList, so every config Id must be present
        /// before any lookup.
        /// </summary>
        private Dictionary<int, int> ladderRewardDic = new Dictionary<int, int>();

        // 玩家数据
        private QPVPLadderArenaData m_data;

        //安排切换的Tab
        public int arangeTabID = -1;

        //释放后显示战斗结果
        public bool showChallengeResult = false;
        /// <summary>
        /// Set by the refresh button so the next rival list update shows a refresh success tip;
        /// other rival updates show none.
        /// </summary>
        private bool isRefreshList = false;

        /// <summary>
        /// Lock values at or above this never count down in Update and last until UnLockUI runs.
        /// </summary>
        private const int UI_LOCK_INFINITE = int.MaxValue;
        private bool isUILocked { get { return this.uiLock > 0; } }
        /// <summary>
        /// Seconds of lock left; any value above zero makes isUILocked true.
        /// </summary>
        private float uiLock = 0;

        /// <summary>
        /// Seeds ladderRewardDic before InitUI, because CreateRewardItems (called from InitUI)
        /// looks up each config's claim count by Id.
        /// </summary>
        protected override void PreInit()
        {
            this.m_data = QPVPLadderArenaData.Instance;
            this.showChallengeResult = false;
            var cfgs = CfgManager.GetConfig<LadderCreditsRewardCfg>();
            for (int i = 0; i < cfgs.Count; i++)
            {
                // Every configured reward starts at zero claims until the server's reward info
                // overwrites it.
                this.ladderRewardDic[cfgs[i].Id] = 0;
            }
            this.InitUI();
        }

        /// <summary>
        /// Picks the starting tab by turning on its toggle, then requests reward info and the rival
        /// list whichever tab was chosen.
        /// </summary>
        protected override void PostInit()
        {
            if (arangeTabID == -1)
            {
                if (showChallengeResult)
                {
                    // After a challenge the window reopens on the tab that PKResponse_Handler
                    // saved in lastActiveTab.
                    m_tabs[m_data.lastActiveTab].value = true;
                }
                else
                {
                    m_tabs[0].value = true;
                }
            }
            else
            {
                m_tabs[arangeTabID].value = true;
            }

            this.RequestGetLadderRewardInfo();
            this.m_data.RequestGetLadderRivalList();
        }

        protected override void DoDestroy()
        {
        }

        // 初始化UI
        private void InitUI()
        {
            // Every lookup below assumes this exact child hierarchy under Root/Panel; a renamed
            // node makes Find return null, and the next member access throws.
            Transform pnlTrans = this.transform.Find("Root/Panel");

            this.m_btnClose = pnlTrans.Find("Button_Close").gameObject;
            UIEventListener.Get(this.m_btnClose).onClick = OnClick_BtnClose;
            mBtnHelp_1 = pnlTrans.Find("BtnHelp_1");
            UILabel title = pnlTrans.Find("Sprite_BG/Label_Title").GetComponent<UILabel>();
            title.text = QLanguage.GetLangCustom("PVP_UI_Ladder_Title");

            for (int i = 0; i < TAB_NUM; i++)
            {
                // Tab objects are named Tab_1 to Tab_3; OnChange_Tab later turns the trailing
                // number back into the zero-based index.
                Transform tab = pnlTrans.Find("Tab_" + (i + 1));
                this.m_tabs[i] = tab.GetComponent<UIToggle>();
                this.m_tabLabels[i] = tab.Find("Label").GetComponent<UILabel>();
                this.m_tabLabels[i].text = QLanguage.GetLangCustom("PVP_UI_Ladder_Tab_" + (i + 1));
                this.m_tabHL[i] = tab.Find("HighLight").GetComponent<UISprite>();
                EventDelegate.Add(this.m_tabs[i].onChange, this.OnChange_Tab);
            }

            Transform page_1 = pnlTrans.Find("Page_1");
            this.m_pages[0] = page_1.gameObject;
            this.m_btnRefresh = page_1.Find("Button_RefreshRivals").gameObject;
            this.m_btnRefresh.transform.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("PVP_UI_Ladder_Button_Refresh");
            this.m_srcvRival = page_1.Find("Scroll View").GetComponent<UIScrollView>();
            this.m_gridRival = this.m_srcvRival.transform.Find("Grid").GetComponent<UIGrid>();
            // The rival row template sits directly under the panel and is also cloned for log
            // rows; it is hidden so only its clones appear.
            this.prefab_rivalItem = pnlTrans.transform.Find("Rival_Item").gameObject;
            this.prefab_rivalItem.SetActive(false);

            Transform page_2 = pnlTrans.Find("Page_2");
            this.m_pages[1] = page_2.gameObject;
            this.m_srcvReward = page_2.Find("Scroll View").GetComponent<UIScrollView>();
            Transform gridReward = this.m_srcvReward.transform.Find("Grid");
            this.m_gridReward = gridReward.GetComponent<UIGrid>();
            this.prefab_rewardItem = page_2.Find("TemplateItem").gameObject;
            this.prefab_rewardItem.SetActive(false);
            // Reward cells are created once here, before any server data arrives, and afterwards
            // are only refreshed.
            this.CreateRewardItems(gridReward);

            Transform page_3 = pnlTrans.Find("Page_3");
            this.m_pages[2] = page_3.gameObject;
            this.m_srcvLog = page_3.Find("Scroll View").GetComponent<UIScrollView>();
            this.m_gridLog = this.m_srcvLog.transform.Find("Grid").GetComponent<UIGrid>();
            this.m_labelLogHint = page_3.Find("Label_LogHint").GetComponent<UILabel>();
            this.m_labelLogHint.text = QLanguage.GetLangCustom("PVP_UI_Ladder_Info_Hint");

            Transform infoGroup = pnlTrans.Find("InfoGroup");
            var staminaLabel = infoGroup.Find("Label_Stamina").GetComponent<UILabel>();
            staminaLabel.text = QLanguage.GetLangCustom("Common_Count");
            this.m_labelStaminaValue = infoGroup.Find("Label_Stamina_Value").GetComponent<UILabel>();
            var rankLabel = infoGroup.Find("Label_Rank").GetComponent<UILabel>();
            rankLabel.text = QLanguage.GetLangCustom("Rank");
            var creditLabel = infoGroup.Find("Label_Credit").GetComponent<UILabel>();
            creditLabel.text = QLanguage.GetLangCustom("PVP_UI_Ladder_Info_Credit");
            this.m_labelCreditHint = infoGroup.Find("Label_Credit_Hint").GetComponent<UILabel>();
            this.m_labelCreditHint.text = string.Empty;
            this.m_labelRankValue = infoGroup.Find("Label_Rank_Value").GetComponent<UILabel>();
            this.m_labelCreditValue = infoGroup.Find("Label_Credit_Value").GetComponent<UILabel>();

            UIEventListener.Get(this.m_btnRefresh).onClick = this.OnClick_RefreshList;
            UIEventListener.Get(this.mBtnHelp_1.gameObject).onClick = OnClickBtnHelp;
            this.selectedTabId = 0;

            var exchangeLabel = this.prefab_rewardItem.transform.Find("Item/ButtonBuy/Label").GetComponent<UILabel>();
            exchangeLabel.text = QLanguage.GetLangWithSpace("Setting_Exchange", 1);
        }
        void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(110101);
        }
        /// <summary>
        /// Reward info and claim replies arrive as network messages, while rival list, fight log
        /// and challenge replies arrive as QEventCenter events whose parameter each handler casts
        /// to the matching response type.
        /// </summary>
        protected override void RegisterEvent()
        {
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_LADDER_REWARD_INFO, this.GetLadderRewardInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CLAIM_LADDER_REWARD, this.ClaimLadderRewardResponse_Handle);
            QEventCenter.Instance.RegisterEvent(QEventType.QPVPLadderArenaRivalListUpdate, new QEventCenter.Event_Handler(this.UpdateRivalList_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.QPVPLadderArenaPkLogUpdate, new QEventCenter.Event_Handler(UpdateLogList_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.QPVPLadderArenaPKResponseReceived, new QEventCenter.Event_Handler(this.PKResponse_Handler));
        }

        /// <summary>
        /// Removes the same handlers RegisterEvent added, and also drops the reward refresh timer
        /// event.
        /// </summary>
        protected override void UnregisterEvent()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_LADDER_REWARD_INFO, this.GetLadderRewardInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CLAIM_LADDER_REWARD, this.ClaimLadderRewardResponse_Handle);
            QEventCenter.Instance.UnregisterEvent(QEventType.QPVPLadderArenaRivalListUpdate, new QEventCenter.Event_Handler(this.UpdateRivalList_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.QPVPLadderArenaPkLogUpdate, new QEventCenter.Event_Handler(UpdateLogList_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.QPVPLadderArenaPKResponseReceived, new QEventCenter.Event_Handler(this.PKResponse_Handler));

            QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_UI_PVP_LADDER_REFRESH_REWARD);
        }

        // 请求天梯奖励信息
        private void RequestGetLadderRewardInfo()
        {
            // The reply is handled by GetLadderRewardInfoResponse_Handler.
            GetLadderRewardInfoRequest data = new GetLadderRewardInfoRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_LADDER_REWARD_INFO, data);
        }

        // 收到天梯奖励信息返回
        private void GetLadderRewardInfoResponse_Handler(QProtoMessage msg)
        {
            GetLadderRewardInfoResponse rsp = (GetLadderRewardInfoResponse)msg.Msg;
            for (int i = 0; i < rsp.reward.Count; i++)
            {
                // Overwrites the seeded zero for each listed reward; an id that is not in the
                // config is added as a new key.
                this.ladderRewardDic[rsp.reward[i].item_cfg_id] = rsp.reward[i].buy_count;
            }
            UpdateRewardState();
        }

        // 请求领取奖励
        private void RequestClaimLadderReward(int cfgId)
        {
            // Sends only the config id; the new claim count comes back in
            // ClaimLadderRewardResponse_Handle.
            ClaimLadderRewardRequest data = new ClaimLadderRewardRequest()
            {
                item_cfg_id = cfgId
            };
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CLAIM_LADDER_REWARD, data);
        }

        // 收到领取后的信息返回
        private void ClaimLadderRewardResponse_Handle(QProtoMessage msg)
        {
            ClaimLadderRewardResponse rsp = (ClaimLadderRewardResponse)msg.Msg;
            // The new claim count moves that reward to its next price in CreditsList.
            ladderRewardDic[rsp.item_cfg_id] = rsp.buy_count;
            
            // Credits are read from the shared data, not from this response.
            m_labelCreditValue.text = m_data.credits.ToString();
            this.UpdateRewardState();
        }

        // Tab按键回调
        private void OnChange_Tab()
        {
            // Ignored while locked; LockUITab also disables the toggle components during a lock.
            if (this.isUILocked)
            {
                return;
            }
            // Only a toggle that is now on switches pages; the name Tab_2 ends in 2, giving index
            // 1.
            bool isActived = UIToggle.current.value;
            if (isActived)
            {
                int tabId = QCommon.GetIntFromStringEnding(UIToggle.current.gameObject.name) - 1;
                this.selectedTabId = tabId;
                this.ShowContent(tabId);
            }
            // The newbie guide event is sent on every change that passes the lock check, whether
            // the toggle turned on or off.
            QNewbieGuideData.Instance.InformEvent("ET_UI_PVPLadderArena_001");
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_PVPLadderArena");
        }
        private void OnClick_RefreshList(GameObject obj)
        {
            if (this.isUILocked)
            {
                return;
            }
            // The half-second lock stops repeated refresh requests, and isRefreshList makes the
            // next rival list update announce success.
            this.LockUI(0.5f);
            this.isRefreshList = true;
            this.m_data.RequestGetLadderRivalList();
        }

        private void OnClick_Challenge(QPVPLadderArenaRivalItem item)
        {
            if (this.isUILocked)
            {
                return;
            }
            // Challenge and revenge both need current stamina at least equal to staminaCost; if
            // stamina is short, a tip is shown and nothing is sent.
            if (QYPlayerInfoData.Instance.Stamina >= this.m_data.staminaCost)
            {
                // The false flag marks a normal challenge; OnClick_Revenge sends true in the same
                // request.
                this.m_data.RequestPkLadderRival(item.playerID, false);
            }
            else
            {
                string tips = QLanguage.GetLangCustom("PVP_UI_Ladder_Stamina_Not_Enough");
                QCommon.CreateAutoTips(tips, (int)QTIPS_PRIORITY.TIPS_PRIORITY_1, QTIPS_TYPE.TT_HINT_TIPS, 0f);
            }
        }

        private void OnClick_Revenge(QPVPLadderArenaRivalItem item)
        {
            if (this.isUILocked)
            {
                return;
            }
            if (QYPlayerInfoData.Instance.Stamina >= m_data.staminaCost)
            {
                this.m_data.RequestPkLadderRival(item.playerID, true);
            }
            else
            {
                string tips = QLanguage.GetLangCustom("PVP_UI_Ladder_Stamina_Not_Enough");
                QCommon.CreateAutoTips(tips, (int)QTIPS_PRIORITY.TIPS_PRIORITY_1, QTIPS_TYPE.TT_HINT_TIPS, 0f);
            }
        }

        // 点击奖励项图像弹出展示
        private void OnClick_Gift(QPVPLadderArenaRewardItem item)
        {
            if (this.isUILocked)
            {
                return;
            }
            // A missing cell is logged and ignored; a filler cell with no config opens nothing.
            if (item == null)
            {
                Debug.LogError("QPVPLadderArenaRewardItem with no item!");
                return;
            }
            if (item.rewardCfg != null)
            {
                QUIManager.Instance.CreateCommonGoodsTips(item.rewardCfg.ItemId);
            }
        }

        // 领取奖励
        private void OnClick_ClaimGift(QPVPLadderArenaRewardItem item)
        {
            if (item.rewardCfg != null)
            {
                // The claim count indexes the price list, clamped to its last entry: with
                // CreditsList [100, 200, 300] and 5 prior claims, the index is min(2, 5) = 2, so
                // the price is 300.
                int count = Mathf.Min(item.rewardCfg.CreditsList.Count - 1, this.ladderRewardDic[item.rewardCfg.Id]);
                // Checks run in order: not enough credits first, then a full bag, and only then is
                // the claim request sent.
                if (item.rewardCfg.CreditsList[count] > m_data.credits)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("PVP_UI_Ladder_Reward_Item_Credit_Not_Enough"), (int)QTIPS_PRIORITY.TIPS_PRIORITY_1, QTIPS_TYPE.TT_HINT_TIPS, 0f);
                }
                else if (QYBagData.Instance.IsAnyBagFull())
                {
                    QCommon.CreateBagFullTipsUI();
                }
                else
                {
                    //请求领取奖励
                    this.RequestClaimLadderReward(item.rewardCfg.Id);
                }
            }
        }

        // 页面切换,请求数据
        private void ShowContent(int tabID)
        {
            // Only the selected page stays active.
            for (int i = 0; i < 3; i++)
            {
                this.m_pages[i].SetActive(i == tabID);
            }
            // The rival and log tabs fetch fresh data and fill in when their event arrives; the
            // reward tab redraws from data already held.
            switch (tabID)
            {
                case 0:
                    this.m_data.RequestGetLadderRivalList();
                    break;
                case 1:
                    this.UpdateRewardList();
                    break;
                case 2:
                    this.m_data.RequestGetPkLogList();
                    break;
                default:
                    break;
            }
        }

        // 创建奖励展示列表
        private void CreateRewardItems(Transform parent)
        {
            var cfgs = CfgManager.GetConfig<LadderCreditsRewardCfg>();
            // Rounds up to whole rows of four: 10 configs give (10 + 3) / 4 * 4 = 12 cells, two of
            // them empty.
            int rows = (cfgs.Count + 3) / 4 * 4; // 4等分
            for (int i = 0; i < rows; i++)
            {
                var newItem = Instantiate(this.prefab_rewardItem) as GameObject;
                var t = newItem.transform;
                t.parent = parent;
                t.LocalNormalize();
                t.localScale = Vector3.one * 0.9f;
                var rewardItemComp = newItem.GetComponent<QPVPLadderArenaRewardItem>();
                this.m_rewardItemList.Add(rewardItemComp);
                newItem.name = "Item_" + (i + 1);
                newItem.SetActive(true);
            }
            // Cell j shows config j; cells past the config count get no config and no click
            // handlers.
            for (int j = 0; j < cfgs.Count; j++)
            {
                LadderCreditsRewardCfg cfg = cfgs[j] as LadderCreditsRewardCfg;
                var rewardItem = this.m_rewardItemList[j];
                if (cfg != null)
                {
                    // Each configured cell starts in the available state with its current claim
                    // count from ladderRewardDic.
                    rewardItem.ShowItem(cfg, QPVPLadderArenaRewardItem.ItemState.Avialable, this.ladderRewardDic[cfg.Id]);
                    rewardItem.onIconClicked = OnClick_Gift;
                    rewardItem.onButtonClicked = OnClick_ClaimGift;
                }
            }
        }

        // 锁定Tab
        private void LockUITab(bool doLock)
        {
            for (int i = 0; i < TAB_NUM; i++)
            {
                // While locked, the tab toggle components are disabled, which guards in addition
                // to the isUILocked checks.
                m_tabs[i].GetComponent<UIToggle>().enabled = !doLock;
            }
        }

        private void UpdateRivalList_Handler(object param)
        {
            // Consumes the flag, so only the first update after a refresh click shows the tip.
            if (this.isRefreshList)
            {
                this.isRefreshList = false;
                string tips = QLanguage.GetLangCustom("Shop_RefreshSuccess");
                QCommon.CreateAutoTips(tips, (int)QTIPS_PRIORITY.TIPS_PRIORITY_1, QTIPS_TYPE.TT_HINT_TIPS, 0f);
            }
            GetLadderRivalListResponse rsp = (GetLadderRivalListResponse)param;
            // 自己的位置, 用于之后滚动条位置更新
            int selfIndex = 0;

            // Rank and credits come from the response here, while the reward and log pages read
            // them from m_data.
            this.m_labelRankValue.text = rsp.my_rank.ToString();
            this.m_labelStaminaValue.text = QYPlayerInfoData.Instance.Stamina + "/" + m_data.staminaLimit;
            this.m_labelCreditValue.text = rsp.my_credits.ToString();
            // 计算增加时间提示
            string creditString = QLanguage.GetLangCustom("PVP_UI_Ladder_Info_Credit_Hint");
            // %1 and %3 get the credit and stamina intervals divided by 3600; for example, 5400
            // becomes 1.5, and %3 uses the 0.# format. %2 gets the credit amount for m_data.rank,
            // and %4 gets the stamina amount.
            creditString = creditString.Replace("%1", (this.m_data.creditInc_Interval / 3600f).ToString());
            creditString = creditString.Replace("%2", this.m_data.GetCreditIncAmount(this.m_data.rank).ToString());
            float staminaTimeScale = this.m_data.staminaInc_Interval / 3600f;
            creditString = creditString.Replace("%3", staminaTimeScale.ToString("0.#"));
            creditString = creditString.Replace("%4", this.m_data.GetStaminaIncAmount().ToString());
            this.m_labelCreditHint.text = creditString;

            // 添加竞争对手
            int itemCount = this.m_rivalItemList.Count;
            // itemCount is read before the loop, so only rows that existed before this call are
            // reused; new ones are appended under the rival grid.
            for (int i = 0; i < rsp.rival.Count; i++)
            {
                LadderRivalDto dto = rsp.rival[i];
                if (dto != null)
                {
                    GameObject newItem;
                    if (itemCount > i)
                    {
                        newItem = this.m_rivalItemList[i];
                    }
                    else
                    {
                        newItem = Instantiate(this.prefab_rivalItem) as GameObject;
                        this.m_rivalItemList.Add(newItem);
                        Transform t = newItem.transform;
                        t.parent = this.m_gridRival.transform;
                        t.LocalNormalize();
                    }
                    newItem.SetActive(true);
                    var rivalItem = newItem.GetComponent<QPVPLadderArenaRivalItem>();
                    rivalItem.ShowRivalData(dto);
                    // 如果是自己
                    if (QYPlayerInfoData.Instance.IsSelf(dto.id))
                    {
                        // The player's own row has no button, and its index drives the scroll
                        // offset below; without a self row the index stays 0.
                        selfIndex = i;
                        rivalItem.HideButton();
                    }
                    else
                    {
                        rivalItem.ShowButton();
                    }
                    // 挑战是否够次数
                    if (dto.pkable)
                    {
                        // Buttons are enabled only when the rival's pkable flag is set.
                        rivalItem.EnableButton();
                    }
                    else
                    {
                        rivalItem.DisableButton();
                    }
                    // Handlers are reassigned on every pass because rows come from the pool.
                    rivalItem.onButtonClicked = OnClick_Challenge;
                    rivalItem.SetScrollViewParent(this.m_srcvRival);
                }
            }
            // Rows beyond the new count are hidden rather than destroyed, so a later, longer list
            // can reuse them.
            if (itemCount > rsp.rival.Count)
            {
                for (int i = rsp.rival.Count; i < itemCount; i++)
                {
                    this.m_rivalItemList[i].SetActive(false);
                }
            }
            this.m_gridRival.repositionNow = true;
            // 滚动条偏移
            this.m_gridRival.transform.localPosition = selfIndex > 2 ? new Vector3(0, this.m_gridRival.cellHeight * (selfIndex - 2) - 50f, 0) : Vector3.zero;
            // The outcome tip shows at most once each time the flag is set.
            if (this.showChallengeResult == true)
            {
                this.ShowChallengeResult();
                this.showChallengeResult = false;
            }
        }

        private void UpdateRewardList()
        {
            // Refreshes the shared header labels from m_data, since the reward page gets no server
            // response of its own.
            this.m_labelRankValue.text = this.m_data.rank.ToString();
            this.m_labelStaminaValue.text = QYPlayerInfoData.Instance.Stamina + "/" + m_data.staminaLimit;
            this.m_labelCreditValue.text = this.m_data.credits.ToString();
            this.UpdateRewardState();
            this.m_gridReward.repositionNow = true;
            if (this.showChallengeResult == true)
            {
                this.ShowChallengeResult();
                this.showChallengeResult = false;
            }
        }

        private void UpdateLogList_Handler(object param)
        {
            GetPkLogListResponse rsp = (GetPkLogListResponse)param;
            // 自己的rank,credit
            this.m_labelRankValue.text = m_data.rank.ToString();
            this.m_labelStaminaValue.text = QYPlayerInfoData.Instance.Stamina + "/" + m_data.staminaLimit;
            this.m_labelCreditValue.text = this.m_data.credits.ToString();
            // 添加log
            int itemCount = this.m_LogItemList.Count;
            // The empty-log hint shows only when there are no entries.
            this.m_labelLogHint.gameObject.SetActive(rsp.log.Count == 0);
            // Entries are walked from last to first, and the slot check uses itemCount read before
            // the loop: with 2 pooled rows and 4 entries, entries 3 and 2 get new rows appended,
            // and entries 1 and 0 reuse the old ones.
            for (int i = rsp.log.Count - 1; i > -1; i--)
            {
                PkLogDto dto = rsp.log[i];
                if (dto != null)
                {
                    GameObject newItem;
                    if (itemCount > i)
                    {
                        newItem = this.m_LogItemList[i];
                    }
                    else
                    {
                        newItem = Instantiate(this.prefab_rivalItem) as GameObject;
                        this.m_LogItemList.Add(newItem);
                        Transform t = newItem.transform;
                        t.parent = this.m_gridLog.transform;
                        t.LocalNormalize();
                    }
                    newItem.SetActive(true);
                    // Names count the opposite way to the index: with 3 entries, index 0 is named
                    // 3 and index 2 is named 1.
                    newItem.name = (rsp.log.Count - i).ToString();
                    var rivalItem = newItem.GetComponent<QPVPLadderArenaRivalItem>();
                    rivalItem.ShowLogData(dto);
                    // Only entries whose won flag is true get the revenge button.
                    if (dto.won == false)
                    {
                        rivalItem.HideButton();
                    }
                    else
                    {
                        rivalItem.ShowButton();
                    }
                    rivalItem.onButtonClicked = OnClick_Revenge;
                    rivalItem.SetScrollViewParent(this.m_srcvLog);
                }
            }
            // Surplus rows from a longer earlier log are hidden.
            if (itemCount > rsp.log.Count)
            {
                for (int i = rsp.log.Count; i < itemCount; i++)
                {
                    this.m_LogItemList[i].SetActive(false);
                }
            }
            this.m_gridLog.repositionNow = true;
            if (this.showChallengeResult == true)
            {
                this.ShowChallengeResult();
                this.showChallengeResult = false;
            }
        }

        // 刷新奖励状态
        private void UpdateRewardState()
        {
            // Every cell returns to the available state; configured cells also get their current
            // claim count, while filler cells only change state.
            for (int i = 0; i < m_rewardItemList.Count; i++)
            {
                QPVPLadderArenaRewardItem item = m_rewardItemList[i];
                QPVPLadderArenaRewardItem.ItemState state = QPVPLadderArenaRewardItem.ItemState.Avialable;
                if (item.rewardCfg != null)
                {
                    item.ShowItem(item.rewardCfg, state, this.ladderRewardDic[item.rewardCfg.Id]);
                }
                else
                {
                    item.TransState(state);
                }
            }
        }

        private void PKResponse_Handler(object param)
        {
            PkLadderRivalResponse rsp = (PkLadderRivalResponse)param;
            // On success, the current tab and the pre-fight rank are saved, so PostInit can return
            // to the tab and ShowChallengeResult can compare ranks.
            if (rsp.ok == true)
            {
                this.m_data.lastActiveTab = selectedTabId;
                this.m_data.lastRank = this.m_data.rank;
            }
            else
            {
                string tips = QLanguage.GetLangCustom("PVP_UI_Ladder_Challenge_Denied");
                QCommon.CreateAutoTips(tips, (int)QTIPS_PRIORITY.TIPS_PRIORITY_1, QTIPS_TYPE.TT_HINT_TIPS, 0f);
            }
        }

        // 展示结果
        private void ShowChallengeResult()
        {
            // Only a win shows a tip. A lower rank number than the one saved before the fight (for
            // example 8 after 12) picks the rank-gain message, and an equal or higher number picks
            // the other one.
            if (this.m_data.lastChallengeWon == true)
            {
                string tips = string.Empty;
                if (this.m_data.rank < this.m_data.lastRank)
                {
                    tips = QLanguage.GetLangCustom("PVP_UI_Ladder_Challenge_Finished_Win");
                }
                else
                {
                    tips = QLanguage.GetLangCustom("PVP_UI_Ladder_Challenge");
                }
                QCommon.CreateAutoTips(tips, (int)QTIPS_PRIORITY.TIPS_PRIORITY_1, QTIPS_TYPE.TT_HINT_TIPS, 0f);
            }
        }

        private void Update()
        {
            // Unscaled time keeps the lock counting down even when the game's time scale is slowed
            // or zero.
            var dt = Time.unscaledDeltaTime;
            if (this.uiLock > 0)
            {
                // A lock at UI_LOCK_INFINITE or above never decreases.
                if (this.uiLock < UI_LOCK_INFINITE)
                {
                    this.uiLock -= dt;
                }
                // When the time runs out, the tabs are re-enabled; a 0.5 second lock ends after
                // about 30 frames at 60 frames per second.
                if (this.uiLock <= 0)
                {
                    this.UnLockUI();
                }
            }
        }

        private void LockUI(float time = 0.5f)
        {
            // A new lock never shortens a longer one already running: locking for 0.5 while 2
            // seconds remain keeps 2.
            this.uiLock = Mathf.Max(time, this.uiLock);
            this.LockUITab(true);
        }

        private void UnLockUI()
        {
            // Clears any remaining time, including a lock at UI_LOCK_INFINITE.
            this.uiLock = 0;
            this.LockUITab(false);
        }
    }
}
