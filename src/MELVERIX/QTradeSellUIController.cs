/*
 * Drives the sell tab of the trade window: it lists the player's own consignment items from
 * QTradeData and offers actions for each row. PreInit takes the shared QTradeData instance,
 * creates its internal data and sets the fixed labels. Each enable requests the player's trade
 * info, but rows are only rebuilt when EVENT_UI_TRADE_UPDATE_SELL_LIST fires. The rebuild sorts
 * MyTradeInfo.item in place, so the row index that every click handler reads points into that same
 * list. Clicking a row highlights it and shows a button strip chosen by item status; the buttons
 * send requests through mInternalData, and paid broadcasts and precious relists ask for
 * confirmation first.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	public class QTradeSellUIController : QBaseController
	{
		/// <summary>
		/// Row transforms for the current list, created from the template in the same order as
		/// MyTradeInfo.item and replaced on every rebuild.
		/// </summary>
		private List<Transform> itemTransList = new List<Transform>();

        private QTradeData data;
        /// <summary>
        /// Column titles in display order; entry i names header PropName i and row cell PropValue
        /// i, so its count decides how many columns get filled.
        /// </summary>
        private List<string> PROP_NAME;

        // 寄售中商品
        private UILabel Count;
        private Transform BtnSell;
        
        private Transform Right;
        private Transform RightHighlight;
        
        private UIGrid Grid;
        private Transform TemplateItemPrefab;

        /// <summary>
        /// Item count from the last rebuild, checked against QTradeData.MAX_SELL_NUM before the
        /// goods picker may open.
        /// </summary>
        private int hasSellCount;
        /// <summary>
        /// Holds the item id between a broadcast click and the confirm popup, because popup
        /// callbacks take no arguments.
        /// </summary>
        private int broadcastItemId;
        /// <summary>
        /// Holds the item id between a relist click and the confirm popup, for the same reason as
        /// broadcastItemId.
        /// </summary>
        private int resellItemId;

        /// <summary>
        /// Per-row button strips and buttons, all indexed by row number alongside itemTransList;
        /// they are cleared and refilled together on every rebuild.
        /// </summary>
        private readonly List<Transform> BtnsList = new List<Transform>();
        private readonly List<Transform> BtnBroadcastList = new List<Transform>();
        private readonly List<Transform> BtnTakeDownList = new List<Transform>();
        private readonly List<Transform> BtnReSellList = new List<Transform>();
        private readonly List<Transform> BtnTakeBackList = new List<Transform>();

        /// <summary>
        /// Row whose button strip is open, or -1 when no row is selected.
        /// </summary>
        private int itemIndex = -1;

		protected override void PreInit()
        {
            this.data = QTradeData.Instance;
            this.data.CreateInternalData();

            // InitLang has to run first, because InitUI reads PROP_NAME to fill the column titles.
            InitLang();
            InitUI();
        }

        protected override void PostInit()
        {
        }

        protected override void DoEnable()
        {
            // Requests fresh trade info on every enable; the rows themselves are drawn later by
            // UpdateSellingList_Handler.
            data.RequestGetMyTradeInfo();
        }

        protected override void DoDestroy()
        {
            // Pairs with CreateInternalData in PreInit, so the internal data lives exactly as long
            // as this panel.
            this.data.DestroyInternalData();
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TRADE_UPDATE_SELL_LIST, this.UpdateSellingList_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TRADE_UPDATE_SELL_LIST, this.UpdateSellingList_Handler);
        }

        private void InitLang()
        {
            this.PROP_NAME = new List<string>()
            {
                QLanguage.GetLangCustom("Common_Goods_Name"),
                QLanguage.GetLangCustom("Common_Num"),
                QLanguage.GetLangCustom("Common_TotalPrice"),
                QLanguage.GetLangCustom("Common_LeftTime"),
            };
        }

        private void InitUI()
        {
            Transform transLeft = this.transform.Find("Left");
            this.Count = this.transform.Find("Left/Count/Label").GetComponent<UILabel>();
            UILabel SellItem = this.transform.Find("Left/Count/Name").GetComponent<UILabel>();
            SellItem.text = QLanguage.GetLangCustom("Trade_SellItem");
           

            // btn sell
            this.BtnSell = transLeft.Find("BtnSell");
            UIEventListener.Get((this.BtnSell).gameObject).onClick = OnClick_BtnSell;

            this.Right = this.transform.Find("Right");
            this.RightHighlight = this.Right.Find("Highlight");
            this.RightHighlight.gameObject.SetActive(false);

            Transform transTilte = this.Right.Find("Title");
            // Header labels PropName0, PropName1 and so on must exist for each entry in PROP_NAME,
            // or Find returns null here.
            for (int i = 0; i < this.PROP_NAME.Count; i++)
            {
                UILabel name = transTilte.Find("PropName" + i).GetComponent<UILabel>();
                name.text = this.PROP_NAME[i];
            }

            // 列表相关
            this.Grid = this.Right.Find("List/Grid").GetComponent<UIGrid>();
            this.TemplateItemPrefab = this.Grid.transform.Find("Template_Item");
            // Hidden so the template never shows as a row itself; rows are generated from it in
            // UpdateSellingList_Handler.
            this.TemplateItemPrefab.gameObject.SetActive(false);
            // 配置
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(250001, false);
            
            var BtnSellLabel  = BtnSell.Find("Label").GetComponent<UILabel>();
            BtnSellLabel.text = QLanguage.GetLangCustom("Trade_ConsignmentGoods");

            // 税率
            UILabel taxDesc = transLeft.Find("Desc").GetComponent<UILabel>();
            // Para1 of misc config 250001 is parsed as a float and written as a percent in place
            // of the [Tax] token.
            taxDesc.text = QLanguage.GetLangCustom("Market_TradeSellTax").Replace("[Tax]" , QCommon.ConvertToPercent(float.Parse(cfg.Para1), true));

            // 取货备注
            UILabel takeTips = this.Right.Find("Desc").GetComponent<UILabel>();
            takeTips.text = QLanguage.GetLangCustom("Trade_TakeTips");

            // 下拉列表按钮相关
            Transform BtnList = this.TemplateItemPrefab.Find("Btns");

            // Button labels are set on the template's strip so that every row created from it
            // already carries them.
            UILabel takeDown  = BtnList.Find("BtnTakeDown/Label").GetComponent<UILabel>();
            takeDown.text = QLanguage.GetLangCustom("Common_TakeDown");
            
            UILabel resell    = BtnList.Find("BtnReSell/Label").GetComponent<UILabel>();
            resell.text   = QLanguage.GetLangCustom("Trade_Remake");
            
            UILabel takeBack  = BtnList.Find("BtnTakeBack/Label").GetComponent<UILabel>();
            takeBack.text = QLanguage.GetLangCustom("Trade_TakeBack");
        }

        private void UpdateSellingList_Handler(object param)
        {
            var tradeInfoResponse = this.data.MyTradeInfo;
            var tradeItemDtoList  = tradeInfoResponse.item;
            // The comparer puts a non-precious item before a precious one and treats two of the
            // same kind as equal, so after Reverse precious items come first. List.Sort is not
            // stable, so order inside each group is not kept. Sorting the shared list itself keeps
            // row i matched to MyTradeInfo.item[i] for DisplayItemBtn and the broadcast handler.
            tradeItemDtoList.Sort((x,y) => {
                                if (QTradeData.IsPresiousTradeItem(y) && !QTradeData.IsPresiousTradeItem(x))
                                {
                                    return -1;
                                }
                                if (QTradeData.IsPresiousTradeItem(x) && !QTradeData.IsPresiousTradeItem(y))
                                {
                                    return 1;
                                }

                                return 0;
            });
            tradeItemDtoList.Reverse();
            this.hasSellCount = tradeItemDtoList.Count;

            // Shows the listed count over the cap, for example 3 items give "3/" followed by
            // MAX_SELL_NUM.
            this.Count.text = string.Format("{0}/{1}", this.hasSellCount, QTradeData.MAX_SELL_NUM);

            // 清理
            this.data.mInternalData.SetHighlight(this.RightHighlight, this.Right, false);
            this.itemIndex = -1;

            QCommon.ClearTransList(this.itemTransList);
            this.BtnsList.Clear();

            this.BtnBroadcastList.Clear();
            this.BtnTakeDownList.Clear();
            this.BtnReSellList.Clear();
            this.BtnTakeBackList.Clear();

            // With an empty list no rows are created, and the panel shows only the cleared grid
            // and a count of 0.
            if (this.hasSellCount > 0)
            {
                QCommon.CreateListChildren(this.Grid, this.TemplateItemPrefab, tradeItemDtoList.Count, 
                OnClick_Item, out this.itemTransList);

                for (int i = 0; i < tradeItemDtoList.Count; i++)
                {
                    // CreateListChildren has just made one row per item, so i addresses the same
                    // item in itemTransList and tradeItemDtoList.
                    Transform item          = this.itemTransList[i];

                    TradeItemDto dto        = tradeItemDtoList[i];
                    QGoodsIconParamStruct goodIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(dto.cfg_id);

                    Transform transIcon = item.Find("Icon");
                    QCommon.SetCommonItemSprite(transIcon, goodIconParam);

                    for (int j = 0; j < this.PROP_NAME.Count; j++)
                    {
                        UILabel txtPropValue = item.Find("PropValue" + j).GetComponent<UILabel>();
                        switch (j)
                        {
                            case 0:
                            {
                                txtPropValue.text = goodIconParam.Name;

                                Color qualityColor;
                                // Equipment takes its color from the last digit of QualityIcon, so
                                // 35 % 10 gives 5; other goods use the quality from the icon
                                // params.
                                if (goodIconParam.ConfigType == QConfigType.EQUIPMENT)
                                {
                                    EquipmentCfg equipmentCfg = CfgManager.GetConfigById<EquipmentCfg>(goodIconParam.ConfigId, false);
                                    var quality = equipmentCfg.QualityIcon % 10;
                                    qualityColor = QCommon.GetQualityColor(quality);
                                }
                                else
                                {
                                    qualityColor = QCommon.GetQualityColor(goodIconParam.Quality);

                                }

                                txtPropValue.color = qualityColor;
                                break;
                            }

                            case 1:
                            {
                                txtPropValue.text = dto.amount.ToString();
                                break;
                            }
                            case 2:
                            {
                                // Ordinary items show amount times unit price, so 3 × 200 gives
                                // 600; precious items show maxPrice instead.
                                if (!QTradeData.IsPresiousTradeItem(dto))
                                {
                                    txtPropValue.text = (dto.amount * dto.unit_price).ToString();
                                }
                                else
                                {
                                    txtPropValue.text = dto.maxPrice.ToString();
                                }
                                break;
                            }
                            case 3:
                            {
                                // Taken-down items show fixed text. Selling items get a countdown,
                                // counted from publish time for ordinary items and toward end_time
                                // for precious ones.
                                txtPropValue.color = UnityEngine.Color.red;
                                if (dto.status == TradeItemStatus.TRADE_ITEM_TAKEN_DOWN)
                                {
                                    txtPropValue.text = QLanguage.GetLangCustom("Trade_Sell_Info_OOS");
                                }
                                else if (!QTradeData.IsPresiousTradeItem(dto))
                                {
                                    this.AddCountDown(txtPropValue.transform, dto.publish_time);
                                }
                                else
                                {
                                    this.AddCountDown(txtPropValue.transform, dto.publish_time, true, dto.end_time);
                                }
                                break;
                            }
                        }
                    }

                    // Only precious items switch on the Rare marker.
                    if (QTradeData.IsPresiousTradeItem(dto))
                    {
                        var rare = item.Find("Rare");
                        rare.gameObject.SetActive(true);
                    }

                    // 下拉列表的按钮
                    Transform btnList = item.Find("Btns");
                    // Strips start hidden, and DisplayItemBtn shows one when its row is clicked.
                    btnList.gameObject.SetActive(false);
                    this.BtnsList.Add(btnList);

                    // Each list gains one entry per row, in row order, so index i in any of these
                    // lists belongs to row i.
                    this.BtnBroadcastList.Add(this.data.mInternalData.GetItemBtn(btnList, i, "BtnBroadcast", this.OnClick_BtnBroadcast));
                    this.BtnTakeDownList.Add(this.data.mInternalData.GetItemBtn(btnList, i, "BtnTakeDown", OnClick_BtnTakeDown));
                    this.BtnReSellList.Add(this.data.mInternalData.GetItemBtn(btnList, i, "BtnReSell", this.OnClick_BtnReSell));
                    this.BtnTakeBackList.Add(this.data.mInternalData.GetItemBtn(btnList, i, "BtnTakeBack", this.OnClick_BtnTakeBack));
                }
            }
        }

        /// <summary>
        /// Starts a countdown on a label and reuses its QCountDownLabelController if one is already
        /// attached, so repeated rebuilds do not stack components.
        /// </summary>
        private void AddCountDown(Transform trans, int publish_time, bool isRare = false, int endTime = 0)
        {
            QCountDownLabelController counter = trans.GetComponent<QCountDownLabelController>();
            if (counter == null)
            {
                counter = trans.gameObject.AddComponent<QCountDownLabelController>();
            }

            int countTime = 0;
            // For ordinary items the countdown is 43200 minus the seconds since publish, so
            // publish 1000 and now 1600 give 42600. For rare items it is the time left until
            // endTime.
            if (!isRare)
            {
                countTime = 43200 - (QYGlobalData.Instance.GetCurrTime() - publish_time);
            }
            else
            {
                countTime = endTime - QYGlobalData.Instance.GetCurrTime();
            }
            // Negative values are clamped to zero, so endTime 5000 and now 5600 give -600, which
            // shows as 0.
            countTime = Mathf.Max(countTime, 0);
            
            counter.SetCountDownTimeAux(countTime);
        }

        /// <summary>
        /// Shows the button strip for one row. The index must be valid for MyTradeInfo.item and for
        /// all four button lists, which the rebuild keeps in step.
        /// </summary>
        private void DisplayItemBtn(int index)
        {
            // 根据状态来决定显示什么
            var dto  = this.data.MyTradeInfo.item[index];
            TradeItemStatus status = dto.status;

            bool selling        = status == TradeItemStatus.TRADE_ITEM_SELLING;
            bool takenDown      = status == TradeItemStatus.TRADE_ITEM_TAKEN_DOWN;

            this.BtnsList[index].gameObject.SetActive(true);


            // Selling rows offer broadcast and take down. Taken-down rows offer relist and reclaim,
            // and other statuses show no buttons.
            this.BtnBroadcastList[index].gameObject.SetActive(selling);
            this.BtnTakeDownList[index].gameObject.SetActive(selling);
            this.BtnReSellList[index].gameObject.SetActive(takenDown);
            this.BtnTakeBackList[index].gameObject.SetActive(takenDown);
        }

        private void OnClick_Item(GameObject obj)
        {
            // Kept so the previously opened row can have its buttons hidden after the switch.
            var lastItem = this.itemIndex;
            this.itemIndex = QCommon.GetIntFromStringEnding(obj.name);;
            
            
            // If the highlight already sits under the clicked row, the same row was clicked again,
            // so the click toggles it off and clears the selection.
            if (this.RightHighlight.IsChildOf(obj.transform))
            {
                this.BtnsList[this.itemIndex].gameObject.SetActive(false);
                this.data.mInternalData.SetHighlight(this.RightHighlight, this.Right, false);
                this.itemIndex = -1;
            }
            else
            {
                this.data.mInternalData.SetHighlight(this.RightHighlight, obj.transform, true);
                DisplayItemBtn(this.itemIndex);
                // lastItem is -1 when nothing was selected before, so there is nothing to hide.
                if (lastItem >= 0 && null != BtnsList[lastItem])
                {
                    BtnsList[lastItem].gameObject.SetActive(false);
                }
            }
        }

        private void OnClick_BtnSell(GameObject obj)
        {
            // Para1 of misc config 250004 is parsed as the minimum player level needed to sell.
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(250004, false);

            // 检查限制
            if (this.hasSellCount >= QTradeData.MAX_SELL_NUM)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Sell_Max"));
            }
            else if(QYPlayerInfoData.Instance.Level < int.Parse(cfg.Para1))
            {
                QCommon.CreateAutoTips(QLanguage.GetLang(LangConfig.MISC_DESC1, 250004));
            }
            else
            {
                QUIManager.Instance.CreateUI("UI_TradeSelectSellGoods");
            }
        }

        private void OnClick_BtnBroadcast(GameObject obj)
        {
            // The row index comes from the number at the end of the clicked button's name and
            // indexes MyTradeInfo.item directly.
            int index = QCommon.GetIntFromStringEnding(obj.name);

            var dto = this.data.MyTradeInfo.item[index];

            this.broadcastItemId = dto.id;

            // When broadcast_cd is 0 the broadcast is sent at once with true. Otherwise a popup
            // asks first, and OK sends it with false through DoBroadcast.
            if (this.data.MyTradeInfo.broadcast_cd == 0)
            {
                data.mInternalData.RequestBroadcastTrade(dto.id, true);
            }
            else
            {
                QCommon.CreateCommonPopup(QLanguage.GetLangCustom("Trade_BroadcastDesc"),
                        new List<string>()
                        {
                        QLanguage.GetLangCustom("Common_Cancel"),
                        QLanguage.GetLangCustom("Common_OK"),
                        },
                        new List<QCommonPopupUIController.Callback>()
                        {
                            null,
                            DoBroadcast
                        });
            }
        }

        /// <summary>
        /// Popup callback that broadcasts the item stored in broadcastItemId.
        /// </summary>
        void DoBroadcast()
        {
            data.mInternalData.RequestBroadcastTrade(this.broadcastItemId, false);
        }

        private void OnClick_BtnTakeDown(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            var dto = this.data.mInternalData.GetTradeItemDto(index);

            // CanTakeDown decides from publish_time alone; a refusal only shows a tip and sends
            // nothing.
            if(data.mInternalData.CanTakeDown(dto.publish_time))
            {
                data.mInternalData.RequestTakeDownTradeItem(dto.id);
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Can_Not_Take_Down"));
            }
        }

        private void OnClick_BtnReSell(GameObject obj)
        {
            // 否则就直接上架
            int index = QCommon.GetIntFromStringEnding(obj.name);
            var dto   = this.data.mInternalData.GetTradeItemDto(index);
            this.resellItemId = dto.id;
            // Precious items need a confirm popup whose text fills %1 with maxPrice, %2 with 1, %3
            // with the item name and %4 with auction_hour. Other items are relisted at once.
            if (QTradeData.IsPresiousTradeItem(dto))
            {
                string resellStr = QLanguage.GetLangCustom("Trade_AuctionDesc");
                resellStr = resellStr.Replace("%1", dto.maxPrice.ToString());
                resellStr = resellStr.Replace("%2", "1");
                string itemName = GetItemName(dto);
                resellStr = resellStr.Replace("%3", itemName);
                resellStr = resellStr.Replace("%4", dto.auction_hour.ToString());
                QCommon.CreateCommonPopup(resellStr,
                new List<string>()
                {
                    QLanguage.GetLangCustom("Common_Cancel"),
                    QLanguage.GetLangCustom("Common_OK"),
                },
                new List<QCommonPopupUIController.Callback>()
                {
                    null,
                    new QCommonPopupUIController.Callback(this.ReSellItem)
                });
            }
            else
            {
                data.mInternalData.RequestResellTrade(dto.id);
            }
        }

        /// <summary>
        /// Popup callback that relists the item stored in resellItemId.
        /// </summary>
        private void ReSellItem()
        {
            this.data.mInternalData.RequestResellTrade(this.resellItemId);
        }

        /// <summary>
        /// Returns the first name it finds among pet, pet spirit and signet, checked in that order,
        /// or an empty string when the item has none of them.
        /// </summary>
        private string GetItemName(TradeItemDto dto)
        {
            if (dto.pet != null)
                return QCommon.GetPetName(dto.pet);
            if (dto.pet_spirit != null)
            {
                PetSpiritCfg scfg = CfgManager.GetConfigById<PetSpiritCfg>(dto.pet_spirit.cfg_id, false);
                return QLanguage.GetLang(LangConfig.PETSPIRITDESC_NAME, scfg.PetSpiritDesc);
            }

            if (dto.signet != null)
            {
                return QLanguage.GetLang(LangConfig.SIGNETMAIN_NAME, dto.signet.cfgId);
            }

            return string.Empty;
        }

        private void OnClick_BtnTakeBack(GameObject obj)
        {
            // 已下架才会在这个按钮
            int index = QCommon.GetIntFromStringEnding(obj.name);
            var dto      = this.data.mInternalData.GetTradeItemDto(index);

            // The tip appears right after the request is sent, without waiting for a reply.
            this.data.mInternalData.RequestTakeBackTrade(dto.id);
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_TakeBackDesc"));
        }

    }
}
