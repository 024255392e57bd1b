/*
 * Drives a recharge-bonus ranking window: it lists one row per rewarded rank of an activity, shows
 * the player's own standing and payback, and sends the player to recharge. ShowContent must run
 * first; it loads the activity summary, builds the rows from a hidden template and sets the
 * activity as open. RefreshList then asks the data layer for the rank list, and the answer comes
 * back through the EGE_SHOW_RECHARGE_BONUS_RANK_LIST event. That event fills the rows around the
 * player's rank and may warn about a rank drop near the end. A rank request is also made on first
 * start, on every later enable and after a recharge succeeds.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using ProtoBuf;

namespace MELVERIX
{
    public class QRechargeBonusRankWinController : QBaseController
    {
        /// <summary>
        /// Ranks from 1 up to this value use a medal sprite, named by GetRankSpriteName, instead of
        /// a number label. This holds for both the list rows and the self panel.
        /// </summary>
        const int _constSpriteRankCount = 3;
        const char _constCharRewardAdd = '+';
        const char _constCharRewardMul = '*';
        /// <summary>
        /// Written into the player and amount cells of rewarded rows that fall outside the visible
        /// window around the centre rank.
        /// </summary>
        const string _constDontShow = "???";
        const string _constSpRankPerfix = "Rank_00";

        Transform _panel;
        Transform _tplItem;

        /// <summary>
        /// Activity summary loaded in ShowContent. Its rank list keeps the base tier at index 0 and
        /// the tier for rank r at index r. Most methods here do nothing while it is null.
        /// </summary>
        RechargeActivityDto _summryDto;
        
        // UI Top
        Transform _tTopInfo;
        Transform _tSelfInfo;
        Transform _tSelfInfoNoRank;
        UIScrollView _listView;
        Transform _btnRecharge;
        UILabel _lbTopDesc;
        UILabel _lbTopDate;

        // config
        int _cfgLowestAmount;
        /// <summary>
        /// Width of the visible window in ShowRankList: ranks up to _cfgRankBefore above the centre
        /// and up to _cfgRankAfter below it show real names. Both are read from the same config
        /// entry.
        /// </summary>
        int _cfgRankBefore;
        int _cfgRankAfter;
        /// <summary>
        /// Holds seconds once InitCfgValue has converted it, and is compared against the remaining
        /// time of the activity in TotalSeconds.
        /// </summary>
        int _cfgAnnounceChangeTime;
        string _langNoBonusHint;
        string _langAmount;
        string _langSelfReward;

        // control
        QRechargeBonusData _data;
        /// <summary>
        /// Set to true by ShowContent and replaced by each verification result. RefreshList only
        /// requests data while it is true.
        /// </summary>
        bool _actiOpen;
        /// <summary>
        /// The player's own amount from the latest rank list that contained them. It keeps its old
        /// value when they are absent and is used for the payback figure in the rank-drop popup.
        /// </summary>
        int _myAmount;
        /// <summary>
        /// One row per rewarded rank, in rank order, so element i shows rank i+1. Its Count is used
        /// throughout as the number of rewarded ranks.
        /// </summary>
        List<Transform> _listRankItems = new List<Transform>();

        UIGrid _grid;
        Transform _tGrid;

        /// <summary>
        /// Marks that PostInit has already requested the list, so DoEnable only refreshes on later
        /// enables.
        /// </summary>
        bool _started;

        /// <summary>
        /// Creates the data helper's internal data, which every rank request and stored-rank lookup
        /// here goes through; DoDestroy destroys it again. Config values are read before the UI is
        /// wired up.
        /// </summary>
        protected override void PreInit()
        {
            base.PreInit();
            _data = QRechargeBonusData.Instance;
            _data.CreateInternalData();
            InitCfgValue();
            InitUI();
        }

        protected override void PostInit()
        {
            // RefreshList does nothing unless ShowContent has already set the summary and the open
            // flag. Otherwise this first request is skipped, but _started is still set.
            if (!_started)
            {
                RefreshList();
                _started = true;
            }
        }

        protected override void DoEnable()
        {
            // The first enable is skipped so the list is not requested twice, once here and once
            // in PostInit.
            if (_started)
            {
                RefreshList();
            }
        }

        protected override void DoDisable()
        {
        }

        protected override void DoDestroy()
        {
            _data.DestroyInternalData();
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EGE_RECHARGE_BONUS_VERIFIED, Handler_ActivityVerified);
            QEventCenter.Instance.RegisterEvent(QEventType.EGE_SHOW_RECHARGE_BONUS_RANK_LIST, Handler_ShowRankList);
            QEventCenter.Instance.RegisterEvent(QEventType.EGE_RECHARGE_SUCCEEDED, Handler_RechargeSucceeded);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EGE_RECHARGE_BONUS_VERIFIED, Handler_ActivityVerified);
            QEventCenter.Instance.UnregisterEvent(QEventType.EGE_SHOW_RECHARGE_BONUS_RANK_LIST, Handler_ShowRankList);
            QEventCenter.Instance.UnregisterEvent(QEventType.EGE_RECHARGE_SUCCEEDED, Handler_RechargeSucceeded);
        }

        /// <summary>
        /// While the activity counts as open, the click asks for verification, and the reply
        /// arrives at Handler_ActivityVerified through its event. With no summary loaded nothing
        /// happens.
        /// </summary>
        private void OnClickBtnRecharge(GameObject g)
        {
            if (_actiOpen)
            {
                if (_summryDto!=null)
                {
                    _data.internalData.RequestVerifyActivity(_summryDto.activity_id);
                }
            }
            else
            {
                // Calls the handler directly with false, so the "activity closed" recharge prompt
                // appears without sending a verification request.
                Handler_ActivityVerified(false);
            }
        }

        /// <summary>
        /// Receives the rank list payload, redraws the rows, then checks whether the player slipped
        /// within the rewarded ranks near the end of the activity.
        /// </summary>
        private void Handler_ShowRankList(object p)
        {
            List<RechargeActivityPlayerRankDto> rList = (List<RechargeActivityPlayerRankDto>)p;
            if (rList != null && _summryDto!=null)
            {
                // Read before ShowRankList, because ShowRankList stores the new rank under the
                // same activity id.
                int myRankOld = _data.internalData.GetMyRankByActivityID(_summryDto.activity_id);
                int rewardCount = _listRankItems.Count;
                ShowRankList(rList);
                int myRankNow = _data.internalData.GetMyRankByActivityID(_summryDto.activity_id);
                // Only counts when the old rank was a rewarded one; otherwise it is 0. A negative
                // value means the rank number grew, for example old 2 and now 5 gives 2 - 5 = -3.
                int myRankRewardDiff = (myRankOld>0 && myRankOld<=rewardCount)? myRankOld - myRankNow: 0;
                TimeSpan timeRemains = QCommon.GetDateTimeByTimeStamp(_summryDto.end_time) - QYGlobalData.Instance.GetCurrDateTime();

                // The warning appears only inside the final announce period, and only for a drop
                // (a negative diff). Staying level or rising shows nothing.
                if (timeRemains.TotalSeconds < _cfgAnnounceChangeTime && myRankOld>0 && myRankRewardDiff<0)
                {
                    string langCustom = QLanguage.GetLangCustom("RechargeActivity_RankDropedTip");
                    string langFground = "%1";
                    // %1 receives the number of places lost, for example 3 in the 2-to-5 case.
                    langCustom = langCustom.Replace(langFground, (-myRankRewardDiff).ToString());

                    // A rank outside the rewarded rows falls back to the base tier at index 0, so
                    // a drop off the list compares against the base percentage.
                    RechargeActivityRankDto dtoOld = (myRankOld>0 && myRankOld <= rewardCount) ? _summryDto.rank[myRankOld] : _summryDto.rank[0];
                    RechargeActivityRankDto dtoNow = (myRankNow>0 && myRankNow <= rewardCount) ? _summryDto.rank[myRankNow] : _summryDto.rank[0];
                    int percentDiff = dtoOld.reward_percent - dtoNow.reward_percent;
                    // The percent lost applied to the stored own amount, using integer division.
                    // For example, amount 500 with tiers 20 and 10 gives 500 * 10 / 100 = 50.
                    int amountDiff = GetPayBackAmount(_myAmount, percentDiff);

                    langCustom = langCustom.Replace("%2", QCommon.ConvertIntToPercent(percentDiff));
                    langCustom = langCustom.Replace("%3", amountDiff.ToString());

                    List<string> btnStr = new List<string>() { QLanguage.GetLangCustom("Common_OK") };
                    // The popup has a single OK button that has no callback attached.
                    List<QCommonPopupUIController.Callback> btnCallbacks = new List<QCommonPopupUIController.Callback>() { null };
                    QCommon.CreateCommonPopup(langCustom, btnStr, btnCallbacks);
                }

            }
        }

        private void Handler_ActivityVerified(object p)
        {
            // The event payload must be a boxed bool; the cast throws for any other type. A false
            // result also stops later RefreshList requests.
            _actiOpen = (bool)p;
            if (_actiOpen)
            {
                QCommon.OpenRechargeUi();
            }
            else
            {
                QCommon.CreateQuickRechargeUI(QLanguage.GetLangCustom("RechargeActivity_ActivityClosed"));
            }
        }

        private void Handler_RechargeSucceeded(object p)
        {
            RefreshList();
        }

        void InitCfgValue()
        {
            MiscCfg misc = null;
            misc = CfgManager.GetConfigById<MiscCfg>((int)Misc.EM_RECHARGE_BONUS_LOWEST_RMB, false);
            // int.Parse throws if the config field is not a plain integer, so a bad value stops
            // initialisation here.
            _cfgLowestAmount = int.Parse(misc.Para1);
            misc = CfgManager.GetConfigById<MiscCfg>((int)Misc.EM_RECHARGE_BONUS_RANK_BEFORE, false);
            _cfgRankBefore = int.Parse(misc.Para1);
            _cfgRankAfter = int.Parse(misc.Para2);
            misc = CfgManager.GetConfigById<MiscCfg>((int)Misc.EM_RECHARGE_BONUS_ANNOUNCE_CHANGE_TIME, false);
            _cfgAnnounceChangeTime = int.Parse(misc.Para1);
            // For example, a config value of 2 becomes 7200 seconds.
            _cfgAnnounceChangeTime = _cfgAnnounceChangeTime * 3600; // ref cfg (unit: hour)
            _langNoBonusHint = QLanguage.GetLangCustom("RechargeActivity_NoBonusHint");
            _langAmount = QLanguage.GetLangCustom("RechargeActivity_Amount");
            _langSelfReward = QLanguage.GetLangCustom("RechargeActivity_SelfReward");
        }

        void InitUI()
        {
            _panel = this.transform;
            _tplItem = _panel.Find("Template");
            // The template stays hidden; ShowContent activates each clone it makes from it.
            _tplItem.gameObject.SetActive(false);

            var tList = _panel.Find("ScrollView");
            _listView = tList.GetComponent<UIScrollView>();
            _tGrid = tList.Find("UIGrid");
            _grid = _tGrid.GetComponent<UIGrid>();

            _tTopInfo = _panel.Find("Top");
            _btnRecharge = _tTopInfo.Find("BtnRecharge");
            _lbTopDesc = _tTopInfo.Find("Label1").GetComponent<UILabel>();
            _lbTopDesc.text = string.Empty;
            _lbTopDate = _tTopInfo.Find("Label2").GetComponent<UILabel>();
            _lbTopDate.text = string.Empty;

            _tSelfInfo = _panel.Find("SelfInfo");
            _tSelfInfoNoRank = _panel.Find("SelfInfo_NoRank");

            UIEventListener.Get(_btnRecharge.gameObject).onClick = OnClickBtnRecharge;
            UILabel lbBtnRecharge = _btnRecharge.Find("Label").GetComponent<UILabel>();
            lbBtnRecharge.text = QLanguage.GetLangCustom("Quick_Buy_Btn_Recharge");
            Transform tTitle = _panel.Find("Botton");
            string[] titleLangIds = {"Rank", "Recharge_RankRole", "Recharge_Anout", "Recharge_Rebate"};
            // Fills the four column headers, Label1 to Label4, from the language ids in the same
            // order.
            for(int i=0;i<4;++i)
            {
                UILabel lbTitle = tTitle.Find("Label" + (i+1).ToString()).GetComponent<UILabel>();
                lbTitle.text = QLanguage.GetLangCustom(titleLangIds[i]);
            }
            UILabel lbPropContent1 = _tSelfInfo.Find("PropValue1").GetComponent<UILabel>();
            lbPropContent1.text = string.Empty;
            UILabel lbPropContent2 = _tSelfInfo.Find("PropValue2").GetComponent<UILabel>();
            lbPropContent2.text = string.Empty;
            UILabel lbPropContent3 = _tSelfInfo.Find("PropValue4").GetComponent<UILabel>();
            lbPropContent3.text = string.Empty;

            UILabel lbPropContentNR1 = _tSelfInfoNoRank.Find("PropValue1").GetComponent<UILabel>();
            lbPropContentNR1.text = string.Empty;
            UILabel lbPropContentNR2 = _tSelfInfoNoRank.Find("PropValue2").GetComponent<UILabel>();
            lbPropContentNR2.text = string.Empty;
            UILabel lbPropContentNR3 = _tSelfInfoNoRank.Find("PropValue3").GetComponent<UILabel>();
            lbPropContentNR3.text = string.Empty;

            // The "no data" text is set once here; ShowSelfRankItem only toggles whether it is
            // visible.
            UILabel lbNoRank = _tSelfInfo.Find("NoRank").GetComponent<UILabel>();
            lbNoRank.text = QLanguage.GetLangCustom("Rank_NO_Data");
        }

        void ShowRankList(List<RechargeActivityPlayerRankDto> rankList)
        {
            // Does two passes over the list: first it finds the player's own entry, then it writes
            // every rewarded rank into its row.
            if (rankList!=null && _summryDto!=null) {
                int nRewardCnt = _listRankItems.Count;
                RechargeActivityPlayerRankDto rankSelf = null;
                // Self rank
                for (int i = 0; i < rankList.Count; ++i)
                {
                    RechargeActivityPlayerRankDto itemInfo = rankList[i];
                    if (QYPlayerInfoData.Instance.IsSelf(itemInfo.player_id))
                    {
                        rankSelf = itemInfo;
                        _myAmount = itemInfo.amount;
                        // Stores the player's rank per activity, so Handler_ShowRankList reads the
                        // updated value after this call returns.
                        _data.internalData.SetMyRankByActivityID(_summryDto.activity_id, itemInfo.rank);
                        ShowSelfRankItem(itemInfo.rank, itemInfo.amount);
                        break;
                    }
                }
                if (rankSelf==null)
                {
                    // If the player is not in the list, the self panel is drawn with rank 0 and
                    // amount 0. Any positive lowest amount then selects the no-rank panel.
                    ShowSelfRankItem(0, 0);
                }

                // Surrounding rank hint
                int iCenter = (rankSelf != null) ? rankSelf.rank : 0;
                // A player without a rewarded rank centres the window on the list length. For
                // example, with 10 entries, before = 2 and after = 1, ranks 8 to 10 show names.
                if (iCenter < 1 || iCenter > nRewardCnt)
                {
                    iCenter = rankList.Count;
                }
                int nCntShown = 0;
                for (int i = 0; i < rankList.Count; ++i)
                {
                    RechargeActivityPlayerRankDto itemInfo = rankList[i];
                    // Entries ranked outside the rewarded rows are skipped and not counted.
                    if (itemInfo.rank > 0 && itemInfo.rank <= nRewardCnt)
                    {
                        // Keeps ranks from iCenter - before to iCenter + after. For example, with
                        // centre 5, before = 2 and after = 1, ranks 3 to 6 show names and the rest
                        // show "???".
                        if (itemInfo.rank - iCenter <= _cfgRankAfter && iCenter - itemInfo.rank <= _cfgRankBefore)
                        {
                            // Highlights the row when its player id equals the local player's id.
                            _ShowRankItemTxt(_listRankItems[itemInfo.rank-1], itemInfo, string.Empty, (itemInfo.player_id == QYPlayerInfoData.Instance.PlayerId));
                        }
                        else
                        {
                            _ShowRankItemTxt(_listRankItems[itemInfo.rank-1], null, _constDontShow, false);
                        }
                        nCntShown++;
                    }
                }
                // Hide other rank items
                for (int i = nCntShown; i < nRewardCnt; ++i)
                {
                    // Blanks rows from index nCntShown onward. This matches the filled rows when
                    // the list holds ranks 1 to nCntShown with no gaps.
                    _ShowRankItemTxt(_listRankItems[i], null, string.Empty, false);
                }
            }
        }

        /// <summary>
        /// Fills the fixed parts of a row once, when it is created: the rank badge or number and
        /// the reward text. The player and amount cells are cleared for ShowRankList to fill later.
        /// </summary>
        void InitRankItemTxt(Transform itemT, RechargeActivityRankDto dto)
        {
            UISprite sprRank = itemT.Find("ranking").GetComponent<UISprite>();
            UILabel lbRank = itemT.Find("PropValue0").GetComponent<UILabel>();
            UILabel lbPlayer = itemT.Find("PropValue1").GetComponent<UILabel>();
            UILabel lbAmount = itemT.Find("PropValue2").GetComponent<UILabel>();
            UILabel lbRewards = itemT.Find("PropValue3").GetComponent<UILabel>();

            if (dto.rank > _constSpriteRankCount)
            {
                sprRank.gameObject.SetActive(false);
                lbRank.text = dto.rank.ToString();
                lbRank.gameObject.SetActive(true);
            }
            else
            {
                sprRank.gameObject.SetActive(true);
                // For example, rank 2 gives the sprite name "Rank_002".
                sprRank.spriteName = GetRankSpriteName(dto.rank);
                lbRank.gameObject.SetActive(false);
            }
            lbPlayer.text = string.Empty;
            lbAmount.text = string.Empty;
            // Rewards
            string strRewards = dto.desc;
            // Only the first reward item is added to the row text: desc, then '+', then the item
            // name, then '*' and the count when the count is above 1.
            if (dto.reward != null && dto.reward.Count > 0)
            {
                strRewards = strRewards + _constCharRewardAdd + QCommon.GetGoodsNameByCfgId(dto.reward[0].cfg_id);
                int countGoods = dto.reward[0].count;
                if (countGoods > 1)
                {
                    strRewards = strRewards + _constCharRewardMul + countGoods.ToString();
                }
            }
            lbRewards.text = strRewards;
        }

        /// <summary>
        /// With a dto it writes that player's name and amount. Without one it writes txt into both
        /// cells. hl switches between the Bg1 (normal) and Bg2 (highlight) backgrounds.
        /// </summary>
        void _ShowRankItemTxt(Transform itemT, RechargeActivityPlayerRankDto dto, string txt, bool hl)
        {
            UILabel lbPlayer = itemT.Find("PropValue1").GetComponent<UILabel>();
            UILabel lbAmount = itemT.Find("PropValue2").GetComponent<UILabel>();
            if (dto!=null)
            {
                lbPlayer.text = dto.player_name;
                lbAmount.text = dto.amount.ToString();
            }
            else
            {
                lbPlayer.text = txt;
                lbAmount.text = txt;
            }
            GameObject bgNormal = itemT.Find("Bg1").gameObject;
            GameObject bgHightlight = itemT.Find("Bg2").gameObject;
            // Exactly one of the two backgrounds is active after this call.
            bgNormal.SetActive(!hl);
            bgHightlight.SetActive(hl);
        }

        void ShowSelfRankItem(int rank, int amount)
        {
            if (_summryDto != null)
            {
                RechargeActivityRankDto rankDto = null;
                int nRewardCnt = _listRankItems.Count;
                bool isNoBonus = false;
                // Only ranks inside the rewarded rows use their own tier; rank 0, or any rank past
                // the row count, uses the base tier at index 0.
                if (rank > 0 && rank <= nRewardCnt)
                {
                    rankDto = _summryDto.rank[rank];
                }
                else
                {
                    isNoBonus = true;
                    rankDto = _summryDto.rank[0];
                }
                // An amount below the configured minimum swaps in the no-rank panel and hides the
                // ranked one. This choice does not depend on rank.
                bool isBonusFailed = (amount < _cfgLowestAmount);
                UILabel lbPlayer = null;
                UILabel lbAmount = null;
                UILabel lbReward = null;
                Transform tSelfInfo = (isBonusFailed) ? _tSelfInfoNoRank : _tSelfInfo;
                _tSelfInfoNoRank.gameObject.SetActive(isBonusFailed);
                _tSelfInfo.gameObject.SetActive(!isBonusFailed);

                lbPlayer = tSelfInfo.Find("PropValue1").GetComponent<UILabel>();
                lbAmount = tSelfInfo.Find("PropValue2").GetComponent<UILabel>();
                lbReward = tSelfInfo.Find("PropValue4").GetComponent<UILabel>();

                if (isBonusFailed)
                {
                    UILabel lbNoBonusHint = null;
                    lbNoBonusHint = tSelfInfo.Find("PropValue3").GetComponent<UILabel>();
                    // Shows the shortfall; for example, a minimum of 100 with an amount of 30 puts
                    // 70 into %1.
                    lbNoBonusHint.text = _langNoBonusHint.Replace("%1", (_cfgLowestAmount - amount).ToString());
                }
                else
                {
                    UISprite sprRank = null;
                    UILabel lbRank = null;
                    UILabel lbNoRank = null;
                    sprRank = tSelfInfo.Find("ranking").GetComponent<UISprite>();
                    lbRank = tSelfInfo.Find("PropValue0").GetComponent<UILabel>();
                    lbNoRank = tSelfInfo.Find("NoRank").GetComponent<UILabel>();

                    // Every rank of 3 or less, including 0, takes the sprite path. The NoRank
                    // label can only appear for ranks above 3 that have no reward row.
                    if (rank <= _constSpriteRankCount)
                    {
                        sprRank.gameObject.SetActive(true);
                        lbRank.gameObject.SetActive(false);
                        sprRank.spriteName = GetRankSpriteName(rank);
                        lbNoRank.gameObject.SetActive(false);
                    }
                    else 
                    {
                        if (isNoBonus)
                        {
                            sprRank.gameObject.SetActive(false);
                            lbRank.gameObject.SetActive(false);
                            lbNoRank.gameObject.SetActive(true);
                        }
                        else
                        {
                            sprRank.gameObject.SetActive(false);
                            lbRank.gameObject.SetActive(true);
                            lbRank.text = rank.ToString();
                            lbNoRank.gameObject.SetActive(false);
                        }
                    }
                }
                
                lbPlayer.text = QYPlayerInfoData.Instance.Name;
                lbAmount.text = _langAmount.Replace("%1", amount.ToString());
                // When below the minimum, the payback is computed on the minimum amount instead of
                // the real one. For example, 500 at 10 percent gives 50.
                string selfRewards = _langSelfReward.Replace("%1", GetPayBackAmount(
                    (isBonusFailed)?_cfgLowestAmount:amount, rankDto.reward_percent).ToString());
                selfRewards = selfRewards.Replace("%2", QCommon.ConvertIntToPercent(rankDto.reward_percent));
                // Unlike the list rows, all reward items of the tier are added here, each as '+'
                // and the name, plus '*' and the count when the count is above 1.
                if (rankDto.reward!=null)
                {
                    for(int i=0;i<rankDto.reward.Count;++i)
                    {
                        ItemDto itemInfo = rankDto.reward[i];
                        selfRewards = selfRewards + _constCharRewardAdd + QCommon.GetGoodsNameByCfgId(itemInfo.cfg_id);
                        if (itemInfo.count>1)
                        {
                            selfRewards = selfRewards + _constCharRewardMul + itemInfo.count.ToString();
                        }
                    }
                }
                lbReward.text = selfRewards;
            }
        }

        /// <summary>
        /// Only sends the request. The rows change when the list event later reaches
        /// Handler_ShowRankList.
        /// </summary>
        void RefreshList()
        {
            if (_summryDto != null && _actiOpen)
            {
                _data.internalData.RequestRechargeRankList(_summryDto.activity_id);
            }
        }

        /// <summary>
        /// Multiplies before dividing and truncates. For example, 333 at 15 percent gives 4995 /
        /// 100 = 49.
        /// </summary>
        int GetPayBackAmount(int amount, int percent)
        {
            return amount * percent / 100;
        }

        string GetRankSpriteName(int rank)
        {
            return (_constSpRankPerfix + rank.ToString());
        }

        /// <summary>
        /// Must run before the list can be refreshed: it loads the summary, builds the rows and
        /// sets the header. Each call appends more rows to _listRankItems.
        /// </summary>
        public void ShowContent(QRechargeBonusController owner, int summryID)
        {
            _actiOpen = true;
            _summryDto = _data.GetExtraRechargeActivityDtoByID(summryID);

            if (_summryDto!=null)
            {
                // ScrollView
                List<RechargeActivityRankDto> rankInfoList = _summryDto.rank;
                // Starts at 1 because index 0 is the base tier, so N tiers produce N - 1 rows
                // named Item1 to ItemN-1.
                for (int i = 1; i < rankInfoList.Count; ++i)
                {
                    GameObject itemGo = (GameObject)GameObject.Instantiate(_tplItem.gameObject);
                    Transform itemT = itemGo.transform;
                    itemT.parent = _tGrid;
                    itemT.LocalNormalize();
                    itemGo.name = "Item" + i;
                    itemGo.SetActive(true);
                    InitRankItemTxt(itemT, rankInfoList[i]);
                    _listRankItems.Add(itemT);
                }
                // Tells the grid to lay out the new children, then scrolls the view back to its
                // start.
                _grid.repositionNow = true;
                _listView.ResetPosition();

                // Top info
                _lbTopDate.text = QCommon.ActivityTimeStamp2DateString(_summryDto.end_time);
                string strDesc = QLanguage.GetLangCustom("RechargeActivity_LadderDesc");
                strDesc = strDesc.Replace("%1", _cfgLowestAmount.ToString());
                // The header shows the minimum amount and the base tier's percentage from index 0.
                strDesc = strDesc.Replace("%2", QCommon.ConvertIntToPercent(_summryDto.rank[0].reward_percent));
                _lbTopDesc.text = strDesc;
            }
        }
    }
}
