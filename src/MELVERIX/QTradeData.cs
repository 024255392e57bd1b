/*
 * Client-side trade and market state, held in a singleton that is created on first access. It
 * sends trade requests to the server through QMessageService and turns the replies into UI events,
 * tips and cached data. The outer class handles buy, bid, market-price and own-listing messages.
 * The nested InternalData registers the search, sell, broadcast, take-down, resell, take-back and
 * market-buy handlers in its constructor and drops them in Destroy. InternalData is shared by
 * reference count: CreateInternalData increments the count and cancels a pending teardown, and
 * DestroyInternalData decrements it and, at zero or below, schedules the teardown on a timer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// Plain data holder with no logic of its own; isRare starts false and the other fields keep
    /// their type defaults until a caller sets them.
    /// </summary>
    public class QTradeItemParam
    {
        public int Id;
        public int CfgId;
        public string Name;
        public int Count;
        public int DescValue;
        public string DescStr;
        public PetDto petDto;
        public PetSpiritDto petSpiritDto;
        public SignetDto signetDto;
        public bool isRare = false;
    }

    public class QTradeData : QBaseData
    {
        /// <summary>
        /// Being const, this value is compiled into every place that reads it, so changing it
        /// requires rebuilding those readers.
        /// </summary>
        public const bool IS_AUCTION_ALLOWED = true;
        /// <summary>
        /// Set on the first read of Instance and cleared by Destroy, so the next read after Destroy
        /// builds a fresh object.
        /// </summary>
        private static QTradeData instance = null;
        /// <summary>
        /// Null until CreateInternalData runs; one object is shared by all users and counted
        /// through its ReferenceCount.
        /// </summary>
        public InternalData mInternalData = null;
        /// <summary>
        /// Set to true by the sell response handler; nothing in this class reads or clears it.
        /// </summary>
        public bool NeedRequestTradeInfo = false;

        /// <summary>
        /// Stays null until the first GetMyTradeInfo reply arrives; GetTradeItemDtoByID and
        /// InternalData.GetTradeItemDto read it without a null check.
        /// </summary>
        private GetMyTradeInfoResponse myTradeInfo;
        private MarketInfoDto marketInfo;
        /// <summary>
        /// Resynced to the listing count on each GetMyTradeInfo reply and bumped by one on each
        /// sell reply, so it can run ahead of MyTradeInfo until the next refresh.
        /// </summary>
        public int CountInSale;

        /// <summary>
        /// Reduces to dto.maxPrice &gt; 0: maxPrice 50 gives true, 0 or a negative value gives
        /// false.
        /// </summary>
        public static bool IsPresiousTradeItem(TradeItemDto dto)
        {
            return true && dto.maxPrice > 0;
        }

        public static QTradeData Instance
        {
            get
            {
                // Lazily creates the single instance the first time it is read.
                return instance != null ? instance : instance = new QTradeData();
            }
        }

        protected override void DoInit()
        {
        }

        /// <summary>
        /// Tears InternalData down at once, whatever its ReferenceCount, while leaving the cached
        /// trade and market info in place.
        /// </summary>
        public override void Cleanup()
        {
            if (mInternalData != null)
            {
                mInternalData.Destroy();
                mInternalData = null;
            }
        }

        /// <summary>
        /// Unregisters the outer handlers, then Cleanup removes InternalData's handlers, and only
        /// then is the singleton dropped.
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

        protected override void RegisterMsgHandler()
        {
            // UnregisterMsgHandler must pass the same id and method pairs, or these handlers stay
            // registered.
            QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_GET_MY_TRADE_INFO, GetMyTradeResponse_Handler);
            QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_BUY_TRADE_ITEM, BuyTradeResponse_Handler);
            QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_GET_MARKET_INFO, GetMarketInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_AUCTION_TRADE_ITEM, BidTradeResponse_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_GET_MY_TRADE_INFO, GetMyTradeResponse_Handler);
            QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_BUY_TRADE_ITEM, BuyTradeResponse_Handler);
            QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_GET_MARKET_INFO, GetMarketInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_AUCTION_TRADE_ITEM, BidTradeResponse_Handler);
        }

        /// <summary>
        /// The first call constructs InternalData, which registers its handlers. Later calls reuse
        /// the existing object and cancel any teardown still pending. Example: the count drops to 0
        /// and a teardown is scheduled; a call before it fires removes the timer and takes the
        /// count from 0 to 1.
        /// </summary>
        public void CreateInternalData()
        {
            if (mInternalData == null)
            {
                mInternalData = new InternalData();
            }
            else
            {
                // Without this, a teardown scheduled by an earlier DestroyInternalData would still
                // destroy the object that is being reused here.
                QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_TRADE_INTERNAL);
            }

            mInternalData.ReferenceCount++;
        }

        public void DestroyInternalData()
        {
            if (mInternalData != null)
            {
                mInternalData.ReferenceCount--;

                if (mInternalData.ReferenceCount <= 0)
                {
                    // The teardown is deferred under the CORE_TRADE_INTERNAL timer type, so
                    // CreateInternalData can cancel it by that same type if the object is needed
                    // again soon.
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_TRADE_INTERNAL, OnTimerDestroyInternalData, null, 5f, 1);
                }
            }
        }

        /// <summary>
        /// Unregisters InternalData's handlers and clears the field, so the next CreateInternalData
        /// builds a new object whose count starts again from 0.
        /// </summary>
        private void OnTimerDestroyInternalData(object o)
        {
            mInternalData.Destroy();
            mInternalData = null;
        }

        public static int MAX_SELL_NUM
        {
            get { return 10; }
        }

        public static int TAB_GROUP_SELL_GOODS
        {
            get { return 20; }
        }
        
        /// <summary>
        /// Assigning a value raises ID_ON_MARKET_MYTRADE_INFO with no payload, so listeners read
        /// the new data back through this property.
        /// </summary>
        public GetMyTradeInfoResponse MyTradeInfo
        {
            get { return myTradeInfo; }
            set
            {
                myTradeInfo = value;
                QEventCenter.Instance.SendEvent(QEventType.ID_ON_MARKET_MYTRADE_INFO, null);
            }
        }

        /// <summary>
        /// Unlike MyTradeInfo, the setter passes the new market info as the event payload.
        /// </summary>
        public MarketInfoDto MarketInfo
        {
            get { return marketInfo; }
            set
            {
                marketInfo = value;
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TRADE_UPDATE_MARKET_LIST, marketInfo);
            }
        }

        /// <summary>
        /// Scans the cached own listings and returns the first one whose id matches, or null if
        /// none does; MyTradeInfo must already be set.
        /// </summary>
        public TradeItemDto GetTradeItemDtoByID(int id)
        {
            for (int i = 0; i < MyTradeInfo.item.Count; i++)
            {
                TradeItemDto t = MyTradeInfo.item[i];
                if (t.id == id)
                {
                    return MyTradeInfo.item[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the price of the first entry whose cfg_id matches; 0 means either no match or a
        /// listed price of 0.
        /// </summary>
        public int GetMarketItemPrice(int configId)
        {
            int price = 0;
            for (int i = 0; i < MarketInfo.item.Count; i++)
            {
                MarketItemDto item = MarketInfo.item[i];
                if (configId == item.cfg_id)
                {
                    price = item.price;
                    break;
                }
            }

            return price;
        }

        /// <summary>
        /// Any result other than OK, MAIL_BOX_FULL or HAS_SOLD falls through to the generic
        /// status-error tip.
        /// </summary>
        private void ShowBuyTradeItemResult(BuyTradeItemResponse.Result result)
        {
            if (result == BuyTradeItemResponse.Result.OK)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_BuySuccess"), TipsTime.Short);
            }
            else if (result == BuyTradeItemResponse.Result.MAIL_BOX_FULL)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_BuyFail_MailFull"), TipsTime.Short);
            }
            else if (result == BuyTradeItemResponse.Result.HAS_SOLD)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_BuyFail_HasSold"), TipsTime.Short);
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_BuyFail_StatusError"), TipsTime.Short);
            }
        }

        public void CreateBuyTradeItemTip(TradeItemDto trade_item_dto, QGoodsIconParamStruct gips, bool disabled)
        {
            // Opens the buy dialog priced in Cost_BlueDiamond, with DoBuyTradeItem as the confirm
            // callback.
            QUIManager.Instance.CreateCommonBuyTradeGoodsUI(trade_item_dto, gips, CostType.Cost_BlueDiamond, new QCommonBuyTradeItemUIController.BuyTradeItemCallback(this.DoBuyTradeItem), disabled);
        }

        public void CreateAuctionTradeItemTip(TradeItemDto trade_item_dto, QGoodsIconParamStruct gips, bool disabled)
        {
            // The auction dialog uses Cost_BlueDiamondWithoutLimit and calls back into
            // DoBidTradeItem.
            QUIManager.Instance.CreateAuctionTradeItemTip(trade_item_dto, gips, CostType.Cost_BlueDiamondWithoutLimit, new QCommonBidTradeItemUIController.BidTradeItemCallback(this.DoBidTradeItem), disabled);
        }

        /// <summary>
        /// The purchase is reported to the SDK right after the request is sent, before any server
        /// reply, so it is reported whatever the later result.
        /// </summary>
        private void DoBuyTradeItem(TradeItemDto trade_item_dto, int cost)
        {
            RequestBuyTrade(trade_item_dto.id);
            SDKManager.Instance.SDKOnPurchase(10, cost, 1);
        }

        private void DoBidTradeItem(TradeItemDto trade_item_dto, int myBidPrice)
        {
            RequestBidTrade(trade_item_dto.id, myBidPrice);
        }

        public void RequestBuyTrade(int item_id)
        {
            BuyTradeItemRequest request = new BuyTradeItemRequest()
            {
                item_id = item_id
            };

            QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_BUY_TRADE_ITEM, request);
        }

        /// <summary>
        /// trade_id carries the listing id and money the bid amount; the reply arrives in
        /// BidTradeResponse_Handler.
        /// </summary>
        public void RequestBidTrade(int item_id, int myBidPrice)
        {
            AuctionTradeItemRequest request = new AuctionTradeItemRequest();
            request.trade_id = item_id;
            request.money = myBidPrice;
            QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_AUCTION_TRADE_ITEM, request);
        }

        private void BidTradeResponse_Handler(QProtoMessage msg)
        {
            AuctionTradeItemResponse response = (AuctionTradeItemResponse)msg.Msg;
            // The raw reply is forwarded as the event payload; unlike a buy, no tip is shown here.
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TRADE_BID_RESULT, response);
        }

        private void BuyTradeResponse_Handler(QProtoMessage msg)
        {
            BuyTradeItemResponse response = (BuyTradeItemResponse)msg.Msg;
            // Shows the tip first, then passes the result to listeners, then refreshes mail info;
            // all three happen for every result, success or failure.
            ShowBuyTradeItemResult(response.result);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TRADE_BUY_RESPONSE, response.result);
            QMailData.Instance.RequestMailInfo();
        }

        #region MarketInfo

        public void RequestGetMarketInfo()
        {
            GetMarketInfoRequest request = new GetMarketInfoRequest();
            QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_GET_MARKET_INFO, request);
        }

        private void GetMarketInfoResponse_Handler(QProtoMessage msg)
        {
            GetMarketInfoResponse response = (GetMarketInfoResponse)msg.Msg;
            // Assigning through the property rather than the field is what raises the market-list
            // update event.
            MarketInfo = response.market_info;
        }

        #endregion

        public void RequestGetMyTradeInfo()
        {
            GetMyTradeInfoRequest request = new GetMyTradeInfoRequest();
            QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_GET_MY_TRADE_INFO, request);
        }

        private void GetMyTradeResponse_Handler(QProtoMessage msg)
        {
            GetMyTradeInfoResponse response = (GetMyTradeInfoResponse)msg.Msg;
            // The property setter fires ID_ON_MARKET_MYTRADE_INFO before CountInSale is resynced
            // below, so listeners to that event still see the old count;
            // EVENT_UI_TRADE_UPDATE_SELL_LIST fires after the resync.
            MyTradeInfo = response;
            CountInSale = MyTradeInfo.item.Count; 
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TRADE_UPDATE_SELL_LIST, null);

        }

        /// <summary>
        /// Owns the handlers for listing management and search, and lives only while the outer
        /// reference count keeps it alive.
        /// </summary>
        public class InternalData
        {
            /// <summary>
            /// Changed only by QTradeData.CreateInternalData and DestroyInternalData.
            /// </summary>
            public int ReferenceCount;

            /// <summary>
            /// Registering in the constructor means every instance must reach Destroy, or its
            /// handlers stay attached.
            /// </summary>
            public InternalData()
            {
                RegisterMsgHandler();
            }

            #region control

            private void RegisterMsgHandler()
            {
                QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_SEARCH_TRADE_ITEM, SearchTradeResponse_Handler);
                QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_SELL_TRADE_ITEM, SellTradeResponse_Handler);
                QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_BROADCAST_TRADE_ITEM, BroadcastTradeResponse_Handler);
                QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_TAKE_DOWN_TRADE_ITEM, TakeDownTradeItemResponse_Handler);
                QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_RESELL_TRADE_ITEM, ResellTradeResponse_Handler);
                QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_TAKE_BACK_TRADE_ITEM, TakeBackTradeResponse_Handler);

                QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_BUY_FROM_MARKET, BuyFromMarketResponse_Handler);
            }

            private void UnregisterMsgHandler()
            {
                QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_SEARCH_TRADE_ITEM, SearchTradeResponse_Handler);
                QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_SELL_TRADE_ITEM, SellTradeResponse_Handler);
                QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_BROADCAST_TRADE_ITEM, BroadcastTradeResponse_Handler);
                QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_TAKE_DOWN_TRADE_ITEM, TakeDownTradeItemResponse_Handler);
                QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_RESELL_TRADE_ITEM, ResellTradeResponse_Handler);
                QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_TAKE_BACK_TRADE_ITEM, TakeBackTradeResponse_Handler);

                QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_BUY_FROM_MARKET, BuyFromMarketResponse_Handler);
            }

            public void Destroy()
            {
                UnregisterMsgHandler();
            }

            #endregion

            /// <summary>
            /// The page size is always Tab_Param.Tab_OnePage; callers choose only the page number,
            /// filters, sorting and select_type, which defaults to 0.
            /// </summary>
            public void RequestSearchTrade(TradeItemType type, int filter1, int filter2, TradeItemSortType sort_type, TradeItemSortPropertyType property_sort_type, int page_index, int select_type = 0)
            {
                SearchTradeItemRequest request = new SearchTradeItemRequest()
                {
                    item_type = type,
                    filter1 = filter1,
                    filter2 = filter2,
                    sort_type = sort_type,
                    sort_property_type = property_sort_type,
                    page_num = page_index,
                    page_size = (int)Tab_Param.Tab_OnePage,
                    select_type = select_type
                };

                QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_SEARCH_TRADE_ITEM, request);
            }

            private void SearchTradeResponse_Handler(QProtoMessage msg)
            {
                SearchTradeItemResponse response = (SearchTradeItemResponse)msg.Msg;
                // The keys "type" and "item" are what EVENT_UI_TRADE_UPDATE_SEARCH_LIST listeners read; renaming
                // them breaks those listeners.
                Dictionary<string, object> para = new Dictionary<string, object>()
                {
                    {"type", response.item_type},
                    {"item", response.item}
                };

                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TRADE_UPDATE_SEARCH_LIST, para);
            }

            public void RequestSellTrade(SellTradeItemRequest request)
            {
                QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_SELL_TRADE_ITEM, request);
            }

            /// <summary>
            /// The reply body is never read. The handler notifies listeners, flags the outer data
            /// for a refresh, adds one to CountInSale and shows a success tip.
            /// </summary>
            private void SellTradeResponse_Handler(QProtoMessage msg)
            {
                QEventCenter.Instance.SendEvent(QEventType.ID_ON_MARKET_SELL_TRADE_RESPONSE, null);
                QTradeData.Instance.NeedRequestTradeInfo = true;
                QTradeData.Instance.CountInSale += 1;
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Item_On_Sale_Success"), TipsTime.Short);
            }

            public void RequestBroadcastTrade(int item_id, bool free)
            {
                BroadcastTradeItemRequest request = new BroadcastTradeItemRequest()
                {
                    item_id = item_id,
                    free = free
                };

                QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_BROADCAST_TRADE_ITEM, request);
            }

            private void BroadcastTradeResponse_Handler(QProtoMessage msg)
            {
                // A successful broadcast refetches the player's own listings so the views pick up
                // the change.
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Broadcast_Success"), TipsTime.Short);
                QTradeData.Instance.RequestGetMyTradeInfo();
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TRADE_RESPONSE_BROADCAST, null);
            }

            public void RequestTakeDownTradeItem(int itemId)
            {
                TakeDownTradeItemRequest request = new TakeDownTradeItemRequest() { item_id = itemId };
                QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_TAKE_DOWN_TRADE_ITEM, request);
            }

            /// <summary>
            /// Result 0 builds "take down" plus "success"; result 1 replaces the whole tip with the
            /// auction-specific failure text; any other value appends "fail". The listings are
            /// refetched in every case.
            /// </summary>
            private void TakeDownTradeItemResponse_Handler(QProtoMessage msg)
            {
                TakeDownTradeItemResponse response = (TakeDownTradeItemResponse)msg.Msg;
                String tip = QLanguage.GetLangCustom("Common_TakeDown");
                if (response.result == 0)
                {
                    tip += QLanguage.GetLangCustom("Common_Success");
                }
                else if (response.result == 1)
                {
                    tip = QLanguage.GetLangCustom("Trade_Auction_Take_Down_Fail");
                }
                else
                {
                    tip += QLanguage.GetLangCustom("Common_Fail");
                }
                
                QCommon.CreateAutoTips(tip, TipsTime.Short);

                QTradeData.Instance.RequestGetMyTradeInfo();
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TRADE_TAKE_DOWN_RESPONSE, null);
            }

            public void RequestResellTrade(int item_id)
            {
                ResellTradeItemRequest request = new ResellTradeItemRequest() { item_id = item_id };
                QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_RESELL_TRADE_ITEM, request);
            }

            private void ResellTradeResponse_Handler(QProtoMessage msg)
            {
                ResellTradeItemResponse response = (ResellTradeItemResponse)msg.Msg;
                // The listings are refetched only when ok is true, but listeners are notified
                // either way.
                if(response.ok)
                {
                    QTradeData.Instance.RequestGetMyTradeInfo();
                }
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TRADE_RESPONSE_RESELL, null);
            }

            public void RequestTakeBackTrade(int item_id)
            {
                TakeBackTradeItemRequest request = new TakeBackTradeItemRequest()
                {
                    item_id = item_id
                };

                QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_TAKE_BACK_TRADE_ITEM, request);
            }

            private void TakeBackTradeResponse_Handler(QProtoMessage msg)
            {
                TakeBackTradeItemResponse response = (TakeBackTradeItemResponse)msg.Msg;
                // On success both the listings and the mail are refreshed; the event below fires
                // regardless.
                if (response.ok)
                {
                    QTradeData.Instance.RequestGetMyTradeInfo();
                    QMailData.Instance.RequestMailInfo();
                }

                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TRADE_RESPONSE_TAKEBACK, null);
            }

            #region BuyForMarket
            /// <summary>
            /// unit_price is not sent to the server and is used only in the SDK report; count goes
            /// into both.
            /// </summary>
            public void RequestBuyFromMarket(int cfg_id, int unit_price, int count)
            {
                BuyFromMarketRequest request = new BuyFromMarketRequest()
                {
                    cfg_id = cfg_id,
                    count = count
                };
                QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_BUY_FROM_MARKET, request);
                SDKManager.Instance.SDKOnPurchase(9, unit_price, count);
            }

            /// <summary>
            /// The reply body is ignored; the market info is refetched instead, and its setter then
            /// raises the list update.
            /// </summary>
            private void BuyFromMarketResponse_Handler(QProtoMessage msg)
            {
                QTradeData.Instance.RequestGetMarketInfo();
            }
            #endregion            

            public ProtoBuf.TradeItemDto GetTradeItemDto(int index)
            {
                // Only the upper bound is checked here, so index must not be negative; MyTradeInfo
                // must already be loaded.
                if (QTradeData.Instance.MyTradeInfo.item.Count > index)
                {
                    return QTradeData.Instance.MyTradeInfo.item[index];
                }
                return null;
            }

            /// <summary>
            /// Renames the found child, for example btn_name "Buy" with index 3 becomes "Buy_3", so
            /// a later Find with the same btn_name under this parent no longer matches it.
            /// Transform.Find returns null when there is no such child.
            /// </summary>
            public Transform GetItemBtn(Transform parent, int index, string btn_name, UIEventListener.VoidDelegate callback)
            {
                Transform item_btn = parent.Find(btn_name);
                item_btn.gameObject.name = btn_name + "_" + index;
                UIEventListener.Get(item_btn.gameObject).onClick = callback;
                return item_btn;
            }

            public void SetHighlight(Transform highlight, Transform parent, bool is_active)
            {
                highlight.parent = parent;
                highlight.gameObject.SetActive(is_active);
                // LocalNormalize runs after the reparent, so it acts on the transform under its
                // new parent.
                UnityExtension.LocalNormalize(highlight);
            }

            /// <summary>
            /// True only when more than 300 has passed since publish_time: published at 1000, a
            /// current time of 1301 gives true and 1300 gives false.
            /// </summary>
            public bool CanTakeDown(int publish_time)
            {
                return QYGlobalData.Instance.GetCurrTime() - publish_time > 300;
            }
            
            /// <summary>
            /// Joins the decimal digits of type + 1 and index + 1 and parses the result: type 0
            /// with index 2 gives "1" + "3" = 13, and type 1 with index 10 gives 211. If the parse
            /// fails, for example on overflow, TryParse leaves k at 0.
            /// </summary>
            public int GetSelectBuyGroup(int type, int index)
            {
                string cate_two = (type + 1).ToString();
                string para = (index + 1).ToString();
                int k = 0;
                Int32.TryParse(cate_two + para, out k);
                return k;
            }
        }
    }
}
