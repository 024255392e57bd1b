/*
 * Runs the auction bid dialog for one traded item. SetParam stores the item, cost type and
 * callback, fills the icon and countdown, and then UpdateTradeInfo decides whether the player
 * already holds the top bid or may bid. The add and reduce buttons and the typed price all adjust
 * a percentage markup over the current top price. myBidPriceNum, the value they share, is the
 * price that gets submitted. Bidding checks funds, asks for confirmation above a configured cost
 * and hands the price to the caller's callback; the dialog closes only when the bid-result event
 * reports success or an ended auction.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// 竞拍Ui
    /// </summary>
    public class QCommonBidTradeItemUIController : QBaseController
    {
        private UISprite bidFlag;
        private UILabel curBidPrice;
        private UILabel myBidPrice;
        private Transform itemInfo;
        private Transform increaseBid;
        private Transform decreaseBid;
        private Transform selfDiamond;
        private Transform recharge;
        private Transform bidItem;
        private QCountDownLabelController LeftTimeCountdown;
        private UILabel desc;
        private UIInput customPrice;

        public delegate void BidTradeItemCallback(TradeItemDto trade_item_dto, int cost);

        /// <summary>
        /// Supplied by SetParam and invoked with the item and myBidPriceNum, so SetParam must run
        /// before any bid is placed.
        /// </summary>
        private BidTradeItemCallback doBuy;
        private TradeItemDto tradeItem;
        private CostType costType;
        private QGoodsIconParamStruct iconParam;
        /// <summary>
        /// The price that will be submitted; every handler that changes the markup recomputes it
        /// and writes it to both the label and the input.
        /// </summary>
        private int myBidPriceNum;
        /// <summary>
        /// Markup over maxPrice in whole percent: it starts at 0 when nobody has bid yet and at 10
        /// once someone has.
        /// </summary>
        private int bidPriceMultiply;

        /// <summary>
        /// Bids above this cost first show a confirmation popup; the value is read from config in
        /// PreInit.
        /// </summary>
        private int _miscAlertCost;

        //---------------------------------------------------------------------------------------------

        protected override void PreInit()
        {
            MiscCfg cfgMisc = CfgManager.GetConfigById<MiscCfg>(250005);
            // int.Parse throws if Para1 is not a whole number, so the config value must be
            // numeric.
            _miscAlertCost = int.Parse(cfgMisc.Para1);

            InitUI();
        }

        private void InitUI()
        {
            // Every lookup below is relative to this panel. Transform.Find returns null for a
            // missing path, so a renamed prefab node fails here when the dialog loads.
            Transform BG = this.transform.Find("Root/Panel");

            // Close button
            Transform btnClose = BG.Find("Close");
            UIEventListener.Get(btnClose.gameObject).onClick = OnClick_BtnClose;

            // Item Icon
            itemInfo = BG.Find("Icon");
            UIEventListener.Get(itemInfo.gameObject).onClick = OnClickBtnItemInfo;

            Transform content = BG.Find("Content");

            // Increase Bid Max Price
            increaseBid = content.Find("Self/Add");
            decreaseBid = content.Find("Self/Reduce");
            UIEventListener.Get(increaseBid.gameObject).onClick = OnClickBtnIncreaseBid;
            UIEventListener.Get(decreaseBid.gameObject).onClick = OnClickBtnDecreaseBid;
            Transform customBid = content.Find("Self/CustomBid");

            // All Bid Info
            bidFlag = content.Find("Now/Auction").GetComponent<UISprite>();
            selfDiamond = content.Find("Self/Diamond");
            curBidPrice = content.Find("Now/Diamond/Num").GetComponent<UILabel>();
            myBidPrice = content.Find("Self/Diamond/Num").GetComponent<UILabel>();

            // Left Time to Auction end
            LeftTimeCountdown = BG.Find("LeftTime").GetComponent<QCountDownLabelController>();
            LeftTimeCountdown.transform.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_LeftTime");

            customPrice = customBid.GetComponent<UIInput>();
            // Submitting the input runs UpdatePrice, which raises a too-low typed price to the
            // minimum allowed bid.
            EventDelegate.Add(customPrice.onSubmit, UpdatePrice);

            // All Diamond
            recharge = BG.Find("Recharge");
            UIEventListener.Get(recharge.gameObject).onClick = OnClick_BtnRecharge;

            bidItem = BG.Find("Auction");
            UIEventListener.Get(bidItem.gameObject).onClick = OnClickBtnAuction;

            // Info Tips
            UILabel auctionNum = BG.Find("AuctionCount").GetComponent<UILabel>();
            auctionNum.text = QLanguage.GetLangCustom("Trade_Auction_Num");
            UILabel curBidLabel = content.Find("Now/NowPrice").GetComponent<UILabel>();
            curBidLabel.text = QLanguage.GetLangCustom("Trade_Auction_CurPrice");
            UILabel myBidLabel = content.Find("Self/SelfPrice").GetComponent<UILabel>();
            myBidLabel.text = QLanguage.GetLangCustom("Trade_Auction_SelfPrice");
            desc = BG.Find("Desc").GetComponent<UILabel>();
            UILabel rechargeDesc = BG.Find("Recharge/Label").GetComponent<UILabel>();
            rechargeDesc.text = QLanguage.GetLangCustom("Quick_Buy_Btn_Recharge");
            UILabel bidDesc = BG.Find("Auction/Label").GetComponent<UILabel>();
            bidDesc.text = QLanguage.GetLangCustom("Common_Auction_Btn1");
        }

        protected override void RegisterEvent()
        {
            // Bid results arrive as an event rather than through the callback; UnregisterEvent
            // must remove this same handler.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TRADE_BID_RESULT, BidResult_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TRADE_BID_RESULT, BidResult_Handler);
        }

        public void SetParam(TradeItemDto _tradeItem, QGoodsIconParamStruct _param, CostType _costType, BidTradeItemCallback _callback, bool _disabled)
        {
            tradeItem = _tradeItem;
            costType = _costType;
            doBuy = _callback;
            iconParam = _param;

            QCommon.SetCommonItemSprite(itemInfo, _param, 1);
            if (tradeItem.signet != null)
            {
                QCommon.ShowSignetAttribute(itemInfo.Find("Signet"), tradeItem.signet);
            }
            
            UILabel goods_name_label = itemInfo.Find("Name").GetComponent<UILabel>();
            goods_name_label.text = _param.Name;
            goods_name_label.color = QCommon.GetQualityColor(_param.Quality);

            int curTime = QYGlobalData.Instance.GetCurrTime();
            // The remaining time is end_time minus the current game time, e.g. an end of 5000 at
            // time 4400 starts the countdown at 600.
            LeftTimeCountdown.SetCountDownTimeAux(_tradeItem.end_time - curTime);
            // The fields are set before this call because the click handlers later read tradeItem,
            // not this argument.
            UpdateTradeInfo(tradeItem);
        }

        private void UpdateTradeInfo(TradeItemDto tradeItemDto)
        {
            // A null item leaves every label as it was; BidResult_Handler relies on this when a
            // price-change response carries no item.
            if (tradeItemDto == null)
            {
                return;
            }
            // 假设是自己在竞拍
            if (tradeItemDto.maxPlayerId == QYPlayerInfoData.Instance.PlayerId)
            {
                // When the player already holds the top bid, every bid control is hidden and both
                // prices show maxPrice, so there is no way to outbid oneself.
                bidFlag.transform.gameObject.SetActive(false);
                selfDiamond.localPosition = new Vector3(-8.5f, selfDiamond.localPosition.y, selfDiamond.localPosition.z);

                increaseBid.gameObject.SetActive(false);
                decreaseBid.gameObject.SetActive(false);
                desc.text = QLanguage.GetLangCustom("Trade_Auction_Des2");
                
                recharge.gameObject.SetActive(false);
                bidItem.gameObject.SetActive(false);
                customPrice.gameObject.SetActive(false);

                curBidPrice.text = tradeItemDto.maxPrice.ToString();
                myBidPrice.text = curBidPrice.text;
            }
            else
            {
                selfDiamond.localPosition = new Vector3(28, selfDiamond.localPosition.y, selfDiamond.localPosition.z);
            
                // The flag sprite shows whether anyone has bid yet; maxPlayerId 0 means no bidder.
                if (tradeItemDto.maxPlayerId != 0)
                {
                    bidFlag.spriteName = "yiyouchujia";
                }
                else
                {
                    bidFlag.spriteName = "zanwujinpai";
                }

                if (tradeItemDto.maxPlayerId == 0)
                {
                    // With no bidder the first bid may equal maxPrice itself; otherwise it starts
                    // 10% above it.
                    this.bidPriceMultiply = 0;
                    desc.text = QLanguage.GetLangCustom("Trade_Auction_Bid_Des2");
                }
                else
                {
                    this.bidPriceMultiply = 10;
                    desc.text = QLanguage.GetLangCustom("Trade_Auction_Bid_Des");
                }

                // Example: maxPrice 100 with a bidder gives 100 + 100 * 10 / 100 = 110. CeilToInt
                // rounds any fraction up, so a maxPrice of 95 gives 104.5 and then 105.
                this.myBidPriceNum = Mathf.CeilToInt(tradeItemDto.maxPrice + tradeItemDto.maxPrice * this.bidPriceMultiply / 100.0f);
                curBidPrice.text = tradeItemDto.maxPrice.ToString();
                customPrice.value = myBidPriceNum.ToString();
                myBidPrice.text = myBidPriceNum.ToString();
            }
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            CloseUI();
        }

        private void OnClick_BtnRecharge(GameObject obj)
        {
            QCommon.OpenRechargeUi();
        }

        private void OnClickBtnIncreaseBid(GameObject button)
        {
            // Each press adds ten points to the markup and recomputes from maxPrice, e.g. going
            // from 10 to 20 turns 100 into 120.
            this.bidPriceMultiply += 10;
            this.myBidPriceNum = Mathf.CeilToInt(tradeItem.maxPrice + tradeItem.maxPrice * (this.bidPriceMultiply / 100.0f));
            myBidPrice.text = myBidPriceNum.ToString();
            customPrice.value = myBidPriceNum.ToString();
        }

        private void OnClickBtnDecreaseBid(GameObject button)
        {
            // Lowering stops at the same minimum UpdateTradeInfo starts from: 0 without a bidder,
            // 10 with one.
            this.bidPriceMultiply -= 10;
            if (tradeItem.maxPlayerId == 0)
            {
                if (this.bidPriceMultiply < 0)
                {
                    this.bidPriceMultiply = 0;
                }
            }
            else
            {
                if (this.bidPriceMultiply < 10)
                {
                    this.bidPriceMultiply = 10;
                }
            }

            this.myBidPriceNum = Mathf.CeilToInt(tradeItem.maxPrice + tradeItem.maxPrice * (this.bidPriceMultiply / 100.0f));
            myBidPrice.text = myBidPriceNum.ToString();
            customPrice.value = myBidPriceNum.ToString();
        }

        private void OnClickBtnItemInfo(GameObject button)
        {
            if (tradeItem != null)
            {
                if (tradeItem.pet != null)
                {
                    QPetInfoTipsUIController.CreatePetTipsUi(tradeItem.pet, OwnerType.Else);
                }
                else if (tradeItem.pet_spirit != null)
                {
                    QUIManager.Instance.CreateCommonGoodsTips(tradeItem.pet_spirit.cfg_id, false, tradeItem.pet_spirit);
                }
                else if (tradeItem.signet != null)
                {
                    QUIManager.Instance.CreateCommonGoodsTips(tradeItem.signet.cfgId, false, tradeItem.signet);
                }
                else
                {
                    QUIManager.Instance.CreateCommonGoodsTips(tradeItem.cfg_id, false, null);
                }
            }
        }

        private void UpdatePrice()
        {
            // The typed text is parsed as an int. The minimum is maxPrice when nobody has bid and
            // otherwise maxPrice × 1.1 rounded up.
            int price = int.Parse(customPrice.value);
            int minPrice;
            if (tradeItem.maxPlayerId == 0)
            {
                minPrice = Mathf.CeilToInt(tradeItem.maxPrice * 1f);
            }
            else
            {
                minPrice = Mathf.CeilToInt(tradeItem.maxPrice * 1.1f);
            }

            // A price below the minimum is raised to it and a tip is shown; the input is not
            // rejected.
            if (price < minPrice)
            {
                price = minPrice;
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Bid_Fail"), QAutoTipsStackCtrl.AUTOTIPS_POSITION.P_CENTER_SCALING, 1);
            }

            // The markup is derived back from the typed price so the add and reduce buttons
            // continue from it, e.g. 125 over 100 gives 25.
            this.bidPriceMultiply = Mathf.CeilToInt(((price - tradeItem.maxPrice) / (float)tradeItem.maxPrice) * 100);
            this.myBidPriceNum = price;
            myBidPrice.text = price.ToString();
            customPrice.value = price.ToString();
        }

        private void OnClickBtnAuction(GameObject button)
        {
            // Funds are checked against myBidPriceNum in the item's cost type. On a shortfall a
            // quick recharge opens, and if limit-time diamonds are held a tip says they cannot pay
            // for auctions.
            if (!QCommon.IsMoneyEnough((int)costType, this.myBidPriceNum))
            {
                QCommon.CreateQuickRechargeUI();

                if(QYPlayerInfoData.Instance.LimitTimeDiamond > 0)
                {
                    string tips = QLanguage.GetLangCustom("LimitDiamondNotUseForAuction");
                    QCommon.CreateAutoTips(tips, QAutoTipsStackCtrl.AUTOTIPS_POSITION.P_CENTER_SCALING, 1);
                }
                return;
            }

            // Bids above the configured cost go through a confirmation popup; smaller bids are
            // submitted at once.
            if (myBidPriceNum > _miscAlertCost)
            {
                DoBuyTradeItem(tradeItem, iconParam, this.myBidPriceNum);
            }
            else
            {
                ComfirmBuy();
            }
        }

        private void DoBuyTradeItem(TradeItemDto trade_item_dto, QGoodsIconParamStruct gips, int cost)
        {
            string desc = QLanguage.GetLangCustom("Trade_BidDesc");
            // %1 is filled from myBidPriceNum, the same value passed in as cost; %2 is the lot
            // amount and %3 the item name.
            desc = desc.Replace("%1", this.myBidPriceNum.ToString());
            desc = desc.Replace("%2", trade_item_dto.amount.ToString());
            desc = desc.Replace("%3", gips.Name);
            List<string> sureCancel = new List<string> {
                QLanguage.GetLangCustom("Common_Cancel"),
                QLanguage.GetLangCustom("Common_OK"),
            };
            // The callbacks match the button labels by index: Cancel does nothing and OK submits
            // the bid.
            List<QCommonPopupUIController.Callback> callbackList = new List<QCommonPopupUIController.Callback> {
                null,
                ComfirmBuy
            };
            QCommon.CreateCommonPopup(desc, sureCancel, callbackList, 0, null, null, false);
        }

        private void ComfirmBuy()
        {
            // The dialog stays open after submitting; it closes when BidResult_Handler receives
            // result 0 or 2.
            doBuy.Invoke(tradeItem, this.myBidPriceNum);
        }

        private void CloseUI()
        {
            QUIManager.Instance.RemoveUIByName("UI_AuctionTips");
        }

        private void BidResult_Handler(object param)
        {
            // The event payload must be an AuctionTradeItemResponse, or this cast throws.
            AuctionTradeItemResponse auctItemResponse = (AuctionTradeItemResponse)param;
            switch (auctItemResponse.result)
            {
                // On success the dialog shows a tip, closes and broadcasts RefreshAuction.
                case 0:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Bid_Success"), QAutoTipsStackCtrl.AUTOTIPS_POSITION.P_CENTER_SCALING, 1);
                    CloseUI();

                    QEventCenter.Instance.SendEvent(QEventType.RefreshAuction);
                    break;

                // Results 1, 4, 5 and any unlisted value cause no action here.
                case 1:
                    break;

                // Result 2 shows the auction-ended tip, then closes and refreshes the same way as
                // success.
                case 2:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Auction_end"), QAutoTipsStackCtrl.AUTOTIPS_POSITION.P_CENTER_SCALING, 1);
                    CloseUI();

                    QEventCenter.Instance.SendEvent(QEventType.RefreshAuction);
                    break;

                case 3:
                    // Result 3 keeps the dialog open and rebuilds the prices from the returned
                    // item; tradeItem is replaced only when an item came back.
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Price_Change"), QAutoTipsStackCtrl.AUTOTIPS_POSITION.P_CENTER_SCALING, 1);
                    if (auctItemResponse.item != null)
                    {
                        tradeItem = auctItemResponse.item;
                    }
                    UpdateTradeInfo(auctItemResponse.item);

                    break;

                case 4:
                    break;

                case 5:
                    break;
                default: break;
            }
        }
    }
}
